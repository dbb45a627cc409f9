/*
 * Holds the reply to a reserve package update: result status, message, sign and the package's id,
 * owner ids, name, prices and enabled state. WangReservePackageUpdateArg passes a single updated
 * WangReservePackage to subscribers with a success flag and message. Both classes here are public,
 * unlike the list response classes, which are internal.
 */
using System;
using MelreRo.FenneVex.Domain.Model;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 套餐更新记录响应
    /// </summary>
    public class WangReservePackageUpdateResponse
    {
        /// <summary>
        /// Every string field starts empty rather than null, and every number starts at 0.
        /// </summary>
        private int status;                                            /*保存结果*/
        private string message = string.Empty;             /*错误状况说明*/
        private string sign = string.Empty;                 /*签名*/
        private string product_id = string.Empty;            /*套餐id*/
        private string user_id = string.Empty;                  /*所属网店的userid*/
        private string shop_id = string.Empty;                /*所属网店的shop_id*/
        private string subject = string.Empty;                 /*套餐名称*/
        /// <summary>
        /// Prices use decimal so money amounts keep exact cent values without binary rounding.
        /// </summary>
        private decimal original_price;                             /*套餐原价格*/
        private decimal price;                                         
                             /*已优惠后的价格*/
        private int product_status;                                     /*是否启用 1：启用 ，0 ：删除*/

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }

        public string Product_id
        {
            get { return product_id; }
            set { product_id = value; }
        }
       
        public string User_id
        {
            get { return user_id; }
            set { user_id = value; }
        }
       
        public string Shop_id
        {
            get { return shop_id; }
            set { shop_id = value; }
        }
      
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
     
        public decimal Original_price
        {
            get { return original_price; }
            set { original_price = value; }
        }
     
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }
       
        /// <summary>
        /// Stored as an int rather than a bool, so values other than the two listed pass through
        /// unchecked.
        /// </summary>
        public int Product_status
        {
            get { return product_status; }
            set { product_status = value; }
        }

    }

    /// <summary>
    /// 套餐更新记录参数
    /// </summary>
    public class WangReservePackageUpdateArg : EventArgs
    {
        /// <summary>
        /// result defaults to false and record to null, so a failure argument needs no record.
        /// </summary>
        private bool result;
        private WangReservePackage record;
        private string info = string.Empty;
        /// <summary>
        /// 保存结果
        /// </summary>
        public bool Result
        {
            get { return result; }
            set { result = value; }
        }
        /// <summary>
        /// 保存信息
        /// </summary>
        public string Info
        {
            get { return info; }
            set { info = value; }
        }
        /// <summary>
        /// 套餐更新记录
        /// </summary>
        public WangReservePackage Record
        {
            // Holds the domain WangReservePackage type, not the update response.
            get { return record; }
            set { record = value; }
        }
    }
}
