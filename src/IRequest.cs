using System;

namespace PubWShopFunc
{
    /// <summary>
    /// The request shape consumed by WShopMain.CommonRequest. A blank ContentType is sent as
    /// application/x-www-form-urlencoded, and Method defaults to POST in the private overloads.
    /// </summary>
    public interface IRequest
    {
        int? timeout { get; set; }

        System.Collections.Generic.Dictionary<string, object> header { get; set; }

        String BuildUrl();

        String BuildBody();

        String Method { get; set; }

        String ContentType { get; set; }
    }
}
