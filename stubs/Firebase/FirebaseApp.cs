// Stand-in for the app object the online services hang from; it connects to nothing.
namespace Firebase
{
    public class FirebaseApp
    {
        private static readonly FirebaseApp defaultInstance = new FirebaseApp();

        internal string databaseUrl;

        public static FirebaseApp DefaultInstance
        {
            get { return defaultInstance; }
        }
    }
}
