// Stand-in for LitJson (JsonData, JsonMapper): hands the work on to System.Text.Json.
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace LitJson
{
    public class JsonData
    {
        readonly JsonNode node;

        public JsonData(JsonNode node) { this.node = node; }

        public int Count
        {
            get
            {
                if (node is JsonArray a) return a.Count;
                if (node is JsonObject o) return o.Count;
                // A value that is neither an array nor an object gives 0 here, where LitJson
                // throws.
                return 0;
            }
        }

        public bool IsInt
        {
            // Any number without '.', 'e' or 'E' counts as an int here, even one too big for int,
            // which LitJson reads as a long.
            get { return node is JsonValue v && v.GetValueKind() == JsonValueKind.Number && v.ToJsonString().IndexOfAny(new[] { '.', 'e', 'E' }) < 0; }
        }

        public JsonData this[string key]
        {
            get
            {
                JsonNode child = ((JsonObject)node)[key];
                if (child == null) throw new KeyNotFoundException("The given key '" + key + "' was not present.");
                return new JsonData(child);
            }
        }

        public JsonData this[int index] { get { return new JsonData(((JsonArray)node)[index]); } }

        public ICollection<string> Keys
        {
            get
            {
                var keys = new List<string>();
                if (node is JsonObject o) foreach (var kv in o) keys.Add(kv.Key);
                return keys;
            }
        }

        public string ToJson() { return node == null ? "null" : node.ToJsonString(); }

        public override string ToString()
        {
            if (node is JsonValue v && v.TryGetValue(out string s)) return s;
            return ToJson();
        }

        public static implicit operator JsonData(string data) { return new JsonData(JsonValue.Create(data)); }

        public static explicit operator string(JsonData data) { return data == null || data.node == null ? null : data.ToString(); }

        public static explicit operator int(JsonData data)
        {
            var v = (JsonValue)data.node;
            // A JSON string is parsed as a number here, while LitJson throws unless the value
            // holds an int.
            if (v.TryGetValue(out string s)) return int.Parse(s);
            return (int)v.GetValue<double>();
        }

        public static explicit operator long(JsonData data)
        {
            var v = (JsonValue)data.node;
            if (v.TryGetValue(out string s)) return long.Parse(s);
            return (long)v.GetValue<double>();
        }

        public static explicit operator double(JsonData data)
        {
            var v = (JsonValue)data.node;
            if (v.TryGetValue(out string s)) return double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
            return v.GetValue<double>();
        }

        public static explicit operator bool(JsonData data)
        {
            var v = (JsonValue)data.node;
            if (v.TryGetValue(out string s)) return bool.Parse(s);
            return v.GetValue<bool>();
        }
    }

    public class JsonMapper
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static JsonData ToObject(string json) { return new JsonData(JsonNode.Parse(json)); }

        public static T ToObject<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj == null ? typeof(object) : obj.GetType(), options); }
    }
}
