using System;

namespace PubWShopFunc
{
    /// <summary>
    /// 快递公司
    /// </summary>
    [Serializable]
    public class ExpressCompany
    {
        /// <summary>
        /// 自增ID
        /// </summary>
        [System.ComponentModel.DisplayName("自增ID")]
        public long id { get; set; }
        /// <summary>
        /// 商户ID
        /// </summary>
        [System.ComponentModel.DisplayName("商户ID")]
        public string shopid { get; set; }
        /// <summary>
        /// 快递公司名称
        /// </summary>
        [System.ComponentModel.DisplayName("快递公司名称")]
        public string expressname { get; set; }
        /// <summary>
        /// 显示与隐藏
        /// </summary>
        [System.ComponentModel.DisplayName("显示与隐藏")]
        public int isshow { get; set; }
        /// <summary>
        /// 新增时间
        /// </summary>
        [System.ComponentModel.DisplayName("新增时间")]
        public DateTime adddate { get; set; }
        /// <summary>
        /// 快递公司编码
        /// </summary>
        [System.ComponentModel.DisplayName("快递公司编码")]
        public string expresscode { get; set; }
    }


    /// <summary>
    /// 获取快递公司
    /// </summary>
    [Serializable]
    public class GetExpressCompanyRequest : WShopRequest
    {
        public GetExpressCompanyRequest(string shopid) : base(shopid, "GetExpressCompany")
        {
        }
    }
}
