namespace PubWShopFunc
{
    /// <summary>
    /// 商城接口的响应，errorCode为"0000"时成功
    /// </summary>
    public class WShopResponseDTO<T>
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public string errorCode { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string errorMessage { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public T data { get; set; }
    }
}
