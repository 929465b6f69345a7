// Part of the database replacement: the marker that stands for the server's time when set.
using System.Collections.Generic;

namespace Firebase.Database
{
    public static class ServerValue
    {
        public static readonly object Timestamp = new Dictionary<string, object> { { ".sv", "timestamp" } };
    }
}
