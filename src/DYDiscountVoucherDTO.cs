using System.Collections.Generic;

namespace PubWShopFunc
{
    public class DYDiscountVoucherDTO
    {
        public bool success { get; set; }
        public string message { get; set; }
        public DYDiscountVoucherDataDTO data { get; set; }
    }

    public class DYDiscountVoucherDataDTO
    {
        public string verify_token { get; set; }
        public List<string> certificates { get; set; }
        public List<DiscountVoucherDTO> details { get; set; }
    }
}
