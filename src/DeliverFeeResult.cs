namespace PubWShopFunc
{
    /// <summary>
    /// 配送费
    /// </summary>
    public class DeliverFeeResult
    {
        /// <summary>
        /// 配送距离
        /// </summary>
        public decimal distance { get; set; }
        /// <summary>
        /// 配送费
        /// </summary>
        public decimal fee { get; set; }
        /// <summary>
        /// 配送费
        /// </summary>
        public decimal deliverFee { get; set; }
        /// <summary>
        /// 配送流水号
        /// </summary>
        public string deliveryNo { get; set; }
    }
}
