// A small stand-in for the outside JSON library that CJSON.JSONObjectExt builds on; no registry serves
// it. Written from JSONObjectExt's calls; parsing is handed on to System.Text.Json.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;

public class JSONObject
{
    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    static readonly JsonSerializerOptions sPlain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public Type type = Type.NULL;
    public string str;
    public double n;
    public bool b;
    public List<JSONObject> list = new List<JSONObject>();
    public List<string> keys = new List<string>();

    public JSONObject() { }

    public JSONObject(string text) : this(JsonDocument.Parse(text).RootElement) { }

    JSONObject(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.String: type = Type.STRING; str = element.GetString(); break;
            case JsonValueKind.Number: type = Type.NUMBER; n = element.GetDouble(); break;
            case JsonValueKind.True:
            case JsonValueKind.False: type = Type.BOOL; b = element.GetBoolean(); break;
            case JsonValueKind.Array:
                type = Type.ARRAY;
                foreach (JsonElement item in element.EnumerateArray()) Add(new JSONObject(item));
                break;
            case JsonValueKind.Object:
                type = Type.OBJECT;
                foreach (JsonProperty field in element.EnumerateObject()) AddField(field.Name, new JSONObject(field.Value));
                break;
        }
    }

    public void Add(JSONObject item) => list.Add(item);

    public void AddField(string name, JSONObject item)
    {
        keys.Add(name);
        list.Add(item);
    }

    public string print()
    {
        switch (type)
        {
            case Type.STRING: return JsonSerializer.Serialize(str, sPlain);
            case Type.NUMBER: return n.ToString("R", CultureInfo.InvariantCulture);
            case Type.BOOL: return b ? "true" : "false";
            case Type.ARRAY: return "[" + string.Join(",", list.Select(Print)) + "]";
            case Type.OBJECT: return "{" + string.Join(",", keys.Select((key, i) => JsonSerializer.Serialize(key, sPlain) + ":" + Print(list[i]))) + "}";
            default: return "null";
        }
    }

    static string Print(JSONObject item) => item == null ? "null" : item.print();
}
