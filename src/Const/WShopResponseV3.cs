namespace PubWShopFunc.Const
{
    /// <summary>
    /// 3.0 Java服务的响应，code为1000时成功
    /// </summary>
    public class WShopResponseV3
    {
        /// <summary>
        /// 返回码
        /// </summary>
        public int code { get; set; }

        /// <summary>
        /// 信息
        /// </summary>
        public string message { get; set; }
    }
}
