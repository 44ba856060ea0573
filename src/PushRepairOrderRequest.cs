/*
 * Rather than overriding ToString like the other requests here, this one overrides BuildBody to
 * send a JSON body that Json.NET builds from the order number alone.
 */
using Newtonsoft.Json;

namespace PubWShopFunc
{
    /// <summary>
    /// 推送维修订单为工单，body为JSON
    /// </summary>
    public class PushRepairOrderRequest : WShopRequest
    {
        public PushRepairOrderRequest(string shopid)
            : base(shopid, "PushRepairOrder")
        {
        }

        /// <summary>
        /// 维修订单号
        /// </summary>
        public string orderno { get; set; }

        /// <summary>
        /// The anonymous object limits the body to one property: orderno "R1" gives
        /// {"orderno":"R1"}, and a null number gives {"orderno":null}.
        /// </summary>
        public override string BuildBody()
        {
            return JsonConvert.SerializeObject(new
            {
                orderno = this.orderno
            });
        }
    }

    /// <summary>
    /// 维修订单推送结果
    /// </summary>
    public class PushRepairOrderResponseDTO
    {
        public string code { get; set; }
        public string message { get; set; }
    }
}
