using System.Data;

namespace PubWShopFunc
{
    public class EventDelegate
    {
        public delegate DataTable EventGetMasterItemNoForComb4Handler(string branchNo, string strWhere);

        public delegate DataTable EventGetWOrderNewByWhereHandler(string branchNo, string strWhere);
    }
}
