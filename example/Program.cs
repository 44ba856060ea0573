using System;

namespace PubWShopFunc.Example
{
    /// <summary>
    /// Plays the POS's part: opens the order delivery dialog for one order and prints the delivery
    /// that it saves. Usage: PubWShopFunc.Example.exe SHOPID ORDERNO
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: PubWShopFunc.Example.exe SHOPID ORDERNO");
                return 2;
            }
            return ShowOrderExpress(args[0], args[1]) ? 0 : 1;
        }

        /// <summary>
        /// FrmWOrderExpress is marked [Obsolete(..., true)], so only an obsolete member may use it.
        /// </summary>
        [Obsolete("Hosts FrmWOrderExpress, which the library marks obsolete.")]
        private static bool ShowOrderExpress(string shopid, string orderno)
        {
            bool saved = false;
            var order = new UpdateOrderDeliverRequest(shopid) { orderno = orderno };
            using (var form = new FrmWOrderExpress("POS", new WShopRequest(shopid, null), order))
            {
                form.EventUpdateOrderDeliver += delegate(UpdateOrderDeliverRequest request)
                {
                    saved = true;
                    Console.WriteLine("orderno={0}", request.orderno);
                    Console.WriteLine("delivery_type={0}", request.delivery_type);
                    Console.WriteLine("express_company={0} {1}", request.express_company, request.other_express_company_name);
                    Console.WriteLine("other_express_no={0}", request.other_express_no);
                    Console.WriteLine("delivery_man={0} {1} {2}", request.delivery_man, request.delivery_man_name, request.delivery_tel);
                    Console.WriteLine("transmissionStatus={0}", request.transmissionStatus);
                };
                form.ShowDialog();
            }
            return saved;
        }
    }
}
