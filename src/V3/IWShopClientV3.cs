using System;
using System.Collections.Generic;
using System.Net.Http;
using PubWShopFunc.Common;
using Newtonsoft.Json;
using PubWShopFunc.V3.Dto;
using PubWShopFunc.Const;

namespace PubWShopFunc.V3
{
    /// <summary>
    /// 与微商城3.0交互的接口
    /// </summary>
    public interface IWShopClientV3
    {
        /// <summary>
        /// 获取accessToken
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<String> GetAccessToken(GetAccessTokenRequest request);

        /// <summary>
        /// 获取客户持有优惠券列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<List<OnlineCertInfoDto>> GetCouponList(GetCouponListRequest request);

        /// <summary>
        /// 使用/核销优惠券
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<List<UseCouponResultDto>> UseCoupon(UseCouponRequest request);

        /// <summary>
        /// 退券
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<List<RefundCouponDto>> RefundCoupon(RefundCouponRequest request);

        /// <summary>
        /// 导入会员plus
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO ManageVipPlus(ManageVipPlusRequest request);
    }
}
