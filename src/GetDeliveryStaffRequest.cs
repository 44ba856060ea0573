/*
 * Passes the shop id and "GetDeliveryStaff" to the base request and adds no fields.
 */
namespace PubWShopFunc
{
    /// <summary>
    /// 获取配送员
    /// </summary>
    public class GetDeliveryStaffRequest : WShopRequest
    {
        public GetDeliveryStaffRequest(string shopid) : base(shopid, "GetDeliveryStaff")
        {
        }
    }
}
