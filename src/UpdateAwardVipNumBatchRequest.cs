using System.Collections.Generic;

namespace PubWShopFunc
{
    //中奖机会实时下发参数类
    public class UpdateAwardVipNumBatchRequest: WShopRequest
    {
        /// <summary>
        /// 中奖信息
        /// </summary>
        public List<AwardInfo> awards { get; set; }
    }

    //中奖机会实时下发参数明细类
    public class AwardInfo
    {
        /// <summary>
        /// 不能重复的编号，用于标识是否已发送
        /// </summary>
        public string orderNo { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        public string shopId { get; set; }

        /// <summary>
        /// 抽奖活动id
        /// </summary>
        public string lotteryActivityId { get; set; }

        /// <summary>
        /// 中奖机会
        /// </summary>
        public int addTimes { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string cardId { get; set; }

        /// <summary>
        /// 会员openid
        /// </summary>
        public string openid { get; set; }
    }
}
