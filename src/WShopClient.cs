/*
 * Wraps calls to a remote shop service behind one client. Each method first checks the request
 * fields it needs and, if one is null, empty or blank, returns at once with only a message set.
 * Otherwise it hands the request to WShopMain.CommonRequest and maps that call's bool result,
 * typed out reply and out message into a WShopResultDTO. Replies come in a few shapes: raw strings
 * screened for the text error, wrapped bodies where errorCode "0000" means success, bodies that
 * carry their own success flag, and lists or objects where a true call result alone means success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PubWShopFunc
{
    /// <summary>
    /// 微商客户端
    /// </summary>
    public class WShopClient : IWShopClient
    {
        /// <summary>
        /// Shop id, key and offset start as empty strings from the parameterless constructor and
        /// are replaced only by the overloads that take them.
        /// </summary>
        private string _shopid;
        private string _secretkey;
        private string _secretoffset;
        /// <summary>
        /// timeout超时时间，以秒为单位
        /// </summary>
        private int? _timeout;

        /// <summary>
        /// 微商客户端
        /// </summary>
        public WShopClient()
        {
            // Empty strings rather than null, so a client built without arguments holds empty text
            // in all three string fields while _timeout stays null.
            _shopid = string.Empty;
            _secretkey = string.Empty;
            _secretoffset = string.Empty;
        }

        /// <summary>
        /// 微商客户端
        /// </summary>
        /// <param name="shopid">门店标识</param>
        public WShopClient(string shopid, int? timeout = null)
            : this()
        {
            // Runs after the parameterless constructor, so both key fields keep their empty
            // strings here; a null timeout is stored as given.
            _shopid = shopid;
            _timeout = timeout;
        }

        /// <summary>
        /// 微商客户端
        /// </summary>
        /// <param name="shopid">门店标识</param>
        /// <param name="secretkey">秘钥</param> 
        public WShopClient(string shopid, string secretkey, string secretoffset, int? timeout = null)
            : this(shopid, timeout)
        {
            // Runs after the shopid overload, which has already stored shopid and timeout, so this
            // overload only adds the key pair.
            _secretkey = secretkey;
            _secretoffset = secretoffset;
        }

        #region IWShopClient 成员

        #region 会员卡

        /// <summary>
        /// 获取扫码用户的支付码
        /// </summary>
        public WShopResultDTO<string> GetPayCodeInfo(GetPayCodeInfoRequest request)
        {
            var result = new WShopResultDTO<string>();

            // A null, empty or all-blank code returns before any remote call. Trim is only reached
            // when code is non-null, because IsNullOrEmpty short-circuits first.
            if (string.IsNullOrEmpty(request.code) || string.IsNullOrWhiteSpace(request.code.Trim()))
            {
                result.message = "扫码获取会员码为空，请重新扫描!";
                return result;
            }

            var data = string.Empty;
            var msgstr = string.Empty;
            // Success needs all three conditions: the call returns true, the reply text is
            // non-empty, and it lacks the lowercase substring error anywhere. IndexOf here is
            // case-sensitive, so a reply containing only Error still passes, while a card number
            // that happened to contain error would fail.
            if (!WShopMain.CommonRequest(request, out data, out msgstr) || string.IsNullOrEmpty(data) || data.IndexOf("error") > -1)
            {
                // msgstr is appended straight after the fixed text, so when only the empty-data or
                // error check failed it may add nothing.
                result.message = string.Format("扫码获取会员卡号失败！条码无效或过期，请在手机上刷新会员码后再重新扫码！{0}", msgstr);
            }
            else
            {
                result.success = true;
                result.data = data;
            }

            return result;
        }
        #endregion

        #region 优惠券

        /// <summary>
        /// 获取优惠券信息
        /// </summary>
        public WShopResultDTO<DiscountVoucherDTO> GetDiscountVoucherInfo(GetDiscountVoucherInfoRequest request)
        {
            var result = new WShopResultDTO<DiscountVoucherDTO>();

            if (string.IsNullOrEmpty(request.code) || string.IsNullOrWhiteSpace(request.code.Trim()))
            {
                result.message = "扫码获取优惠券码为空，请重新扫描!";
                return result;
            }

            var discountVoucher = new DiscountVoucherDTO();
            var msgstr = string.Empty;
            // Success rests on the call's return value alone; a true return with a null voucher
            // still yields success with null data.
            if (!WShopMain.CommonRequest(request, out discountVoucher, out msgstr))
            {
                result.message = string.Format("扫码获取优惠券信息失败，或优惠券已失效，请重试！{0}", msgstr);
            }
            else
            {
                result.success = true;
                result.data = discountVoucher;
            }

            return result;
        }

        /// <summary>
        /// 大云获取优惠券信息
        /// </summary>
        public WShopResultDTO<List<DiscountVoucherDTO>> GetDiscountVoucherInfoDY(GetDiscountVoucherInfoDYRequest request)
        {
            var result = new WShopResultDTO<List<DiscountVoucherDTO>>();

            // Here code is not trimmed first, but IsNullOrWhiteSpace alone already rejects the
            // same null, empty and blank values.
            if (string.IsNullOrEmpty(request.code) || string.IsNullOrWhiteSpace(request.code))
            {
                result.message = "扫码获取优惠券码为空，请重新扫描!";
                return result;
            }

            var vouchers = new DYDiscountVoucherDTO();
            var msgstr = string.Empty;
            // Three checks run in order: the call itself, a null body, then the body's own success
            // flag, whose message is passed through unchanged when it is false.
            if (!WShopMain.CommonRequest(request, out vouchers, out msgstr))
            {
                result.message = string.Format("扫码获取优惠券信息失败，或优惠券已失效，请重试！{0}", msgstr);
            }
            else if (vouchers == null)
            {
                result.message = "扫码获取优惠券信息失败，或优惠券已失效，请重试！";
            }
            else if (!vouchers.success)
            {
                result.message = vouchers.message;
            }
            else
            {
                result.success = true;
                // The result is marked successful even when details is missing or empty; data is
                // then left unset, so callers must handle a successful result with no vouchers.
                if (vouchers.data != null && vouchers.data.details != null && vouchers.data.details.Count > 0)
                {
                    result.data = vouchers.data.details;
                }
            }

            return result;
        }

        /// <summary>
        /// 大云使用优惠券
        /// </summary>
        public WShopResultDTO<List<VerifyResultDTO>> UseDiscountVoucherInfoDY(UseDiscountVoucherInfoDYRequest request)
        {
            var result = new WShopResultDTO<List<VerifyResultDTO>>();

            if (string.IsNullOrEmpty(request.code) || string.IsNullOrWhiteSpace(request.code))
            {
                result.message = "使用优惠券码为空，请重新扫描!";
                return result;
            }

            // Code is checked before verify_token, so a request missing both reports only the code
            // message.
            if (string.IsNullOrEmpty(request.verify_token) || string.IsNullOrWhiteSpace(request.verify_token))
            {
                result.message = "一次验券的标识为空，请重新扫描!";
                return result;
            }

            var useDisVoucher = new DYUseDiscountVoucherDTO();
            var msgstr = string.Empty;
            // Same three-step check as GetDiscountVoucherInfoDY: call result, null body, then the
            // body's own success flag.
            if (!WShopMain.CommonRequest(request, out useDisVoucher, out msgstr))
            {
                result.message = string.Format("使用优惠券时错误，线上调用失败！{0}", msgstr);
            }
            else if (useDisVoucher == null)
            {
                result.message = "使用优惠券时错误，线上调用失败！";
            }
            else if (!useDisVoucher.success)
            {
                result.message = useDisVoucher.message;
            }
            else
            {
                result.success = true;
                // As with the DY lookup, success does not require any verify results; an empty
                // list leaves data unset.
                if (useDisVoucher.data != null && useDisVoucher.data.verify_results != null && useDisVoucher.data.verify_results.Count > 0)
                {
                    result.data = useDisVoucher.data.verify_results;
                }
            }

            return result;
        }

        /// <summary>
        /// 大云退优惠券到线上
        /// </summary>
        public WShopResultDTO<string> RefundDiscountVoucherDY(RefundDiscountVoucherDYRequest request)
        {
            var result = new WShopResultDTO<string>();

            // verify_id is checked before certificate_id; both must be non-blank before the refund
            // is sent.
            if (string.IsNullOrEmpty(request.verify_id) || string.IsNullOrWhiteSpace(request.verify_id))
            {
                result.message = "券码一次核销的唯一标识为空";
                return result;
            }

            if (string.IsNullOrEmpty(request.certificate_id) || string.IsNullOrWhiteSpace(request.certificate_id))
            {
                result.message = "券码的标识为空";
                return result;
            }

            var refundDisVoucher = new WShopResultDTO();
            var msgstr = string.Empty;
            // On a failed call the message is msgstr alone, without the fixed prefix the other
            // failure branches add.
            if (!WShopMain.CommonRequest(request, out refundDisVoucher, out msgstr))
            {
                result.message = msgstr;
            }
            else if (refundDisVoucher == null)
            {
                result.message = "退优惠券到线上时错误，线上调用失败!";
            }
            else if (refundDisVoucher.success)
            {
                result.success = true;
                result.message = refundDisVoucher.message;
            }
            else
            {
                result.message = string.Format("退优惠券到线上时错误，线上调用失败!{0}", refundDisVoucher.message);
            }

            return result;
        }

        /// <summary>
        /// 使用优惠券信息
        /// </summary>
        public WShopResultDTO<string> UseDiscountVoucherInfo(UseDiscountVoucherInfoRequest request)
        {
            var result = new WShopResultDTO<string>();

            // Both code and orderno must be non-blank, checked in that order.
            if (string.IsNullOrEmpty(request.code) || string.IsNullOrWhiteSpace(request.code.Trim()))
            {
                result.message = "使用优惠券码为空，请重新扫描!";
                return result;
            }

            if (string.IsNullOrEmpty(request.orderno) || string.IsNullOrWhiteSpace(request.orderno.Trim()))
            {
                result.message = "使用优惠券码线下订单为空，请重新扫描!";
                return result;
            }

            string data = string.Empty;
            var msgstr = string.Empty;
            // Unlike GetPayCodeInfo, a null or empty reply counts as success here; only a failed
            // call or a reply containing error fails.
            if (!WShopMain.CommonRequest(request, out data, out msgstr) || (data != null && data.IndexOf("error") > -1))
            {
                result.message = string.Format("使用优惠券时错误，线上调用失败！{0}", msgstr);
            }
            else
            {
                result.success = true;
                result.data = data;
            }

            return result;
        }

        /// <summary>
        /// 退优惠券到线上
        /// </summary>
        public WShopResultDTO<string> RefundDiscountVoucher(RefundDiscountVoucherRequest request)
        {
            var result = new WShopResultDTO<string>();

            if (string.IsNullOrEmpty(request.orderno) || string.IsNullOrWhiteSpace(request.orderno.Trim()))
            {
                result.message = "线下订单号为空";
                return result;
            }

            if (string.IsNullOrEmpty(request.vid) || string.IsNullOrWhiteSpace(request.vid.Trim()))
            {
                result.message = "线上券ID为空";
                return result;
            }

            var refundDisVoucher = new RefundDiscountVoucherDTO();
            var msgstr = string.Empty;
            // The conditions short-circuit left to right, so return_code is only read once the
            // body is known to be non-null. The code is trimmed and upper-cased before comparing,
            // so " success " is accepted.
            if (!WShopMain.CommonRequest(request, out refundDisVoucher, out msgstr) || refundDisVoucher == null || !refundDisVoucher.return_code.Trim().ToUpper().Equals("SUCCESS"))
            {
                // The remote return_msg (empty when the body is null) comes first, then msgstr,
                // with no separator.
                result.message = string.Format("退优惠券到线上时错误，线上调用失败!{0}{1}", refundDisVoucher == null ? string.Empty : refundDisVoucher.return_msg, msgstr);
            }
            else
            {
                result.success = true;
                // On success the remote return_msg becomes the message and data stays unset.
                result.message = refundDisVoucher.return_msg;
            }

            return result;
        }

        /// <summary>
        /// 获取优惠券余额
        /// </summary>
        public WShopResultDTO<List<DiscountVoucherDTO>> GetDiscountVoucherInfoByCardId(GetDiscountVoucherInfoByCardIdRequest request)
        {
            var result = new WShopResultDTO<List<DiscountVoucherDTO>>();

            // Only the card id is required; success then depends solely on the call result.
            if (string.IsNullOrEmpty(request.cardid) || string.IsNullOrWhiteSpace(request.cardid.Trim()))
            {
                result.message = "会员卡ID为空";
                return result;
            }

            var discountVoucher = new List<DiscountVoucherDTO>();
            var msgstr = string.Empty;
            // A true call result is taken as success even if the list comes back null or empty.
            if (!WShopMain.CommonRequest(request, out discountVoucher, out msgstr))
            {
                result.message = string.Format("优惠券获取失败！{0}", msgstr);
            }
            else
            {
                result.success = true;
                result.data = discountVoucher;
            }

            return result;
        }

        /// <summary>
        /// 使用优惠券信息
        /// </summary>
        public WShopResultDTO<string> UseDiscountVoucherInfoByCardId(UseDiscountVoucherInfoByCardIdRequest request)
        {
            var result = new WShopResultDTO<string>();

            // cardid, orderno and vid are checked in that order; the first blank one sets the
            // message.
            if (string.IsNullOrEmpty(request.cardid) || string.IsNullOrWhiteSpace(request.cardid.Trim()))
            {
                result.message = "会员卡ID为空";
                return result;
            }

            if (string.IsNullOrEmpty(request.orderno) || string.IsNullOrWhiteSpace(request.orderno.Trim()))
            {
                result.message = "线下订单号为空";
                return result;
            }

            if (string.IsNullOrEmpty(request.vid) || string.IsNullOrWhiteSpace(request.vid.Trim()))
            {
                result.message = "线上券ID为空";
                return result;
            }

            string data = string.Empty;
            var msgstr = string.Empty;
            if (!WShopMain.CommonRequest(request, out data, out msgstr))
            {
                result.message = string.Format("使用优惠券时错误，线上调用失败！{0}", msgstr);
            }
            else
            {
                // Here a null reply fails, unlike UseDiscountVoucherInfo, where null data with a
                // true call is treated as success.
                if (data == null || data.IndexOf("error") > -1)
                {
                    // This failure follows a successful call, so msgstr is often empty and the
                    // message is just the fixed text.
                    result.message = string.Format("使用优惠券时错误，线上调用失败！{0}", msgstr);
                    return result;
                }

                result.success = true;
                result.data = data;
            }

            return result;
        }
        #endregion

        #region 抽奖

        /// <summary>
        /// 上传有效的抽奖次数
        /// </summary>
        public WShopResultDTO<string> UpdateAwardVipNum(UpdateAwardVipNumRequest request)
        {
            var result = new WShopResultDTO<string>();

            var data = string.Empty;
            var msgstr = string.Empty;
            // No request fields are checked; a failed call returns msgstr unprefixed.
            if (!WShopMain.CommonRequest(request, out data, out msgstr))
            {
                result.success = false;
                result.message = msgstr;

                return result;
            }
            else
            {
                // The reply is read as plain text rather than parsed as JSON. The part before the
                // first comma holds the error code, taken from after its colon. For a reply like
                // {"errcode":0,"errmsg":"ok"} the first part is {"errcode":0 and the code is 0. A
                // reply with no comma is one part, its closing brace dropped. The code must be a
                // whole number, or ToInt32 throws.
                var _firstIndex = data.IndexOf(",");
                var _errcodePart = _firstIndex < 0 ? data.TrimEnd('}') : data.Remove(_firstIndex);
                int _errcode=Convert.ToInt32(_errcodePart.Substring(_errcodePart.IndexOf(":") + 1));

                if (_errcode == 0)
                {
                    result.success = true;
                    // On error code 0 the whole raw reply text, not a parsed message, is placed in
                    // the message.
                    result.message = data;
                }
                else
                {
                    // On a nonzero code, the message is the text after the last colon before the
                    // second comma, or the closing brace, with quotes removed. For
                    // {"errcode":40001,"errmsg":"bad sign"} this gives bad sign. A message that
                    // itself contains a comma or colon comes out cut short.
                    var _secondIndex = data.IndexOf(",", _firstIndex + 1);
                    var _errmsgPart = _secondIndex < 0 ? data.TrimEnd('}') : data.Remove(_secondIndex);
                    var _errmsgRes = _errmsgPart.Substring(_errmsgPart.LastIndexOf(":") + 1).Replace("\"",string.Empty);
                    // msgstr is reused here to build the failure message from the parsed remote
                    // text.
                    msgstr = "上传抽奖次数失败：" + _errmsgRes;

                    result.success = false;
                    result.message = msgstr;
                }
            }

            return result;
        }

        /// <summary>
        /// 中奖机会实时下发
        /// </summary>
        public WShopResultDTO UpdateAwardVipNum(UpdateAwardVipNumBatchRequest request)
        {
            // The same real-time post as WShopMain.UpdateAwardNumberV3; its message is kept on
            // success too.
            var result = new WShopResultDTO();
            // errorMsg starts empty and is filled by reference; it is copied to the result whether
            // or not the call succeeded.
            string errorMsg = string.Empty;
            result.success = WShopMain.UpdateAwardNumberV3(request, request.awards, ref errorMsg);
            result.message = errorMsg;
            return result;
        }

        /// <summary>
        /// 更新礼品订单发货状态
        /// </summary>
        public WShopResultDTO UpdateGiftOrderDeliverStatus(UpdateGiftOrderDeliverStatusRequest request)
        {
            var result = new WShopResultDTO();
            // deliverStatus is checked before orderno; any non-blank status text passes, with no
            // check of its value.
            if (string.IsNullOrEmpty(request.deliverStatus) || string.IsNullOrWhiteSpace(request.deliverStatus.Trim()))
            {
                result.message = "订单状态为空";
                return result;
            }

            if (string.IsNullOrEmpty(request.orderno) || string.IsNullOrWhiteSpace(request.orderno.Trim()))
            {
                result.message = "线下订单号为空";
                return result;
            }

             var updOrderStatus = new WShopResponseDTO<string>();
            var msgstr = string.Empty;
            if (WShopMain.CommonRequest(request, out updOrderStatus, out msgstr))
            {
                // When the call succeeds but the body is null, neither success nor message is set.
                if (updOrderStatus != null)
                {
                    // The remote errorMessage and msgstr are joined with no separator.
                    result.message = updOrderStatus.errorMessage + msgstr;
                    // errorCode must equal "0000" exactly; a code such as "0" or " 0000" counts as
                    // failure.
                    result.success = updOrderStatus.errorCode.Equals("0000");
                }
            }
            else
            {
                result.message = msgstr;
            }

            return result;
        }

        /// <summary>
        /// 同步线下订单信息
        /// </summary>
        public WShopResultDTO<List<GetGiftOrderResponseDTO>> GetGiftOrderResponse(GetGiftOrderResponseRequest request)
        {
            var result = new WShopResultDTO<List<GetGiftOrderResponseDTO>>();
            // The four fields are checked in order: start time, end time, card id, phone. Only
            // blankness is tested, not date format or range.
            if (string.IsNullOrEmpty(request.orderStartTime) || string.IsNullOrWhiteSpace(request.orderStartTime.Trim()))
            {
                result.message = "订单起始日期为空";
                return result;
            }

            if (string.IsNullOrEmpty(request.orderEndTime) || string.IsNullOrWhiteSpace(request.orderEndTime.Trim()))
            {
                result.message = "订单结束日期为空";
                return result;
            }

            if (string.IsNullOrEmpty(request.cardId) || string.IsNullOrWhiteSpace(request.cardId.Trim()))
            {
                result.message = "会员ID为空";
                return result;
            }

            if (string.IsNullOrEmpty(request.orderTel) || string.IsNullOrWhiteSpace(request.orderTel.Trim()))
            {
                result.message = "会员手机号为空";
                return result;
            }

            var orderInfo = new WShopResponseDTO<List<GetGiftOrderResponseDTO>>();
            var msgstr = string.Empty;
            if (WShopMain.CommonRequest(request, out orderInfo, out msgstr))
            {
                if (orderInfo != null)
                {
                    result.message = orderInfo.errorMessage + msgstr;
                    result.success = orderInfo.errorCode.Equals("0000");
                    // data is copied even when errorCode is not "0000", so a failed result can
                    // still carry orders.
                    result.data = orderInfo.data;
                }
            }
            else
            {
                result.message = msgstr;
            }

            return result;
        }
        #endregion

        #region 卡管理
        /// <summary>
        /// 获取密码卡卡券详细信息
        /// </summary>
        public WShopResultDTO<KmkInfo> GetPwdVoucherDetailByCardPwd(GetPwdVoucherDetailByCardPwdRequest request)
        {
            WShopResultDTO<KmkInfo> result = new WShopResultDTO<KmkInfo>();
            // Card id, voucher number and password must all be non-blank, checked in that order.
            if (string.IsNullOrEmpty(request.cardid) || string.IsNullOrWhiteSpace(request.cardid.Trim()))
            {
                result.message = "卡ID为空";
                return result;
            }

            if (string.IsNullOrEmpty(request.voucherno) || string.IsNullOrWhiteSpace(request.voucherno.Trim()))
            {
                result.message = "卡号为空";
                return result;
            }

            if (string.IsNullOrEmpty(request.voucherpwd) || string.IsNullOrWhiteSpace(request.voucherpwd.Trim()))
            {
                result.message = "密码为空";
                return result;
            }

            WShopResponseDTO<KmkInfo> resp = new WShopResponseDTO<KmkInfo>();
            string msgstr = string.Empty;
            if (WShopMain.CommonRequest(request, out resp, out msgstr))
            {
                if (resp != null)
                {
                    result.message = resp.errorMessage + msgstr;
                    // Same "0000" rule as the gift order calls; the card data is copied regardless
                    // of the code.
                    result.success = resp.errorCode.Equals("0000");
                    result.data = resp.data;
                }
            }
            else
            {
                result.message = msgstr;
            }

            return result;
        }
        #endregion

        #region 送货
        /// <summary>
        /// 获取送货员工列表
        /// </summary>
        public WShopResultDTO<List<DeliveryStaffDTO>> GetDeliveryStaff(GetDeliveryStaffRequest request)
        {
            var result = new WShopResultDTO<List<DeliveryStaffDTO>>();
            var resp = new List<DeliveryStaffDTO>();
            string msgstr = string.Empty;
            // No request validation; success is only the call result, and msgstr becomes the
            // message on both paths.
            if (WShopMain.CommonRequest(request, out resp, out msgstr))
            {
                result.message = msgstr;
                result.success = true;
                result.data = resp;
            }
            else
            {
                result.message = msgstr;
            }

            return result;
        }

        /// <summary>
        /// 获取已开通的快递信息
        /// </summary>
        public WShopResultDTO<List<ExpressCompany>> GetExpressCompany(GetExpressCompanyRequest request)
        {
            var result = new WShopResultDTO<List<ExpressCompany>>();
            var resp = new List<ExpressCompany>();
            string msgstr = string.Empty;
            // Same mapping as GetDeliveryStaff: a true call result is success even with an empty
            // or null list.
            if (WShopMain.CommonRequest(request, out resp, out msgstr))
            {
                result.message = msgstr;
                result.success = true;
                result.data = resp;
            }
            else
            {
                result.message = msgstr;
            }

            return result;
        }

        /// <summary>
        /// UpdateDadaOrder
        /// </summary>
        public WShopResultDTO<DeliverFeeResult> UpdateDadaOrder(UpdateDadaOrderRequest request)
        {
            var result = new WShopResultDTO<DeliverFeeResult>();
            // Order number is checked before delivery number; both must be non-blank.
            if (string.IsNullOrEmpty(request.orderno) || string.IsNullOrWhiteSpace(request.orderno.Trim()))
            {
                result.message = "订单号为空";
                return result;
            }

            if (string.IsNullOrEmpty(request.deliveryNo) || string.IsNullOrWhiteSpace(request.deliveryNo.Trim()))
            {
                result.message = "快递单号为空";
                return result;
            }

            var resp = new WShopResponseDTO<DeliverFeeResult>();
            string msgstr = string.Empty;
            if (WShopMain.CommonRequest(request, out resp, out msgstr))
            {
                if (resp != null)
                {
                    result.message = resp.errorMessage + msgstr;
                    // Success requires errorCode "0000"; the fee data is copied whatever the code.
                    result.success = resp.errorCode.Equals("0000");
                    result.data = resp.data;
                }
            }
            else
            {
                result.message = msgstr;
            }

            return result;
        }

        /// <summary>
        /// DadaQueryPrice
        /// </summary>
        public WShopResultDTO<DeliverFeeResult> DadaQueryPrice(DadaQueryPriceRequest request)
        {
            var result = new WShopResultDTO<DeliverFeeResult>();
            // Weight must have a value and be zero or more: null or -1 are rejected with the
            // empty-weight message, while 0 passes.
            if (!request.weight.HasValue || request.weight < 0)
            {
                result.message = "重量为空";
                return result;
            }

            if (string.IsNullOrEmpty(request.orderno) || string.IsNullOrWhiteSpace(request.orderno.Trim()))
            {
                result.message = "订单号为空";
                return result;
            }

            var resp = new WShopResponseDTO<DeliverFeeResult>();
            string msgstr = string.Empty;
            if (WShopMain.CommonRequest(request, out resp, out msgstr))
            {
                if (resp != null)
                {
                    // Body handling matches UpdateDadaOrder: remote message plus msgstr, "0000"
                    // for success, data copied as returned.
                    result.message = resp.errorMessage + msgstr;
                    result.success = resp.errorCode.Equals("0000");
                    result.data = resp.data;
                }
            }
            else
            {
                result.message = msgstr;
            }

            return result;
        }

        /// <summary>
        /// UpdateOrderDeliver
        /// </summary>
        public WShopResultDTO<ExpressInfoDTO> UpdateOrderDeliver(UpdateOrderDeliverRequest request)
        {
            var result = new WShopResultDTO<ExpressInfoDTO>();

            var resp = new WShopResponseDTO<ExpressInfoDTO>();
            string msgstr = string.Empty;
            // No request fields are checked before the call; the reply is mapped with the "0000"
            // rule.
            if (WShopMain.CommonRequest(request, out resp, out msgstr))
            {
                if (resp != null)
                {
                    result.message = resp.errorMessage + msgstr;
                    result.success = resp.errorCode.Equals("0000");
                    result.data = resp.data;
                }
            }
            else
            {
                result.message = msgstr;
            }

            return result;
        }
        #endregion

        #region 线上退款

        /// <summary>
        /// 线上退款
        /// </summary>
        public WShopResultDTO<List<PayRetDataDTO>> RefoundMoney(RefundMoneyRequest request)
        {
            var result = new WShopResultDTO<List<PayRetDataDTO>>();

            var resp = new WShopResponseDTO<List<PayRetDataDTO>>();
            string msgstr = string.Empty;
            // The "0000" rule decides success, as in UpdateDadaOrder.
            if (WShopMain.CommonRequest(request, out resp, out msgstr))
            {
                if (resp != null)
                {
                    result.message = resp.errorMessage + msgstr;
                    result.success = resp.errorCode.Equals("0000");
                    // The refund data list is copied even when errorCode is not "0000".
                    result.data = resp.data;
                }
            }
            else
            {
                result.message = msgstr;
            }

            return result;
        }
        #endregion

        #region 小程序订单

        /// <summary>
        /// 推送小程序订单
        /// </summary>
        public WShopResultDTO<PushCandaoOrderResponse> PushCandaoOrder(PushCandaoOrderRequest request)
        {
            var result = new WShopResultDTO<PushCandaoOrderResponse>();

            var resp = new WShopResponseDTO<PushCandaoOrderResponse>();
            string msgstr = string.Empty;
            // No field checks; the call result and "0000" errorCode decide success.
            if (WShopMain.CommonRequest(request, out resp, out msgstr))
            {
                if (resp != null)
                {
                    result.message = resp.errorMessage + msgstr;
                    result.success = resp.errorCode.Equals("0000");
                    result.data = resp.data;
                }
            }
            else
            {
                result.message = msgstr;
            }

            return result;
        }

        /// <summary>
        /// 推送小程序订单状态
        /// </summary>
        public WShopResultDTO<PushCandaoOrderResponse> PushCandaoOrderStatus(PushCandaoOrderStatusRequest request)
        {
            var result = new WShopResultDTO<PushCandaoOrderResponse>();

            var resp = new WShopResponseDTO<PushCandaoOrderResponse>();
            string msgstr = string.Empty;
            // Handled exactly as PushCandaoOrder, with the same response type.
            if (WShopMain.CommonRequest(request, out resp, out msgstr))
            {
                if (resp != null)
                {
                    result.message = resp.errorMessage + msgstr;
                    result.success = resp.errorCode.Equals("0000");
                    result.data = resp.data;
                }
            }
            else
            {
                result.message = msgstr;
            }

            return result;
        }
        #endregion

        #region 维修单邮寄
        /// <summary>
        /// 维修单信息推送
        /// </summary>
        public PushRepairOrderResponseDTO PushRepairOrder(PushRepairOrderRequest request)
        {
            var result = new PushRepairOrderResponseDTO();
            string msgstr = string.Empty;
            // Sets the content type on the caller's request object before sending, so the caller's
            // request keeps the JSON setting afterwards.
            request.ContentType = Common.HttpHelper.CONTENT_TYPE_JSON;
            // The reply object itself is returned; on a true call its own message gets msgstr
            // appended, and its code is left as the service sent it.
            if (WShopMain.CommonRequest(request, out result, out msgstr))
            {
                if (result != null)
                {
                    result.message = result.message + msgstr;
                }
            }
            else
            {
                // On a failed call the message is replaced by msgstr and code is set to "0".
                result.message = msgstr;
                result.code = "0";
            }

            return result;
        }
        #endregion

        #region 门店二维码

        public WShopResultDTO<GetShopQrcodeResult> GetShopQrcode(GetShopQrcodeRequest request)
        {
            var result = new WShopResultDTO<GetShopQrcodeResult>();
            var resp = new GetShopQrcodeResult();
            string msgstr = string.Empty;
            // Success comes from the call result alone; the returned object goes into data as is.
            if (WShopMain.CommonRequest(request, out resp, out msgstr))
            {
                result.message = msgstr;
                result.success =true;
                result.data = resp;
            }
            else
            {
                result.message = msgstr;
            }
            return result;
        }
        #endregion

        #region 微商城基础服务平台--门店同步接口

        /// <summary>
        /// 线下门店店铺信息同步线上
        /// </summary>
        public WShopResultDTO SynchroBranchSimple(SynchroBranchSimpleRequest request)
        {
            var result = new WShopResultDTO();

            var resp = new SynchroBranchSimpleResult();
            string msgstr = string.Empty;
            // The content type is set on the caller's request before the call, as in
            // PushRepairOrder.
            request.ContentType = Common.HttpHelper.CONTENT_TYPE_JSON;
            if (WShopMain.CommonRequest(request, out resp, out msgstr))
            {
                if (resp != null && !string.IsNullOrWhiteSpace(resp.code))
                {
                    // Both code "1" and code "2" count as success; any other code, a blank code or
                    // a null body leaves success unset.
                    result.success = resp.code.Equals("1") || resp.code.Equals("2");
                }
            }

            // The message is built whatever the outcome: remote message first, then msgstr. For
            // example "saved" plus "timeout" gives "savedtimeout".
            StringBuilder message = new StringBuilder();
            if (resp != null && !string.IsNullOrEmpty(resp.message))
            {
                message.Append(resp.message);
            }
            if (!string.IsNullOrEmpty(msgstr))
            {
                message.Append(msgstr);
            }
            // When both parts are empty the result message is not assigned at all.
            if (message.Length > 0)
            {
                result.message = message.ToString();
            }

            return result;
        }

        #endregion

        #endregion
    }
}
