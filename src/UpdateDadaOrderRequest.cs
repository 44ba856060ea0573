/*
 * Describes a DadaOrderSend request: ToString renders the base fields plus the order and delivery
 * numbers, while BuildBody sends only the delivery number as a key=value string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PubWShopFunc
{
    /// <summary>
    /// UpdateDadaOrder API的请求
    /// </summary>
    public class UpdateDadaOrderRequest : WShopRequest
    {
        /// <summary>
        /// Leaves the shop and action unset, so the base defaults apply; only the shopid
        /// constructor names the action.
        /// </summary>
        public UpdateDadaOrderRequest()
            : base()
        { }

        public UpdateDadaOrderRequest(string shopid)
            : base(shopid, "DadaOrderSend")
        {
            this.code = "1";
        }

        /// <summary>
        /// 发货请求订单号
        /// </summary>		
        [DisplayName("订单号")]
        public string orderno
        {
            get;
            set;
        }

        /// <summary>
        /// 预发货返回单号
        /// </summary>		
        [DisplayName("预发货返回单号")]
        public string deliveryNo
        {
            get;
            set;
        }

        /// <summary>
        /// 商品重量，单位为千克。(如果您使用了重量计价，此参数必填)。
        /// </summary>
        [DisplayName("重量")]
        public Decimal? weight
        {
            get;
            set;
        }
       
        /// <summary>
        /// 配送费用
        /// </summary>
        [DisplayName("费用")]
        public Decimal deliverFee
        {
            get;
            set;
        }

        public override string ToString()
        {
            List<string> list = new List<string>();
            list.Add(base.ToString());
            list.Add(string.Format("orderno={0}", orderno));
            list.Add(string.Format("deliveryNo={0}", deliveryNo));
            // The pieces are joined with &, so the output starts with the base rendering; base
            // text, orderno A1 and deliveryNo D9 give base&orderno=A1&deliveryNo=D9.
            return string.Join("&", list);
        }

        public override string BuildBody()
        {
            List<string> list = new List<string>();
            // The body holds only deliveryNo, e.g. deliveryNo=D9; a null value gives deliveryNo=
            // with nothing after it.
            list.Add(string.Format("deliveryNo={0}", deliveryNo));
            
            return string.Join("&", list);
        }
    }
}
