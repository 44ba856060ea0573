using System;
using System.ComponentModel;
using System.Data.SqlClient;

namespace PubWShopFunc
{
    /// <summary>
    /// 订单配送地点表
    /// </summary>
    [Serializable]
    public class expressinfo{
        /// <summary>
        /// 自增ID
        /// </summary>
        [DisplayName("自增ID")]
        public Int64 Id { get; set;}
        /// <summary>
        /// 订单编号
        /// </summary>
        [DisplayName("订单编号")]
        public string orderno { get; set; }
        /// <summary>
        /// 配送方式（1-快递配送；2-配送员配送
        /// </summary>
        [DisplayName("配送方式（1-快递配送；2-配送员配送")]
        public int delivery_type { get; set; }
        /// <summary>
        /// 快递公司
        /// </summary>
        [DisplayName("快递公司")]
        public long? express_company { get; set; }
        /// <summary>
        /// 快递单号
        /// </summary>
        [DisplayName("快递单号")]
        public string express_no { get; set; }
        /// <summary>
        /// 配送员ID
        /// </summary>
        [DisplayName("配送员ID")]
        public long? delivery_man { get; set; }
        /// <summary>
        /// 新增日期
        /// </summary>
        [DisplayName("新增日期")]
        public DateTime add_date { get; set; }
        /// <summary>
        /// 商户ID
        /// </summary>
        [DisplayName("商户ID")]
        public string shopid { get; set; }
        /// <summary>
        /// 下传到线下标识
        /// </summary>
        [DisplayName("下传到线下标识")]
        public string transmissionStatus { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        [DisplayName("订单ID")]
        public long orderid { get; set; }
    }
}
