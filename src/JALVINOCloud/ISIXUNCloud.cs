namespace PubWShopFunc.JALVINOCloud
{
    /// <summary>
    /// 对外提供的API
    /// </summary>
    public interface ISIXUNCloud
    {
        /// <summary>
        /// 微信实时转账
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<TransferQueryRequest> Transfer(TransferRequest request);

        /// <summary>
        /// 微信实时转账查询接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<TransferQueryResponse> TransferQuery(TransferQueryRequest request);

        /// <summary>
        /// 商户帐户查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        WShopResultDTO<MCHQueryResponse> MerchantsQuery(MCHQueryRequest request);
    }
}
