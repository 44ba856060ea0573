/*
 * Request and result types for the 3.0 online endpoints. Each request class hands its endpoint
 * path to O2ORequest, and some also fix the HTTP method. Most supply a payload by overriding
 * ToString with a query string, BuildBody with JSON from an anonymous object, or both, so only the
 * named fields go out. Several bodies wrap their payload under a data key. The plain DTO classes
 * are what WShopClientV3 deserializes replies into.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PubWShopFunc.V3.Dto
{
    public class SendWxMessageRequest : O2ORequest
    {
        public SendWxMessageRequest() : base("/o2o/wxopen/api/services/app/WXTemplate/SendTemplateMessage")
        {
            // Starting as an empty string keeps jump_url serialized as "" rather than null when
            // the caller sets no link.
            jump_url = string.Empty;
        }

        public string template_type { get; set; }
        public string openid { get; set; }
        public string jump_url { get; set; }
        public string message_context { get; set; }

        public override string BuildBody()
        {
            // Property names of the anonymous object become the JSON keys, so renaming a property
            // here changes the wire format.
            return JsonConvert.SerializeObject(new
            {
                template_type = this.template_type,
                openid = this.openid,
                jump_url = this.jump_url,
                message_context = this.message_context
            });
        }
    }

    public class UpdateCardTypeNameRequest : O2ORequest
    {
        public UpdateCardTypeNameRequest() : base("/o2o/open/api/services/app/MemberOnLine/UpdateCardTypeName")
        {
            // Unlike SendWxMessageRequest, this constructor fixes the method to POST.
            Method = Common.HttpHelper.METHOD_POST;
        }

        public string openid { get; set; }
        public string card_id { get; set; }
        public string cardtype_name { get; set; }

        public override string BuildBody()
        {
            return JsonConvert.SerializeObject(new
            {
                openid = this.openid,
                card_id = this.card_id,
                cardtype_name = this.cardtype_name
            });
        }
    }



    /// <summary>
    /// 3.0接口的响应，code为1000000时成功，2000001为令牌过期
    /// </summary>
    public class WShopResponse<T>
    {
        /// <summary>
        /// WShopClientV3.CommonRequest reads this value: 1000000 returns data, 2000001 triggers one
        /// token refresh and retry, and any other code is reported as [code]message.
        /// </summary>
        public int code { get; set; }
        public string message { get; set; }
        public T data { get; set; }
    }

    public class GetAccessTokenResponse
    {
        /// <summary>
        /// GetAccessToken copies this value into the data of its string result.
        /// </summary>
        public string access_token { get; set; }
    }

    /// <summary>
    /// The code travels in the query string, as in GetPayCodeInfoRequest.
    /// </summary>
    public class GetCouponListRequest : O2ORequest
    {
        public GetCouponListRequest() : base("/o2o/open/api/services/app/Coupon/GetCouponList") {}
        public string code { get; set; }

        /// <summary>
        /// Only the code pair is emitted, with no shop context prepended; for code ABC the query is
        /// code=ABC. WShopClientV3.GetCouponList sets the method to GET before sending.
        /// </summary>
        public override string ToString()
        {
            List<string> kvList = new List<string>();
            kvList.Add(string.Format("code={0}", code));
            return string.Join("&", kvList);
        }
    }

    public class GetAppIdRequest : O2ORequest
    {
        /// <summary>
        /// No fields or overrides: the endpoint path alone defines the call, and
        /// WShopClientV3.GetAppId sets GET.
        /// </summary>
        public GetAppIdRequest() : base("/o2o/open/api/services/app/JalvinoMallOpenOAuth/GetAppId") {}
    }

    public class ManageVipPlusRequest : O2ORequest
    {
        public ManageVipPlusRequest() : base("/o2o/open/api/services/app/MemberOnLine/ManageVipPlus")
        {
            Method = Common.HttpHelper.METHOD_POST;
        }

        /// <summary>
        /// 会员id
        /// </summary>
        public string cardid { get; set; }

        public override string BuildBody()
        {
            // The body is a single-key object, e.g. {"cardid":"V1"}.
            return JsonConvert.SerializeObject(new
            {
                cardid = this.cardid
            });
        }
    }

    #region 优惠券查询接口返回Dto

    /// <summary>
    /// Non-nullable DateTime and decimal fields take their defaults when the JSON lacks them, while
    /// the nullable ones stay null; douyin holds the nested certificate id.
    /// </summary>
    [Serializable]
    public class OnlineCertInfoDto
    {
        public string shopid { get; set; }
        public string branchno { get; set; }
        public decimal fullmoney { get; set; }
        public decimal discountmoney { get; set; }
        public DateTime starttime { get; set; }
        public DateTime endtime { get; set; }
        public DateTime operdate { get; set; }
        public string type { get; set; }
        public string useflag { get; set; }
        public string openid { get; set; }
        public DateTime? usedate { get; set; }
        public string useorderno { get; set; }
        public string voucherid { get; set; }
        public string vouchername { get; set; }
        public string phoneno { get; set; }
        public string vipname { get; set; }
        public string getorderno { get; set; }
        public string itemtypes { get; set; }
        public string itemsingletypes { get; set; }
        public string itembrandnos { get; set; }
        public string itemtypenames { get; set; }
        public string invited_openid { get; set; }
        public bool? isaccept { get; set; }
        public string card_id { get; set; }
        public string sendvoucher_saleclerkno { get; set; }
        public bool? isdisable { get; set; }
        public bool? allow_offline_promotion { get; set; }
        public DateTime? disabletime { get; set; }
        public string branchtypes { get; set; }
        public string branchtypesname { get; set; }
        public bool? ispointvoucher { get; set; }
        public string fromorderno { get; set; }
        public string memo { get; set; }
        public bool? isdelete { get; set; }
        public string itemselected { get; set; }
        public int platform { get; set; }
        public string coupon_code { get; set; }
        public DYCertInfoDto douyin { get; set; }
        public int Id { get; set; }
    }

    /// <summary>
    /// Only the certificate id of the nested douyin object is mapped; Json.NET ignores other keys
    /// in it by default.
    /// </summary>
    [Serializable]
    public class DYCertInfoDto
    {
        public string certificate_id { get; set; }
    }
    #endregion

    #region 退回卡券接口
    public class RefundCouponDto
    {
        public long id { get; set; }
    }

    public class RefundCouponRequest : O2ORequest
    {
        public RefundCouponRequest() : base("/o2o/open/api/services/app/Coupon/RefundCoupon") {}
        public List<RefundCouponDto> refundCoupoDto { get; set; }

        public override string BuildBody()
        {
            // The list is sent under a data key, not under the property name, e.g.
            // {"data":[{"id":5}]}.
            return JsonConvert.SerializeObject(new
            {
                data = refundCoupoDto
            });
        }
    }
    #endregion

    #region 使用卡券接口
    [Serializable]
    public class UseCouponDto
    {
        public string branchno { get; set; }
        public string useorderno { get; set; }
        public string cardid { get; set; }
        public string cardno { get; set; }
        public string cardname { get; set; }
        /// <summary>
        /// WShopClientV3.UseCoupon rejects the call when this list is null or empty.
        /// </summary>
        public List<CouponInfoDto> coupon { get; set; }
    }

    [Serializable]
    public class CouponInfoDto
    {
        /// <summary>
        /// Each entry carries both the numeric id and the coupon code, whereas a refund sends the
        /// id alone.
        /// </summary>
        public long id { get; set; }
        public string coupon_code { get; set; }
    }

    public class GetPayCodeInfoRequest : O2ORequest
    {
        public GetPayCodeInfoRequest() : base("/o2o/open/api/services/app/member/getpaycodeinfo")
        {
            Method = Common.HttpHelper.METHOD_GET;
        }
        public string code { get; set; }
        /// <summary>
        /// Same single-pair query shape as GetCouponListRequest: code X123 gives code=X123.
        /// </summary>
        public override string ToString()
        {
            List<string> kvList = new List<string>();
            kvList.Add(string.Format("code={0}", code));
            return string.Join("&", kvList);
        }
    }

    public class UseCouponRequest : O2ORequest
    {
        public UseCouponRequest() : base("/o2o/open/api/services/app/Coupon/UseCoupon") {}
        public UseCouponDto useCounponDto { get; set; }

        public override string BuildBody()
        {
            // Wraps the whole UseCouponDto under data, e.g.
            // {"data":{"branchno":...,"coupon":[{"id":1,"coupon_code":...}]}}.
            return JsonConvert.SerializeObject(new
            {
                data = useCounponDto
            });
        }
    }

    public class MemberGetAddressRequest : O2ORequest
    {
        public MemberGetAddressRequest() : base("/o2o/open/api/services/app/member/GetAddress")
        {
            Method = Common.HttpHelper.METHOD_GET;
        }
        /// <summary>
        /// 会员号
        /// </summary>
        public string card_id { get; set; }

        /// <summary>
        /// With GET the card id goes into the query as card_id=...; BuildBody carries the same
        /// value nested as {"data":{"card_id":...}}.
        /// </summary>
        public override string ToString()
        {
            return string.Format("card_id={0}", card_id);
        }

        public override string BuildBody()
        {
            return JsonConvert.SerializeObject(new
            {
                data = new { card_id = this.card_id }
            });
        }
    }

    [Serializable]
    public class UseCouponResultDto
    {
        public long id { get; set; }
        public string coupon_code { get; set; }
        /// <summary>
        /// Typed as object, so Json.NET keeps whatever douyin holds as a raw JSON token instead of
        /// a DYCertInfoDto.
        /// </summary>
        public object douyin { get; set; }
    }

    /// <summary>
    /// All address fields are strings, isdefault included, so the flag is not parsed into a bool
    /// here.
    /// </summary>
    [Serializable]
    public class MemberGetAddressResultDto
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string shopid { get; set; }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string orderman { get; set; }

        /// <summary>
        /// 联系手机
        /// </summary>
        public string ordertel { get; set; }

        /// <summary>
        /// 是否默认地址
        /// </summary>
        public string isdefault { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string provice { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public string city { get; set; }

        /// <summary>
        /// 国家
        /// </summary>
        public string country { get; set; }

        /// <summary>
        /// 门牌号
        /// </summary>
        public string housenum { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string address { get; set; }

        /// <summary>
        /// 合并地址
        /// </summary>
        public string addressall { get; set; }

        /// <summary>
        /// 邮政编码
        /// </summary>
        public string postal_code { get; set; }

        /// <summary>
        /// 电话区号
        /// </summary>
        public string area_code { get; set; }
    }



    #endregion
}
