/*
 * Request that pushes a shop's branch list for the SynchroBranchSimple operation: callers fill
 * Branchs, the URL carries the operation and shop id, and the body is the list as a JSON array.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PubWShopFunc
{
    public class SynchroBranchSimpleRequest : WShopRequest
    {
        /// <param name="shopid">商户ID</param>
        public SynchroBranchSimpleRequest(string shopid)
            : base(shopid, "SynchroBranchSimple")
        {
            // Starting with an empty list makes BuildBody emit [] rather than null when no branch
            // is added.
            Branchs = new List<SynchroBranchSimple>();
        }

        public List<SynchroBranchSimple> Branchs { get; set; }


        public override string BuildUrl()
        {
            // Argument order differs from placeholder order: {2} is operation and {1} is shopid,
            // so the query names the operation first.
            return string.Format("{0}/OperAtion/K?operation={2}&shopid={1}", shopurl, shopid, operation);
        }
        public override string BuildBody()
        {
            return JsonConvert.SerializeObject(Branchs);
        }
    }
    public class SynchroBranchSimple
    {
        public string ShopId { get; set; }
        public string BranchNo { get; set; }
        public string BranchName { get; set; }
        public bool IsOnStore { get; set; }
        public string BranchAddress { get; set; }
        public string DescInfo { get; set; }
        public string Tel { get; set; }
        public string Area { get; set; }
        public string City { get; set; }
        public string Provice { get; set; }
    }
    public class SynchroBranchSimpleResult
    {
        public string code { get; set; }
        public string message { get; set; }
    }
}
