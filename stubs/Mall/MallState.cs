// Stand-in for the online mall: its in-memory state, seeded from seed.json. Every entity is kept
// as a JSON object under the property names the library reads, so replies are its own records.
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Mall
{
    public class MallState
    {
        /// <summary>
        /// Replies are UTF-8, so nothing that JSON need not escape is escaped.
        /// </summary>
        public static readonly JsonSerializerOptions Wire = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        private readonly JsonObject root;
        private long sequence = 1000;

        public MallState(string path)
        {
            root = JsonNode.Parse(File.ReadAllText(path)).AsObject();
        }

        /// <summary>
        /// One lock guards the whole state; every request runs under it.
        /// </summary>
        public object Gate { get; } = new object();

        public string EncryptKeyT => Str(root, "encryptKeyT");

        public JsonArray List(string name)
        {
            if (root[name] is not JsonArray list)
            {
                list = new JsonArray();
                root[name] = list;
            }
            return list;
        }

        public IEnumerable<JsonObject> Where(string name, Func<JsonObject, bool> match)
        {
            return List(name).Select(n => n.AsObject()).Where(match).ToList();
        }

        public JsonObject Find(string name, Func<JsonObject, bool> match)
        {
            return Where(name, match).FirstOrDefault();
        }

        public JsonObject Shop(string shopid)
        {
            return Find("shops", s => Str(s, "shopid") == shopid);
        }

        public long NextId()
        {
            return ++sequence;
        }

        public string Dump()
        {
            return root.ToJsonString(Wire);
        }

        public static string Str(JsonObject o, string name)
        {
            JsonNode n = o?[name];
            return n == null ? null : n.GetValueKind() == JsonValueKind.String ? n.GetValue<string>() : n.ToJsonString();
        }

        public static decimal Num(JsonObject o, string name)
        {
            decimal.TryParse(Str(o, name), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal v);
            return v;
        }

        public static JsonNode Copy(JsonNode node)
        {
            return node?.DeepClone();
        }

        public static string Json(object value)
        {
            return value is JsonNode node ? node.ToJsonString(Wire) : JsonSerializer.Serialize(value, Wire);
        }
    }
}
