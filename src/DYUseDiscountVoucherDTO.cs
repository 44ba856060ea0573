using System.Collections.Generic;

namespace PubWShopFunc
{
    public class DYUseDiscountVoucherDTO
    {
        public bool success { get; set; }
        public string message { get; set; }
        public DYUseDiscountVoucherDataDTO data { get; set; }
    }


    public class DYUseDiscountVoucherDataDTO
    {
        public List<VerifyResultDTO> verify_results { get; set; }
    }

    public class VerifyResultDTO
    {
        public int result { get; set; }
        public string msg { get; set; }
        /// <summary>
        /// 对应券传来的code
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 代金券核销ID
        /// </summary>
        public string verify_id { get; set; }
        /// <summary>
        /// 代金券ID
        /// </summary>
        public string certificate_id { get; set; }
        public string origin_code { get; set; }
        public string account_id { get; set; }
        public string order_id { get; set; }
    }
}
