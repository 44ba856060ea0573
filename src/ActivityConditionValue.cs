namespace PubWShopFunc
{
    public class ActivityConditionValue
    {
        /// <summary>
        /// 编码
        /// </summary>
        public string no { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }
    }
}
