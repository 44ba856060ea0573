/*
 * Describes an UpdateOrderDeliver request that marks an order as shipped, either by express
 * courier or by delivery staff. The properties carry order, carrier and courier details. ToString
 * renders the base fields plus most of these properties as &-joined key=value pairs, and BuildBody
 * writes a narrower set of them for the request body.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PubWShopFunc
{
    /// <summary>
    /// UpdateOrderDeliver API的请求
    /// </summary>
    [Serializable]
    public class UpdateOrderDeliverRequest : WShopRequest
    {

        /// <summary>
        /// Creates an instance without a shop or action, so the base class defaults decide both.
        /// </summary>
        public UpdateOrderDeliverRequest()
            : base() { }

        public UpdateOrderDeliverRequest(string shopid)
            : base(shopid, "UpdateOrderDeliver")
        {
            // This is the same code value that the other request types in this namespace set in
            // their shopid constructors.
            this.code = "1";
        }

        /// <summary>
        /// 订单编号
        /// </summary>		
        [DisplayName("订单编号")]
        public string orderno
        {
            get;
            set;
        }

        /// <summary>
        /// 配送方式（1-快递配送；2-配送员配送
        /// </summary>		
        [DisplayName("配送方式（1-快递配送；2-配送员配送")]
        public int delivery_type
        {
            // Documented as 1 for express and 2 for delivery staff; ToString and BuildBody write
            // it under the key deliver_type, not delivery_type.
            get;
            set;
        }

        /// <summary>
        /// (1:已有快递发货，2：新增快递发货)
        /// </summary>		
        [DisplayName("(1:已有快递发货，2：新增快递发货)")]
        public int isotherexpress
        {
            // Documented as 1 for an existing express shipment and 2 for a new one.
            get;
            set;
        }

        /// <summary>
        /// 快递公司名称
        /// </summary>		
        [DisplayName("快递公司名称")]
        public string other_express_company_name
        {
            get;
            set;
        }

        /// <summary>
        /// 快递单号
        /// </summary>		
        [DisplayName("快递单号")]
        public string other_express_no
        {
            get;
            set;
        }

        /// <summary>
        /// 快递公司Id
        /// </summary>		
        [DisplayName("快递公司Id")]
        public Nullable<long> express_company
        {
            // A null value formats as an empty string, so ToString and BuildBody emit
            // express_company= with no value; delivery_man behaves the same way.
            get;
            set;
        }

        /// <summary>
        /// 配送员ID
        /// </summary>		
        [DisplayName("配送员ID")]
        public Nullable<long> delivery_man
        {
            get;
            set;
        }

        /// <summary>
        /// 配送员名称
        /// </summary>		
        [DisplayName("配送员名称")]
        public string delivery_man_name
        {
            get;
            set;
        }

        /// <summary>
        /// 配送员电话
        /// </summary>		
        [DisplayName("配送员电话")]
        public string delivery_tel
        {
            get;
            set;
        }

        ///<summary>
        ///配送日志
        ///</summary>		
        public string transmissionStatus
        {
            // Neither ToString nor BuildBody includes this value.
            get;
            set;
        }

        /// <summary>
        /// Starts with the base rendering, then adds orderno and eight delivery fields;
        /// transmissionStatus is left out.
        /// </summary>
        public override string ToString()
        {
            List<string> list = new List<string>();
            list.Add(base.ToString());
            list.Add(string.Format("orderno={0}", orderno));
            list.Add(string.Format("deliver_type={0}", delivery_type));
            list.Add(string.Format("isotherexpress={0}", isotherexpress));
            list.Add(string.Format("other_express_company_name={0}", other_express_company_name));
            list.Add(string.Format("other_express_no={0}", other_express_no));
            list.Add(string.Format("express_company={0}", express_company));            
            list.Add(string.Format("delivery_man={0}", delivery_man));
            list.Add(string.Format("delivery_man_name={0}", delivery_man_name));
            list.Add(string.Format("delivery_tel={0}", delivery_tel));

            return string.Join("&", list);
        }
        public override string BuildBody()
        {
            // The body omits orderno, delivery_man_name and delivery_tel; delivery_type 1,
            // isotherexpress 2, company name X, number 123, express_company 5 and a null
            // delivery_man give
            // deliver_type=1&isotherexpress=2&other_express_company_name=X&other_express_no=123&express_company=5&delivery_man=.
            List<string> list = new List<string>();                    
            list.Add(string.Format("deliver_type={0}", delivery_type));
            list.Add(string.Format("isotherexpress={0}", isotherexpress));
            list.Add(string.Format("other_express_company_name={0}", other_express_company_name));
            list.Add(string.Format("other_express_no={0}", other_express_no));
            list.Add(string.Format("express_company={0}", express_company));            
            list.Add(string.Format("delivery_man={0}", delivery_man));

            return string.Join("&", list);
        }
    }

}
