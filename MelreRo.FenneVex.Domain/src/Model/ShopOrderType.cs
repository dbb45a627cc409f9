namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// Each order type is a nullable int, and the constructor defaults every one of them to 0.
    /// </summary>
    public class ShopOrderType : IEntity
    {
        /// <summary>
        /// The parameter is spelled reatail but it sets Retail. Because every argument is optional,
        /// new ShopOrderType() gives all eight types the value 0 rather than null.
        /// </summary>
        public ShopOrderType(int? reatail= 0, int? waimai = 0, int? food = 0, int? book = 0, int? hotel = 0, int? shop = 0, int? storePro = 0, int? groupon = 0)
        {
            Retail = reatail;
            Waimai = waimai;
            Food = food;
            Book = book;
            Hotel = hotel;
            Shop = shop;
            StorePro = storePro;
            Groupon = groupon;
        }
        /// <summary>
        /// 零售
        /// </summary>
        public int? Retail { get; set; }
        /// <summary>
        /// 外卖
        /// </summary>
        public int? Waimai { get; set; }

        /// <summary>
        /// 餐饮
        /// </summary>
        public int? Food { get; set; }

        /// <summary>
        /// 订房
        /// </summary>
        public int? Book { get; set; }

        /// <summary>
        /// 住宿
        /// </summary>
        public int? Hotel { get; set; }


        /// <summary>
        /// 订座
        /// </summary>
        public int? Shop { get; set; }
        /// <summary>
        /// 特价
        /// </summary>
        public int? StorePro { get; set; }

        /// <summary>
        /// 团购
        /// </summary>
        public int? Groupon { get; set; }
    }
}
