// Stand-in for the Google Sign-In plug-in (sign-in service): signs in a fixed local test account and hands back its ID token.
using System;
using System.Threading.Tasks;

namespace Google
{
    public static class GoogleSignIn
    {
        public const string TestAccount = "google-tester@localhost";

        // The ID token that Firebase's GoogleAuthProvider takes for a credential.
        public static Task<string> SignInAsync()
        {
            Console.WriteLine("[GoogleSignIn] signed in " + TestAccount);
            return Task.FromResult("google-id-token." + TestAccount);
        }
    }
}
