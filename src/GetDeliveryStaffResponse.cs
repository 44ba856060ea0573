using System;

namespace PubWShopFunc
{
    /// <summary>
    /// 商城查询配送员列表的响应参数
    /// </summary>
    [Serializable]
    public class DeliveryStaffDTO
    {
        /// <summary>
        /// 自增ID
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// 配送员姓名
        /// </summary>
        public string staff_name { get; set; }
        /// <summary>
        /// 商户ID
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 配送员电话
        /// </summary>
        public string staff_tel { get; set; }
        /// <summary>
        /// 是否启用（1-启用；2-不启用）
        /// </summary>
        public Int32? employ_state { get; set; }
        /// <summary>
        /// 新增日期
        /// </summary>
        public DateTime add_date { get; set; }
        /// <summary>
        /// 短信通知（true-接受；false-不接受）
        /// </summary>
        public bool smsnotice { get; set; }
    }
}
