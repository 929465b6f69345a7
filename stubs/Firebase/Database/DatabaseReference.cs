// Part of the database replacement: a place in the tree. Changes are made at once; the returned
// tasks finish on the thread pool, so continuations run off the main thread.
using System;
using System.Collections;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Firebase.Database
{
    public class DatabaseReference
    {
        private readonly string[] path;

        internal DatabaseReference(string[] path)
        {
            this.path = path;
        }

        public string Key
        {
            get { return path.Length == 0 ? null : path[path.Length - 1]; }
        }

        /// <summary>
        /// Keys are not checked, unlike Firebase, which throws for '.', '#', '$', '[' or ']' in a
        /// path.
        /// </summary>
        public DatabaseReference Child(string pathString)
        {
            return new DatabaseReference(path.Concat(Split(pathString)).ToArray());
        }

        public Task<DataSnapshot> GetValueAsync()
        {
            DataSnapshot snapshot = new DataSnapshot(Key, FirebaseDatabase.Read(path));
            return Task.Run(() => snapshot);
        }

        public Task SetValueAsync(object value)
        {
            JsonNode node;
            try
            {
                node = ToNode(value);
            }
            catch (Exception e)
            {
                return Task.FromException(e);
            }
            return Store(node);
        }

        public Task SetRawJsonValueAsync(string json)
        {
            JsonNode node;
            try
            {
                node = json == null ? null : JsonNode.Parse(json);
            }
            catch (JsonException e)
            {
                return Task.FromException(e);
            }
            return Store(node);
        }

        public override string ToString()
        {
            string url = FirebaseApp.DefaultInstance.databaseUrl ?? "";
            return url.TrimEnd('/') + "/" + string.Join("/", path);
        }

        internal static string[] Split(string pathString)
        {
            return (pathString ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Writes to memory at once with no server, unlike Firebase, whose task finishes only when
        /// the server has the write.
        /// </summary>
        private Task Store(JsonNode node)
        {
            FirebaseDatabase.Write(path, FirebaseDatabase.Normalize(node));
            return Task.Run(() => { });
        }

        // What the server takes: text, numbers, true or false, and dictionaries and lists of them.
        private static JsonNode ToNode(object value)
        {
            if (value != null && !(value.GetType().IsPrimitive || value is string || value is decimal || value is IEnumerable))
            {
                throw new ArgumentException("The database cannot store a " + value.GetType().Name);
            }
            return JsonSerializer.SerializeToNode(value);
        }
    }
}
