// Stand-in for the online mall, which can't be had here: one small web app on 127.0.0.1:80 and
// 127.0.0.1:443 that answers the library's calls by path and operation, whatever the host, from
// the state in MallState. stubs/mall.sh builds and (re)starts it.
using System.Net;
using Microsoft.AspNetCore.WebUtilities;
using Mall;

var builder = WebApplication.CreateSlimBuilder(args);
builder.Logging.ClearProviders();
string cert = builder.Configuration["cert"];
builder.WebHost.ConfigureKestrel(k =>
{
    k.Listen(IPAddress.Loopback, 80);
    k.Listen(IPAddress.Loopback, 443, o => o.UseHttps(cert));
});
var state = new MallState(builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
var app = builder.Build();
app.Run(async ctx =>
{
    var call = await MallCall.Read(ctx.Request);
    string reply;
    lock (state.Gate)
    {
        reply = Route(state, call);
    }
    if (reply == null)
    {
        ctx.Response.StatusCode = 404;
        return;
    }
    ctx.Response.ContentType = "application/json; charset=utf-8";
    await ctx.Response.WriteAsync(reply);
});
app.Run();

static string Route(MallState state, MallCall call)
{
    string path = call.Path.ToLowerInvariant();
    if (path.EndsWith("/operation/c") || path.EndsWith("/operation/t") || path.EndsWith("/operation/k"))
    {
        return Api25.Handle(state, call);
    }
    if (path.EndsWith("/api/common/updatemenuhitcount"))
    {
        return Api25.MenuHit(state, call);
    }
    if (path.StartsWith("/o2o/"))
    {
        return ApiV3.O2O(state, call, path);
    }
    if (path.EndsWith("/payreward/addlotterytime") || path.EndsWith("/payreward/addtimes"))
    {
        return ApiV3.Lottery(state, call, path.EndsWith("/addtimes"));
    }
    if (path.EndsWith("/offline/order/refundordernet"))
    {
        return ApiV3.Refund(state, call);
    }
    if (path == "/_stub/state")
    {
        return state.Dump();
    }
    return null;
}

namespace Mall
{
    /// <summary>
    /// One request: its query and form fields (the body's fields win), raw body and headers.
    /// </summary>
    public class MallCall
    {
        public string Path { get; private set; }
        public string Host { get; private set; }
        public string Body { get; private set; }
        public string Authorization { get; private set; }
        public Dictionary<string, string> Fields { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string this[string name] => Fields.TryGetValue(name, out string v) ? v : null;

        public static async Task<MallCall> Read(HttpRequest request)
        {
            var call = new MallCall
            {
                Path = request.Path.Value ?? "/",
                Host = request.Host.Host,
                Authorization = request.Headers.Authorization.ToString(),
                Body = await new StreamReader(request.Body).ReadToEndAsync()
            };
            foreach (var kv in request.Query)
            {
                call.Fields[kv.Key] = kv.Value.ToString();
            }
            if ((request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded"))
            {
                foreach (var kv in QueryHelpers.ParseQuery(call.Body))
                {
                    call.Fields[kv.Key] = kv.Value.ToString();
                }
            }
            return call;
        }
    }
}
