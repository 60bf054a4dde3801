// Stand-in for the Facebook SDK login (sign-in service): logs in a fixed local test account and hands back its access token.
using System;
using System.Threading.Tasks;

namespace Facebook
{
    public static class FacebookLogin
    {
        public const string TestAccount = "facebook-tester@localhost";

        // The access token that Firebase's FacebookAuthProvider takes for a credential.
        public static Task<string> LogInAsync()
        {
            Console.WriteLine("[Facebook] logged in " + TestAccount);
            return Task.FromResult("facebook-access-token." + TestAccount);
        }
    }
}
