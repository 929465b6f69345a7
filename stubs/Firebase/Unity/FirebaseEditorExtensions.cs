// Stand-in for the editor set-up of the database: it records the url and opens no connection.
namespace Firebase.Unity.Editor
{
    public static class FirebaseEditorExtensions
    {
        public static void SetEditorDatabaseUrl(this FirebaseApp app, string url)
        {
            app.databaseUrl = url;
        }
    }
}
