// Part of the database replacement: a copy of the tree at one place, taken when it was read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Firebase.Database
{
    public class DataSnapshot
    {
        private static readonly JsonSerializerOptions plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private static readonly Comparer<string> keyOrder = Comparer<string>.Create(CompareKeys);
        private readonly JsonNode node;

        internal DataSnapshot(string key, JsonNode node)
        {
            Key = key;
            this.node = node;
        }

        public string Key { get; private set; }

        // The members of an object, whole-number keys first by value, then the rest by text.
        public IEnumerable<DataSnapshot> Children
        {
            get
            {
                IEnumerable<KeyValuePair<string, JsonNode>> members = node as JsonObject ?? new JsonObject();
                return members.OrderBy(m => m.Key, keyOrder).Select(m => new DataSnapshot(m.Key, m.Value)).ToList();
            }
        }

        public DataSnapshot Child(string path)
        {
            string[] keys = DatabaseReference.Split(path);
            JsonNode found = node;
            foreach (string key in keys)
            {
                found = found is JsonObject obj ? obj[key] : null;
            }
            return new DataSnapshot(keys.Length == 0 ? Key : keys[keys.Length - 1], found);
        }

        public string GetRawJsonValue()
        {
            return node == null ? null : node.ToJsonString(plain);
        }

        /// <summary>
        /// useExportFormat is ignored, so priority data is never returned, unlike Firebase, where
        /// true adds it.
        /// </summary>
        public object GetValue(bool useExportFormat)
        {
            return ToValue(node);
        }

        private static object ToValue(JsonNode value)
        {
            if (value == null)
            {
                return null;
            }
            if (value is JsonObject obj)
            {
                return obj.OrderBy(m => m.Key, keyOrder).ToDictionary(m => m.Key, m => ToValue(m.Value));
            }
            switch (value.GetValueKind())
            {
                case JsonValueKind.String:
                    return value.GetValue<string>();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
            }
            string text = value.ToJsonString();
            long whole;
            if (long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out whole))
            {
                return whole;
            }
            double number = double.Parse(text, CultureInfo.InvariantCulture);
            return number == Math.Floor(number) && Math.Abs(number) < 9e18 ? (object)(long)number : number;
        }

        private static int CompareKeys(string a, string b)
        {
            int x, y;
            bool aWhole = int.TryParse(a, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out x);
            bool bWhole = int.TryParse(b, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out y);
            if (aWhole != bWhole)
            {
                return aWhole ? -1 : 1;
            }
            return aWhole ? x.CompareTo(y) : string.CompareOrdinal(a, b);
        }
    }
}
