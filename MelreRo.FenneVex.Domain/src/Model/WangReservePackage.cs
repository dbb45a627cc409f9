/*
 * Describes one reservable package: product id, user and shop ids, subject, an original and a
 * current price, and a status code. Strings start as string.Empty and the prices and
 * Product_status at 0. Setters store values unchanged, so nothing checks that Price does not
 * exceed Original_price or that the status is a known code.
 */
namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 预约套餐 for 支付宝口碑
    /// </summary>
    public class WangReservePackage
    {
        /// <summary>
        /// 
        /// </summary>
        private string product_id = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Product_id
        {
            get { return product_id; }
            set { product_id = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private string user_id = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string User_id
        {
            get { return user_id; }
            set { user_id = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private string shop_id = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Shop_id
        {
            get { return shop_id; }
            set { shop_id = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private string subject = string.Empty;
        /// <summary>
        /// 
        /// </summary>
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        private decimal original_price;
        /// <summary>
        /// 
        /// </summary>
        public decimal Original_price
        {
            // Original_price and Price are kept separately; callers compute any discount as their
            // difference, e.g. 100 − 80 = 20.
            get { return original_price; }
            set { original_price = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private decimal price;
        /// <summary>
        /// 
        /// </summary>
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        private int product_status;
        /// <summary>
        /// 
        /// </summary>
        public int Product_status
        {
            // A plain int status with no enum; an unset package reads as 0.
            get { return product_status; }
            set { product_status = value; }
        }
    }
}
