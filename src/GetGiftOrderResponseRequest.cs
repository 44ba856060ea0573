/*
 * Request and response shapes for looking up gift exchange orders. The request class sends the
 * GetGiftOrderResponse operation for a shop and filters by order date range, card number and order
 * phone, all passed as strings. Its ToString flattens them into one key=value string. A response
 * pairs one GiftOrderMaster with a list of GiftOrderDetail lines.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace PubWShopFunc
{
    public class GetGiftOrderResponseRequest : WShopRequest
    {
        public GetGiftOrderResponseRequest(string shopid)
            : base(shopid, "GetGiftOrderResponse")
        {
        }
        //订单开始日期
        public string orderStartTime { get; set; }
        //订单结束日期
        public string orderEndTime { get; set; }
        //会员卡号
        public string cardId { get; set; }
        //订单手机号
        public string orderTel { get; set; }

        public override string ToString()
        {

            // The base string comes first, then the four filters in fixed order, all joined by
            // '&'. A null filter still emits its key with an empty value, because string.Format
            // prints null as nothing. Example: start a, end b, cardId null and tel c give
            // base&orderStartTime=a&orderEndTime=b&cardId=&orderTel=c.
            List<string> kvList = new List<string>();
            kvList.Add(base.ToString());
            kvList.Add(string.Format("orderStartTime={0}", orderStartTime));
            kvList.Add(string.Format("orderEndTime={0}", orderEndTime));
            kvList.Add(string.Format("cardId={0}", cardId));
            kvList.Add(string.Format("orderTel={0}", orderTel));
            return string.Join("&", kvList);
        }
    }
    public class GetGiftOrderResponseDTO
    {
        public GiftOrderMaster giftOrderMaster { get; set; }
        public List<GiftOrderDetail> giftOrderDetail { get; set; }
    }
    /// <summary>
    /// Amounts and credits are nullable decimals and times are plain strings, so missing values
    /// stay null and no date parsing happens here.
    /// </summary>
    public class GiftOrderDetail
    {
        public string shopid { get; set; }
        public string openid { get; set; }
        public int ordermaster_id { get; set; }
        public string order_no { get; set; }
        public string gift_no { get; set; }
        public string gift_name { get; set; }
        public decimal? order_quantity { get; set; }
        public decimal? exchange_credit { get; set; }
        public string exchange_time { get; set; }
        public int Id { get; set; }
        public decimal? gift_price { get; set; }
    }
    public class GiftOrderMaster
    {
        public string shopid { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string openid { get; set; }
        public string card_id { get; set; }
        public string order_no { get; set; }
        public string orderman { get; set; }
        public string ordertel { get; set; }
        public string address { get; set; }
        public string deliver_type { get; set; }
        public decimal? deliver_fee { get; set; }
        public string deliver_status { get; set; }
        public string order_status { get; set; }
        public string order_remark { get; set; }
        public decimal? total_credit { get; set; }
        public string order_time { get; set; }
        public string deliver_time { get; set; }
        public string reply { get; set; }
        public string operdate { get; set; }
        public int Id { get; set; }
        public decimal? gift_price { get; set; }
    }

}
