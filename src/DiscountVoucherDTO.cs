using System;

namespace PubWShopFunc
{
    /// <summary>
    /// 折扣券
    /// </summary>
    public class DiscountVoucherDTO
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branchno { get; set; }
        /// <summary>
        /// 满
        /// </summary>
        public decimal fullmoney { get; set; }
        /// <summary>
        /// 折
        /// </summary>
        public decimal discountmoney { get; set; }
        public decimal pay_amount { get; set; }
        /// <summary>
        /// 支付满减优惠金额
        /// </summary>
        public decimal payment_discount_amount { get; set; }
        /// <summary>
        /// 核销后支付金额
        /// </summary>
        public decimal coupon_pay_amount { get; set; }
        /// <summary>
        /// 原支付金额
        /// </summary>
        public decimal original_amount { get; set; }
        /// <summary>
        /// 券开始时间
        /// </summary>
        public DateTime starttime { get; set; }
        /// <summary>
        /// 券结束时间
        /// </summary>
        public DateTime endtime { get; set; }
        /// <summary>
        /// 券编码
        /// </summary>
        public string voucherid { get; set; }
        /// <summary>
        /// 券名称
        /// </summary>
        public string vouchername { get; set; }
        /// <summary>
        /// 门店业态及商品类型
        /// </summary>
        public string itemtypes { get; set; }
        /// <summary>
        /// 优惠券类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 商品分类
        /// </summary>
        public string itemsingletypes { get; set; }
        /// <summary>
        /// 门店业态
        /// </summary>
        public string branchtypes { get; set; }
        /// <summary>
        /// 注释
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 特惠商品名称
        /// </summary>
        public string itemselected { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string itembrandnos { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string card_id { get; set; }
        /// <summary>
        /// 验证token
        /// </summary>
        public string verify_token { get; set; }
        /// <summary>
        /// 加密code
        /// </summary>
        public string encrypted_code { get; set; }
        /// <summary>
        /// code
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 商铺id
        /// </summary>
        public string shopid { get; set; }
        /// <summary>
        /// 使用状态
        /// </summary>
        public string useflag { get; set; }
        /// <summary>
        /// openid
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 使用时间
        /// </summary>
        public DateTime? usedate { get; set; }
        /// <summary>
        /// 使用订单
        /// </summary>
        public string useorderno { get; set; }
        /// <summary>
        /// 电话号
        /// </summary>
        public string phoneno { get; set; }
        /// <summary>
        /// vip名
        /// </summary>
        public string vipname { get; set; }
        /// <summary>
        /// 初始货物
        /// </summary>
        public string getorderno { get; set; }
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string itemtypenames { get; set; }
        /// <summary>
        /// 被邀请者id
        /// </summary>
        public string invited_openid { get; set; }
        /// <summary>
        /// 生效时间(天)
        /// </summary>
        public int? effectivedays { get; set; }
        /// <summary>
        /// 生效方式
        /// </summary>
        public string effectiveway { get; set; }
        /// <summary>
        /// 已被验证
        /// </summary>
        public bool? isaccept { get; set; }
        /// <summary>
        /// 送优惠券职员
        /// </summary>
        public string sendvoucher_saleclerkno { get; set; }
        /// <summary>
        /// 已过期提醒
        /// </summary>
        public bool? isoutdateremind { get; set; }
        /// <summary>
        /// 是否隐藏
        /// </summary>
        public bool? isdisable { get; set; }
        /// <summary>
        /// 失效时间
        /// </summary>
        public DateTime? disabletime { get; set; }
        /// <summary>
        /// 门店业态名
        /// </summary>
        public string branchtypesname { get; set; }
        /// <summary>
        /// 可积分兑换
        /// </summary>
        public bool? ispointvoucher { get; set; }
        /// <summary>
        /// 允许电子秤优惠
        /// </summary>
        public bool? allow_offline_promotion { get; set; }
        public string fromorderno { get; set; }
        public string memo { get; set; }
    }
}
