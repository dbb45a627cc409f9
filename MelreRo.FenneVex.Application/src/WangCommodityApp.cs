/*
 * Three EventArgs subclasses carry the outcome of commodity operations to event handlers, each
 * pairing a Result flag with a payload and an Info message. They hold no logic: every property is
 * a plain get/set over a backing field, so any agreement between the flag, the payload and the
 * message depends on whoever fills them in.
 */
using System;
using System.Collections.Generic;
using MelreRo.FenneVex.Domain.Model;
namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// Carries one verification record rather than a list.
    /// </summary>
    public class WangCommodityVerifyGoodArg : EventArgs
    {
        private bool result;
        public bool Result
        {
            get { return result; }
            set { result = value; }
        }


        private WangCommodityVerifyGoodRecord verifyGoodRecord;
        public WangCommodityVerifyGoodRecord VerifyGoodRecord
        {
            get { return verifyGoodRecord; }
            set { verifyGoodRecord = value; }
        }


        /// <summary>
        /// Starts as an empty string, so reading Info before it is set gives empty rather than
        /// null.
        /// </summary>
        private string info = string.Empty;
        public string Info
        {
            get { return info; }
            set { info = value; }
        }


    }

    public class WangCommodityStoreListArg : EventArgs
    {
        private bool result;
        public bool Result
        {
            get { return result; }
            set { result = value; }
        }


        /// <summary>
        /// Unlike Info, this list stays null until a caller assigns it.
        /// </summary>
        private List<WangCommodityStore> listStores;
        public List<WangCommodityStore> Stores
        {
            get { return listStores; }
            set { listStores = value; }
        }

        private string info = string.Empty;
        public string Info
        {
            get { return info; }
            set { info = value; }
        }
    }

    /// <summary>
    /// Adds paging to a list of verification records.
    /// </summary>
    public class WangCommodityVerifyGoodRecordArg : EventArgs
    {
        private bool result;
        public bool Result
        {
            get { return result; }
            set { result = value; }
        }


        private List<WangCommodityVerifyGoodRecord> listVerifyGood;
        public List<WangCommodityVerifyGoodRecord> VerifyGoodInfos
        {
            get { return listVerifyGood; }
            set { listVerifyGood = value; }
        }

        private string info = string.Empty;
        public string Info
        {
            get { return info; }
            set { info = value; }
        }

        private int currentPageNum;

        public int CurrentPageNum
        {
            get { return currentPageNum; }
            set { currentPageNum = value; }
        }

        /// <summary>
        /// Nothing ties the two page numbers together, so a current page above the total is stored
        /// as given.
        /// </summary>
        private int totalPageNum;

        public int TotalPageNum
        {
            get { return totalPageNum; }
            set { totalPageNum = value; }
        }
    }
}
