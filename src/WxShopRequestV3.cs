namespace PubWShopFunc
{
    /// <summary>
    /// 3.0 Java服务的请求体，data为AES加密后的内容
    /// </summary>
    public class WxShopRequestV3
    {
        /// <summary>
        /// 商户Id
        /// </summary>
        public string shopId { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public string timestamp { get; set; }

        /// <summary>
        /// 加密数据
        /// </summary>
        public string data { get; set; }
    }
}
