/*
 * Client for the 3.0 online service that turns typed calls into checked, authorized requests. Each
 * public method validates its request fields and, if a check fails, returns a failed result with a
 * message before any network call. Otherwise it goes through CommonRequest, which attaches an
 * access token and hands the request to WShopMain.CommonRequest. Tokens come from
 * RequestAccessToken, which reads a shared HttpRuntime cache keyed by shop id and calls
 * GetAccessToken only when no token is cached or a refresh is forced. An expired-token code causes
 * one refresh and one retry, and results come back as WShopResultDTO with success, data and
 * message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using PubWShopFunc.V3.Dto;
using Newtonsoft.Json;

namespace PubWShopFunc.V3
{
    public class WShopClientV3 : IWShopClientV3
    {
        /// <summary>
        /// Shop id that CommonRequest stamps on every request and that names the token cache entry.
        /// </summary>
        private string _shopid = "";

        /// <summary>
        /// The secret key and offset fill blank request fields in buildContext; GetAccessToken
        /// refuses to call out when either ends up blank.
        /// </summary>
        private string _secretkey;
        private string _secretoffset;
        /// <summary>
        /// Null means no client-wide timeout, so requests keep whatever timeout they already have.
        /// </summary>
        private int? _timeout = null;

        /// <summary>
        /// Leaves the secrets blank, so GetAccessToken fails with its missing-key message unless
        /// each request carries its own secrets.
        /// </summary>
        public WShopClientV3()
        {
            _shopid = "";
            _secretkey = string.Empty;
            _secretoffset = string.Empty;
        }

        public WShopClientV3(string shopid, string secretkey, string secretoffset, int? timeout = null)
        {
            _shopid = shopid;
            _timeout = timeout;
            _secretkey = secretkey;
            _secretoffset = secretoffset;
        }

        /// <summary>
        /// Fills only fields the request leaves unset, so values set on the request win over the
        /// client's; it runs only from GetAccessToken.
        /// </summary>
        private void buildContext(O2ORequest request)
        {
            if (string.IsNullOrEmpty(request.shopid))
            {
                request.shopid = _shopid;
            }
            // Copied only when the request has no timeout and the client has one: a null request
            // timeout with a client value of 30 becomes 30, while a request timeout of 10 stays
            // 10.
            if (!request.timeout.HasValue && _timeout!=null )
            {
                request.timeout = _timeout;
            }
            if (string.IsNullOrEmpty(request.secretkey))
            {
                request.secretkey = _secretkey;
            }
            if (string.IsNullOrEmpty(request.secretoffset))
            {
                request.secretoffset = _secretoffset;
            }
        }

        /// <summary>
        /// Reads the token from the process-wide HttpRuntime cache under a key for this client's
        /// shop id, so client instances of one shop share it. requestToken forces a fresh fetch
        /// even when a token is cached.
        /// </summary>
        private string RequestAccessToken(bool requestToken, out string err)
        {
            // Example: shop S01 reads and writes the entry access_token_S01.
            string key = "access_token_" + _shopid;
            err = string.Empty;
            string access_token = HttpRuntime.Cache.Get(key) as string;
            // Runs when nothing is cached or requestToken is true; a token fetched here then
            // replaces the cache entry.
            if (access_token == null || requestToken)
            {
                GetAccessTokenRequest getAccessTokenRequest = new GetAccessTokenRequest();
                getAccessTokenRequest.shopid = _shopid;
                var response = GetAccessToken(getAccessTokenRequest);
                // A null or failed response leaves access_token as it was; only a failed one sets
                // err, to the service message.
                if (response != null)
                {
                    if (response.success)
                    {
                        access_token = response.data;
                    }
                    else
                    {
                        err=response.message;
                    }
                }
                if (!string.IsNullOrEmpty(access_token))
                {
                    // Cache.Add does not replace an existing entry, so the old one is removed
                    // first. The sliding two-hour window drops the token after two hours without a
                    // read.
                    HttpRuntime.Cache.Remove(key);
                    HttpRuntime.Cache.Add(key, access_token, null, System.Web.Caching.Cache.NoAbsoluteExpiration,
                        new TimeSpan(2, 0, 0), System.Web.Caching.CacheItemPriority.Normal, null);
                }
            }
            // May return null or empty, which CommonRequest treats as a failure and stops.
            return access_token;
        }

        /// <summary>
        /// The loop makes at most two service calls: the first with the cached token and, if that
        /// returns 2000001, a second after a forced refresh. Trace: stale cached token gives
        /// 2000001, requestToken becomes true, a fresh token is fetched, and 1000000 returns data.
        /// A second 2000001, or any other code, leaves the loop.
        /// </summary>
        public bool CommonRequest<T>(O2ORequest request, out T result,out string err)
        {
            // Overwrites any shop id already on the request, unlike buildContext, which only fills
            // blanks.
            request.shopid = _shopid;
            bool requestToken = false;
            result = default(T);
            err = string.Empty;
            WShopResponse<T> response = new WShopResponse<T>();
            while (true)
            {
                // err is reset by each token fetch, so a token error message is what the caller
                // sees if no token comes back.
                request.access_token = RequestAccessToken(requestToken,out err);
                if (string.IsNullOrEmpty(request.access_token))
                {
                    return false;
                }
                bool isTrue = PubWShopFunc.WShopMain.CommonRequest(request, out response,out err);
                // When WShopMain.CommonRequest reports failure, its err is returned as is, without
                // a code.
                if(!isTrue) return false;
                    
                if (response.code == 1000000)
                {
                    result = response.data;
                    return true;
                }
                else if (response.code == 2000001 && requestToken == false)
                {
                    requestToken = true;
                }
                else
                {
                    break;
                }
            }
            // Builds the failure text from the last reply and puts any err already set in front of
            // it; for example, code 3 with message bad gives [3]bad.
            if (response != null)
            {
                var error = string.Format("[{0}]{1}", response.code, response.message);
                if (!string.IsNullOrWhiteSpace(err))
                {
                    err = err + " " + error;
                }
                else
                {
                    err = error;
                }
            }
            return false;
           }

        /// <summary>
        /// 获取授权码
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WShopResultDTO<string> GetAccessToken(GetAccessTokenRequest request)
        {
            // Fills shop id, timeout and secrets from the client first, so a request built with
            // only shopid can still pass the check below.
            buildContext(request);
            WShopResultDTO<string> result = new WShopResultDTO<string>();
            // A blank or whitespace-only key or offset stops here with a message and success left
            // unset, before any call goes out.
            if (string.IsNullOrEmpty(request.secretkey) || string.IsNullOrWhiteSpace(request.secretkey) ||
                string.IsNullOrEmpty(request.secretoffset) || string.IsNullOrWhiteSpace(request.secretoffset))
            {
                result.message = "获取密钥失败！";
                return result;
            }
            WShopResponse<GetAccessTokenResponse> response = new WShopResponse<GetAccessTokenResponse>();
            string err = string.Empty;
            var isTrue = PubWShopFunc.WShopMain.CommonRequest(request, out response,out err);
            if (!isTrue)
            {
                result.message = string.Format("获取授权码失败，请重试！{0}",err);
                return result;
            }
            else if (response.code == 1000000)
            {
                result.success = true;
                // On 1000000 the token string is lifted out of data; any other code returns the
                // service message with success false.
                result.data = response.data.access_token;
            }
            else
            {
                result.success = false;
                result.message = response.message;
                return result;
            }
            return result;
        }

        /// <summary>
        /// 查询优惠券
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WShopResultDTO<List<OnlineCertInfoDto>> GetCouponList(GetCouponListRequest  request)
        {
            WShopResultDTO<List<OnlineCertInfoDto>> result = new WShopResultDTO<List<OnlineCertInfoDto>>();
            // Blank or whitespace-only codes are rejected before a token is fetched.
            if (string.IsNullOrEmpty(request.code) || string.IsNullOrWhiteSpace(request.code.Trim()))
            {
                result.message = "优惠券码为空，请重扫！";
                return result;
            }
            string err = string.Empty;
            // Forced to GET here because GetCouponListRequest's constructor leaves the method as
            // the base sets it; the code travels in the query string from ToString.
            request.Method = Common.HttpHelper.METHOD_GET;
            List<OnlineCertInfoDto> onlineInfo = new List<OnlineCertInfoDto>();
            var isTrue = CommonRequest<List<OnlineCertInfoDto>>(request, out onlineInfo,out err);
            if(!isTrue)
            {
                result.message = string.Format("获取优惠券信息失败，请重试！{0}",err);
                return result;
            }
            else
            {
                result.success = true;
                result.data = onlineInfo;
            }
            return result;
        }

        /// <summary>
        /// 使用优惠券
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WShopResultDTO<List<UseCouponResultDto>> UseCoupon(UseCouponRequest request)
        {
            WShopResultDTO<List<UseCouponResultDto>> result = new WShopResultDTO<List<UseCouponResultDto>>();
            // The checks run in order (branchno, useorderno, then the coupon list), and the first
            // missing field decides the message; useCounponDto itself must be set.
            if (string.IsNullOrEmpty(request.useCounponDto.branchno))
            {
                result.message = "使用门店为空！";
                return result;
            }
            if (string.IsNullOrEmpty(request.useCounponDto.useorderno))
            {
                result.message = "使用订单号！";
                return result;
            }
            if (request.useCounponDto.coupon == null || request.useCounponDto.coupon.Count == 0)
            {
                result.message = "券列表为空！";
                return result;
            }
            string err = string.Empty;
            // CommonRequest overwrites couponResult, so this empty list is only an initial value.
            List<UseCouponResultDto> couponResult = new List<UseCouponResultDto>();
            var isTrue = CommonRequest<List<UseCouponResultDto>>(request, out couponResult,out err);
            if (!isTrue)
            {
                result.message = string.Format("使用优惠券时错误，线上调用失败！错误信息：{0} ",err);
                return result;
            }
            else
            {
                result.success = true;
                result.data = couponResult;
            }
            return result;
        }

        /// <summary>
        /// 退优惠券
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WShopResultDTO<List<RefundCouponDto>> RefundCoupon(RefundCouponRequest request)
        {
            WShopResultDTO<List<RefundCouponDto>> result = new WShopResultDTO<List<RefundCouponDto>>();
            // Null and empty lists are both rejected, so at least one id is always sent.
            if (request.refundCoupoDto == null || request.refundCoupoDto.Count == 0)
            {
                result.message = "退券列表为空！";
                return result;
            }
            string err = string.Empty;
            List<RefundCouponDto> list = new List<RefundCouponDto>();
            var isTrue = CommonRequest<List<RefundCouponDto>>(request, out list,out err);
            if (!isTrue)
            {
                result.message = string.Format("退优惠券到线上时错误，线上调用失败！{0}",err);
                return result;
            }
            else
            {
                result.success = true;
                result.data = list;
            }
            return result;
        }

        /// <summary>
        /// 获取项目AppId
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WShopResultDTO<List<AppIdDto>> GetAppId(GetAppIdRequest request)
        {
            WShopResultDTO<List<AppIdDto>> result = new WShopResultDTO<List<AppIdDto>>();
            string err = string.Empty;
            // Set to GET before sending; the request carries only its endpoint path.
            request.Method = Common.HttpHelper.METHOD_GET;
            List<AppIdDto> list = new List<AppIdDto>();
            var isTrue = CommonRequest<List<AppIdDto>>(request, out list,out err);
            if (!isTrue)
            {
                result.message = string.Format("获取appid，线上调用失败！{0}",err);
                return result;
            }
            else
            {
                result.success = true;
                result.data = list;
            }
            return result;
        }

        /// <summary>
        /// Resolves a scanned member code to a card number. T is inferred as string from cardNo, so
        /// the reply's data must deserialize to a plain string.
        /// </summary>
        public WShopResultDTO<string> GetPayCodeInfo(Dto.GetPayCodeInfoRequest request)
        {
            var result = new WShopResultDTO<string>();
            if (string.IsNullOrWhiteSpace(request.code))
            {
                result.message = "扫码获取会员码为空，请重新扫描!";
                return result;
            }
            string cardNo = string.Empty;
            string err = string.Empty;
            var isTrue = CommonRequest(request,out cardNo,out err);
            if (!isTrue)
            {
                result.message = string.Format("扫码获取会员卡号失败！条码无效或过期，请在手机上刷新会员码后再重新扫码！{0}",err);
                return result;
            }
            else
            {
                result.success = true;
                result.data = cardNo;
            }
            return result;
        }

        /// <summary>
        /// 查询用户地址接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WShopResultDTO<List<MemberGetAddressResultDto>> MemberGetAddress(MemberGetAddressRequest request)
        {
            var result = new WShopResultDTO<List<MemberGetAddressResultDto>>();
            // Stops with a message when card_id is null or empty; otherwise the address list comes
            // back as data.
            if (string.IsNullOrEmpty(request.card_id))
            {
                result.message = "使用会员卡号！";
                return result;
            }
            string err = string.Empty;
            List<MemberGetAddressResultDto> list = new List<MemberGetAddressResultDto>();
            var isTrue = CommonRequest(request, out list,out err);
            if (!isTrue)
            {
                result.message = string.Format("线上接口获取会员地址失败！{0}",err);
                return result;
            }
            else
            {
                result.success = true;
                result.data = list;
            }
            return result;
        }

        public WShopResultDTO<string> UpdateCardTypeName(UpdateCardTypeNameRequest request)
        {
            var result = new WShopResultDTO<string>();
            // Validation passes when either openid or card_id is non-blank, e.g. openid o1 with an
            // empty card_id is accepted; both blank fails.
            if (string.IsNullOrWhiteSpace(request.openid) && string.IsNullOrWhiteSpace(request.card_id))
            {
                result.message = "card_id和openid必填一个!";
                return result;
            }
            var err = string.Empty;
            string resultMsg = string.Empty;
            var isTrue = CommonRequest(request, out resultMsg,out err);
            if (!isTrue)
            {
                result.message = string.Format("更新会员等级名称失败！{0}",err);
                return result;
            }
            else
            {
                result.success = true;
                result.data = resultMsg;
            }
            return result;
        }

        /// <summary>
        /// 添加plus会员接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WShopResultDTO ManageVipPlus(ManageVipPlusRequest request)
        {
            // Returns the non-generic result. The reply's data string is read but dropped, and on
            // failure the message is err as is, with no prefix.
            var result = new WShopResultDTO();
            if (string.IsNullOrWhiteSpace(request.cardid))
            {
                result.message = "会员id为空!";
                return result;
            }
            var err = string.Empty;
            string resultMsg = string.Empty;
            var isTrue = CommonRequest(request, out resultMsg,out err);
            if (!isTrue)
            {
                result.message = err;
                return result;
            }
            else
            {
                result.success = true;
            }
            return result;
        }

        /// <summary>
        /// 发送微信模板消息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public WShopResultDTO SendWXMessage(SendWxMessageRequest request)
        {
            // Three checks run in order (template type, openid, then message text), and the first
            // blank field returns; jump_url may stay empty.
            var result = new WShopResultDTO();
            if (string.IsNullOrWhiteSpace(request.template_type))
            {
                result.message = "模板类型为空!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(request.openid))
            {
                result.message = "会员openid为空!";
                return result;
            }
            if (string.IsNullOrWhiteSpace(request.message_context))
            {
                result.message = "消息内容为空!";
                return result;
            }
            var err = string.Empty;
            string resultMsg = string.Empty;
            var isTrue = CommonRequest(request, out resultMsg, out err);
            if (!isTrue)
            {
                result.message = err;
                return result;
            }
            else
            {
                result.success = true;
            }
            return result;
        }
    }
}
