using System;
using System.Collections.Generic;
using System.Net.Http;
using PubWShopFunc.Common;
using Newtonsoft.Json;

namespace PubWShopFunc
{
    /// <summary>
    /// 与微商城交互的接口
    /// </summary>
    public interface IWShopClient
    {
        #region 小票

        /// <summary>
        /// 58小票
        /// </summary>
        WShopResultDTO<String> GetPayCodeInfo(GetPayCodeInfoRequest request);

        #endregion

        #region 储值卡/优惠券核销

        /// <summary>
        /// 获取优惠券信息(核销)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<DiscountVoucherDTO> GetDiscountVoucherInfo(GetDiscountVoucherInfoRequest request);

        /// <summary>
        /// 甬易卡专用
        /// </summary>
        WShopResultDTO<List<DiscountVoucherDTO>> GetDiscountVoucherInfoDY(GetDiscountVoucherInfoDYRequest request);

        /// <summary>
        /// 甬易卡专用
        /// </summary>
        WShopResultDTO<List<VerifyResultDTO>> UseDiscountVoucherInfoDY(UseDiscountVoucherInfoDYRequest request);

        /// <summary>
        /// 甬易卡专用
        /// </summary>
        WShopResultDTO<String> RefundDiscountVoucherDY(RefundDiscountVoucherDYRequest request);

        /// <summary>
        /// 使用优惠券(核销)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<String> UseDiscountVoucherInfo(UseDiscountVoucherInfoRequest request);

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<String> RefundDiscountVoucher(RefundDiscountVoucherRequest request);

        /// <summary>
        /// The same voucher lookup as GetDiscountVoucherInfo, but keyed by card id, and it can
        /// return several vouchers.
        /// </summary>
        WShopResultDTO<List<DiscountVoucherDTO>> GetDiscountVoucherInfoByCardId(GetDiscountVoucherInfoByCardIdRequest request);

        /// <summary>
        /// Redeems vouchers found by card id. It pairs with GetDiscountVoucherInfoByCardId.
        /// </summary>
        WShopResultDTO<String> UseDiscountVoucherInfoByCardId(UseDiscountVoucherInfoByCardIdRequest request);

        #endregion

        #region 赠送会员卡

        /// <summary>
        /// 抽奖赠送会员等级和卡
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<String> UpdateAwardVipNum(UpdateAwardVipNumRequest request);

        #endregion

        #region 外卖项目

        /// <summary>
        /// 外卖项目-服务端更新订单到达状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO UpdateGiftOrderDeliverStatus(UpdateGiftOrderDeliverStatusRequest request);

        /// <summary>
        /// 外卖项目-获取订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<List<GetGiftOrderResponseDTO>> GetGiftOrderResponse(GetGiftOrderResponseRequest request);

        /// <summary>
        /// 批量更新会员赠送卡
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO UpdateAwardVipNum(UpdateAwardVipNumBatchRequest request);
        #endregion

        #region 卡密抵扣

        /// <summary>
        /// 微订单抵扣
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<KmkInfo> GetPwdVoucherDetailByCardPwd(GetPwdVoucherDetailByCardPwdRequest request);

        #endregion

        #region 送货员
        /// <summary>
        /// 获取配送员
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<List<DeliveryStaffDTO>> GetDeliveryStaff(GetDeliveryStaffRequest request);

        /// <summary>
        /// 获取快递公司编码
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<List<ExpressCompany>> GetExpressCompany(GetExpressCompanyRequest request);

        /// <summary>
        /// 新版达达
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<DeliverFeeResult> UpdateDadaOrder(UpdateDadaOrderRequest request);

        /// <summary>
        /// 查询订单预估价格
        /// </summary>
        WShopResultDTO<DeliverFeeResult> DadaQueryPrice(DadaQueryPriceRequest request);

        /// <summary>
        /// 更新订单物流配送状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<ExpressInfoDTO> UpdateOrderDeliver(UpdateOrderDeliverRequest request);
        #endregion

        #region 线上退款

        /// <summary>
        /// 线上退款
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<List<PayRetDataDTO>> RefoundMoney(RefundMoneyRequest request);

        #endregion

        #region 推送维修订单/工单状态
        /// <summary>
        /// 推送维修订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<PushCandaoOrderResponse> PushCandaoOrder(PushCandaoOrderRequest request);

        /// <summary>
        /// 推送工单状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<PushCandaoOrderResponse> PushCandaoOrderStatus(PushCandaoOrderStatusRequest request);
        #endregion

        #region 推送维修订单为工单
        /// <summary>
        /// 推送维修订单为工单
        /// </summary>
        /// <returns></returns>
        PushRepairOrderResponseDTO PushRepairOrder(PushRepairOrderRequest request);
        #endregion
        /// <summary>
        /// Fetches the shop's QR code data for the request's shop.
        /// </summary>
        WShopResultDTO<GetShopQrcodeResult> GetShopQrcode(GetShopQrcodeRequest request);
        /// <summary>
        /// 同步门店信息接口
        /// </summary>
        /// <returns></returns>
        WShopResultDTO SynchroBranchSimple(SynchroBranchSimpleRequest request);
    }

    /// <summary>
    /// 发货状态
    /// </summary>
    public enum OrderDeliverStatus
    {
        /// <summary>
        /// Zero is the default for an unset status, so an uninitialised field reads as None rather
        /// than as a delivery type.
        /// </summary>
        None = 0,
        /// <summary>
        /// 提货
        /// </summary>
        IsDeliver = 1,
        /// <summary>
        /// 快递
        /// </summary>
        IsExpress = 2,
        /// <summary>
        /// 配送
        /// </summary>
        NonDeliver = 3
    }
}
