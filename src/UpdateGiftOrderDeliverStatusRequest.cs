/*
 * Request that changes a gift order's delivery status. ToString appends orderno and deliverStatus
 * after the base string, joined by '&', e.g. base&orderno=A1&deliverStatus=2; a null field still
 * emits its key with an empty value.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace PubWShopFunc
{
    public class UpdateGiftOrderDeliverStatusRequest : WShopRequest
    {
        public UpdateGiftOrderDeliverStatusRequest(string shopid)
            : base(shopid, "UpdateGiftOrderDeliverStatus")
        {
        }
        //兑换订单序列号
        public string orderno { get; set; }
        //发货状态 2已发货/3已完成
        public string deliverStatus { get; set; }
        public override string ToString()
        {

            List<string> kvList = new List<string>();
            kvList.Add(base.ToString());
            kvList.Add(string.Format("orderno={0}", orderno));
            kvList.Add(string.Format("deliverStatus={0}", deliverStatus));
            return string.Join("&", kvList);
        }
    }
}
