// Stand-in for Firebase.Auth (sign-in service): FirebaseUser, IUserInfo and UserProfile.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace Firebase.Auth
{
    public interface IUserInfo
    {
        string DisplayName { get; }

        string Email { get; }

        string PhoneNumber { get; }

        Uri PhotoUrl { get; }

        string ProviderId { get; }

        string UserId { get; }
    }

    public sealed class UserProfile
    {
        public string DisplayName { get; set; }

        public Uri PhotoUrl { get; set; }
    }

    internal sealed class ProviderInfo : IUserInfo
    {
        public string DisplayName { get; set; }

        public string Email { get; set; }

        public string PhoneNumber { get; set; }

        public Uri PhotoUrl { get; set; }

        public string ProviderId { get; set; }

        public string UserId { get; set; }
    }

    public sealed class FirebaseUser : IUserInfo
    {
        private static readonly TimeSpan tokenLifetime = TimeSpan.FromHours(1);

        private readonly FirebaseAuth auth;
        private readonly List<ProviderInfo> providers = new List<ProviderInfo>();
        private string token;
        private DateTime tokenExpiry;

        internal FirebaseUser(FirebaseAuth auth, string uid, bool anonymous)
        {
            this.auth = auth;
            UserId = uid;
            IsAnonymous = anonymous;
            DisplayName = "";
            Email = "";
            PhoneNumber = "";
        }

        public string UserId { get; private set; }

        public string DisplayName { get; private set; }

        public string Email { get; private set; }

        public string PhoneNumber { get; private set; }

        public Uri PhotoUrl { get; private set; }

        public string ProviderId
        {
            get { return "firebase"; }
        }

        public bool IsAnonymous { get; private set; }

        public bool IsEmailVerified
        {
            // Always false here, while Firebase reports the account's actual verification state.
            get { return false; }
        }

        // One entry per linked sign-in provider (none for an anonymous account).
        public IEnumerable<IUserInfo> ProviderData
        {
            get
            {
                lock (providers)
                {
                    return providers.ToArray();
                }
            }
        }

        // An ID token (unsigned JWT naming the user); kept until it expires or a refresh is forced.
        public Task<string> TokenAsync(bool forceRefresh)
        {
            if (auth.CurrentUser != this)
            {
                return Task.FromException<string>(FirebaseAuth.Error(AuthError.NoSignedInUser, "This user is not signed in."));
            }
            lock (providers)
            {
                var now = DateTime.UtcNow;
                if (token == null || forceRefresh || now >= tokenExpiry)
                {
                    tokenExpiry = now + tokenLifetime;
                    token = MakeToken(now);
                }
                return Task.FromResult(token);
            }
        }

        public Task<AuthResult> LinkWithCredentialAsync(Credential credential)
        {
            var error = auth.Link(this, credential);
            if (error != null)
            {
                return Task.FromException<AuthResult>(error);
            }
            return Task.FromResult(new AuthResult
            {
                User = this,
                Credential = credential,
                AdditionalUserInfo = new AdditionalUserInfo { ProviderId = credential.Provider }
            });
        }

        public Task<AuthResult> UnlinkAsync(string provider)
        {
            lock (providers)
            {
                // Only the provider entry is removed. The accounts map still sends that credential
                // to this user, and PhoneNumber and IsAnonymous are left as they were. In Firebase
                // the unlinked credential no longer signs in to this account.
                if (providers.RemoveAll(p => p.ProviderId == provider) == 0)
                {
                    return Task.FromException<AuthResult>(FirebaseAuth.Error(AuthError.NoSuchProvider, "User was not linked to an account with the given provider."));
                }
            }
            return Task.FromResult(new AuthResult { User = this });
        }

        public Task UpdateUserProfileAsync(UserProfile profile)
        {
            if (profile != null)
            {
                if (profile.DisplayName != null)
                {
                    DisplayName = profile.DisplayName;
                }
                if (profile.PhotoUrl != null)
                {
                    PhotoUrl = profile.PhotoUrl;
                }
            }
            return Task.CompletedTask;
        }

        public Task ReloadAsync()
        {
            // Does nothing here, while Firebase refetches the user's profile from the server.
            return Task.CompletedTask;
        }

        public Task DeleteAsync()
        {
            auth.Remove(this);
            return Task.CompletedTask;
        }

        internal bool HasProvider(string providerId)
        {
            lock (providers)
            {
                return providers.Exists(p => p.ProviderId == providerId);
            }
        }

        internal void AddProvider(Credential credential)
        {
            var info = new ProviderInfo
            {
                ProviderId = credential.Provider,
                UserId = credential.Subject,
                DisplayName = "",
                Email = "",
                PhoneNumber = ""
            };
            var phone = credential as PhoneAuthCredential;
            if (phone != null)
            {
                info.PhoneNumber = phone.PhoneNumber;
                PhoneNumber = phone.PhoneNumber;
            }
            lock (providers)
            {
                providers.Add(info);
            }
            IsAnonymous = false;
        }

        private string MakeToken(DateTime now)
        {
            long issued = new DateTimeOffset(now).ToUnixTimeSeconds();
            string provider;
            lock (providers)
            {
                provider = providers.Count == 0 ? "anonymous" : providers[providers.Count - 1].ProviderId;
            }
            var payload = "{\"iss\":\"firebase-stand-in\",\"sub\":\"" + UserId + "\",\"user_id\":\"" + UserId
                + "\",\"iat\":" + issued + ",\"exp\":" + (issued + (long)tokenLifetime.TotalSeconds)
                + ",\"phone_number\":\"" + PhoneNumber + "\",\"firebase\":{\"sign_in_provider\":\"" + provider + "\"}}";
            // A backend that verifies Firebase ID tokens against Google's signing keys rejects
            // these tokens.
            return Base64Url("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Base64Url(payload) + ".";
        }

        private static string Base64Url(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }
    }
}
