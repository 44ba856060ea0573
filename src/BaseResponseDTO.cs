using System;

namespace PubWShopFunc
{
    [Obsolete("不再使用，请使用WShopResultDTO替代", true)]
    public class BaseResponseDTO
    {
        public BaseResponseDTO()
        {
            this.success = true;
            this.message = string.Empty;
        }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool success { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string message { get; set; }
    }
}
