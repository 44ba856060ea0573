namespace PubWShopFunc.V3.Dto
{
    /// <summary>
    /// 商户APPID
    /// </summary>
    public class AppIdDto
    {
        /// <summary>
        /// APPID
        /// </summary>
        public string appid { get; set; }
        /// <summary>
        /// 授权方类型
        /// </summary>
        public string type { get; set; }
    }
}
