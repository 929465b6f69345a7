// A small working replacement for the realtime database: one in-memory JSON tree, guarded by a
// lock, that starts from database.json (embedded beside it), stores what is set and answers reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Firebase.Database
{
    public class FirebaseDatabase
    {
        private static readonly object gate = new object();
        private static readonly FirebaseDatabase defaultInstance = new FirebaseDatabase();
        private static JsonObject root;

        static FirebaseDatabase()
        {
            Reset();
        }

        public static FirebaseDatabase DefaultInstance
        {
            get { return defaultInstance; }
        }

        public DatabaseReference RootReference
        {
            get { return new DatabaseReference(new string[0]); }
        }

        public DatabaseReference GetReference(string path)
        {
            return RootReference.Child(path);
        }

        // For tests: start over from database.json.
        public static void Reset()
        {
            using (Stream data = typeof(FirebaseDatabase).Assembly.GetManifestResourceStream("Firebase.database.json"))
            {
                Write(new string[0], Normalize(JsonNode.Parse(data)));
            }
        }

        // For tests: the value at a '/'-separated path, as DataSnapshot.GetValue gives it.
        public static object ValueAt(string path)
        {
            return new DataSnapshot(null, Read(DatabaseReference.Split(path))).GetValue(false);
        }

        internal static JsonNode Read(IList<string> path)
        {
            lock (gate)
            {
                JsonNode node = root;
                foreach (string key in path)
                {
                    node = node is JsonObject obj ? obj[key] : null;
                }
                return node == null ? null : node.DeepClone();
            }
        }

        internal static void Write(IList<string> path, JsonNode value)
        {
            lock (gate)
            {
                if (path.Count == 0)
                {
                    root = value as JsonObject ?? new JsonObject();
                }
                else
                {
                    Put(root, path, 0, value);
                }
            }
        }

        // Sets or removes path[i..] under obj, dropping objects left empty, as the server does.
        private static void Put(JsonObject obj, IList<string> path, int i, JsonNode value)
        {
            string key = path[i];
            if (i == path.Count - 1)
            {
                obj.Remove(key);
                if (value != null)
                {
                    obj[key] = value;
                }
                return;
            }
            JsonObject child = obj[key] as JsonObject;
            if (child == null)
            {
                if (value == null)
                {
                    return;
                }
                child = new JsonObject();
                obj[key] = child;
            }
            Put(child, path, i + 1, value);
            if (child.Count == 0)
            {
                obj.Remove(key);
            }
        }

        // A fresh copy in the form the tree keeps: lists become objects keyed "0", "1", ...,
        // nulls and empty objects vanish, and the server time marker becomes the time now.
        internal static JsonNode Normalize(JsonNode node)
        {
            if (node == null || node.GetValueKind() == JsonValueKind.Null)
            {
                return null;
            }
            if (node is JsonValue)
            {
                return node.DeepClone();
            }
            if (node is JsonObject marker && marker.Count == 1 && marker[".sv"]?.ToJsonString() == "\"timestamp\"")
            {
                return JsonValue.Create(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
            }
            IEnumerable<KeyValuePair<string, JsonNode>> members = node is JsonArray list
                ? list.Select((item, i) => new KeyValuePair<string, JsonNode>(i.ToString(), item))
                : (JsonObject)node;
            JsonObject copy = new JsonObject();
            foreach (KeyValuePair<string, JsonNode> member in members)
            {
                JsonNode kept = Normalize(member.Value);
                if (kept != null)
                {
                    copy[member.Key] = kept;
                }
            }
            return copy.Count == 0 ? null : copy;
        }
    }
}
