// Stand-in for the sign-in service: every request succeeds at once with a made-up user.
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Auth
{
    public class FirebaseUser
    {
        internal FirebaseUser(string email)
        {
            UserId = Guid.NewGuid().ToString("N");
            Email = email;
        }

        public string UserId { get; private set; }
        public string Email { get; private set; }
    }

    public class FirebaseAuth
    {
        private static readonly FirebaseAuth defaultInstance = new FirebaseAuth();

        public static FirebaseAuth DefaultInstance
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Never fails, unlike Firebase, which faults it for a weak password or taken email.
        /// </summary>
        public Task<FirebaseUser> CreateUserWithEmailAndPasswordAsync(string email, string password)
        {
            return SignedIn("created and signed in", new FirebaseUser(email));
        }

        public Task<FirebaseUser> SignInAnonymouslyAsync()
        {
            return SignedIn("signed in anonymously", new FirebaseUser(""));
        }

        /// <summary>
        /// Firebase rejects an invalid token; here any is accepted.
        /// </summary>
        public Task<FirebaseUser> SignInWithCustomTokenAsync(string token)
        {
            return SignedIn("signed in with a token", new FirebaseUser(""));
        }

        public void SignOut()
        {
            Debug.Log("Sign-in stand-in: signed out");
        }

        private static Task<FirebaseUser> SignedIn(string what, FirebaseUser user)
        {
            Debug.Log("Sign-in stand-in: " + what + " as user " + user.UserId);
            return Task.FromResult(user);
        }
    }
}
