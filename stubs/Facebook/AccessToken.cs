// Stand-in for the sharing plugin: the access token a signed-in player holds.
namespace Facebook.Unity
{
    public class AccessToken
    {
        public AccessToken(string tokenString)
        {
            TokenString = tokenString;
        }

        public string TokenString { get; private set; }
    }
}
