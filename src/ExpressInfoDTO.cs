/*
 * Serializable shapes for an order's delivery record. ExpressInfoDTO holds one record, and each of
 * its properties carries a DisplayName label. The retired UpdateOrderDeliverResponse wraps one
 * such record with an error code and message.
 */
using System;
using System.ComponentModel;

namespace PubWShopFunc
{
    /// <summary>
    /// Obsolete with error set to true, so any code that still names this class fails to compile;
    /// the message points to WShopResponseDTO.
    /// </summary>
    [Serializable]
    [Obsolete("使用PubWShopFunc.WShopResponseDTO替代", true)]
    public class UpdateOrderDeliverResponse
    {
        public string errorCode { get; set; }
        public string errorMessage { get; set; }
        public ExpressInfoDTO data { get; set; }
    }
    [Serializable]
    public class ExpressInfoDTO
    {
        [DisplayName("订单ID")]
        public long orderid { get; set; }
        [DisplayName("配送方式（1-快递配送；2-配送员配送")]
        public int delivery_type { get; set; }
        [DisplayName("快递公司")]
        public long? express_company { get; set; }
        [DisplayName("快递公司名称")]
        public string express_company_name { get; set; }
        [DisplayName("快递单号")]
        public string express_no { get; set; }
        [DisplayName("配送员ID")]
        public long? delivery_man { get; set; }
        [DisplayName("新增日期")]
        public DateTime add_date { get; set; }
        [DisplayName("商户ID")]
        public string shopid { get; set; }
        [DisplayName("订单编号")]
        public string orderno { get; set; }
        [DisplayName("下传到线下标识")]
        public string transmissionStatus { get; set; }
        [DisplayName("自增ID")]
        public long Id { get; set; }

    }
}
