// Stand-in for the MiniJSON library that UpdatePopup uses: objects come back as
// Dictionary<string, object>, arrays as List<object>; System.Text.Json does the parsing.
// Alledor is the namespace of the game's plug-ins that UpdatePopup imports; nothing of it is called.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Alledor
{
    // A namespace is seen from another assembly only through a type in it.
    internal static class Plugins
    {
    }
}

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                return Value(document.RootElement);
            }
        }

        static object Value(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    return e.EnumerateObject().ToDictionary(p => p.Name, p => Value(p.Value));
                case JsonValueKind.Array:
                    return e.EnumerateArray().Select(Value).ToList();
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    return e.TryGetInt64(out long l) ? l : e.GetDouble();
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return e.GetBoolean();
                default:
                    return null;
            }
        }
    }
}
