namespace PubWShopFunc
{
    /// <summary>
    /// 客户端调用结果
    /// </summary>
    public class WShopResultDTO
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool success { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string message { get; set; }
    }

    /// <summary>
    /// 带数据的客户端调用结果
    /// </summary>
    public class WShopResultDTO<T> : WShopResultDTO
    {
        /// <summary>
        /// 数据
        /// </summary>
        public T data { get; set; }
    }
}
