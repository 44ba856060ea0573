using System.Collections.Generic;
using System.Linq;

namespace PubWShopFunc
{
    /// <summary>
    /// 计算达达配送费
    /// </summary>
    public class DadaQueryPriceRequest : WShopRequest
    {
        public DadaQueryPriceRequest(string shopid) : base(shopid, "DadaQueryPrice")
        {
            base.code = "1";
        }

        public decimal? weight { get; set; }
        public string orderno { get; set; }

        public override string ToString()
        {
            List<string> list = new List<string>();
            list.Add(base.ToString());
            list.Add(string.Format("weight={0}", weight));
            list.Add(string.Format("orderno={0}", orderno));
            return string.Join("&", list);
        }

        /// <summary>
        /// 构造body部分
        /// </summary>
        /// <returns></returns>
        public override string BuildBody()
        {
            List<string> list = new List<string>();
            list.Add(string.Format("weight={0}", weight));
            return string.Join("&", list);
        }
    }
}
