namespace PubWShopFunc
{
    public class AwardInfoNew
    {
        /// <summary>
        /// 派奖ID
        /// </summary>
        public string payRewardId { get; set; }
        /// <summary>
        /// 门店Id
        /// </summary>
        public string shopId { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branchNo { get; set; }
        /// <summary>
        /// 会员Id
        /// </summary>
        public string cardId { get; set; }
        /// <summary>
        /// 记录编码
        /// </summary>
        public string orderNo { get; set; }
        /// <summary>
        /// 微信Id
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 现金金额
        /// </summary>
        public decimal amount { get; set; }
        /// <summary>
        /// 代金券金额
        /// </summary>
        public decimal activityAmount { get; set; }
        /// <summary>
        /// 加减次数
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int addTimes { get; set; }
    }
}
