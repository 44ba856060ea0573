namespace PubWShopFunc
{
    /// <summary>
    /// 基本结果
    /// </summary>
    public class Base_Result
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool success { get; set; }

        /// <summary>
        /// 信息
        /// </summary>
        public string message { get; set; }
    }
}
