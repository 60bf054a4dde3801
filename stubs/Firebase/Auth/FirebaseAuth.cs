// Stand-in for Firebase.Auth (sign-in service): FirebaseAuth with an in-memory account store, AuthResult and AuthError.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Auth
{
    public enum AuthError
    {
        None = 0,
        Failure = 1,
        InvalidCredential = 2,
        InvalidVerificationCode = 3,
        InvalidVerificationId = 4,
        InvalidPhoneNumber = 5,
        ProviderAlreadyLinked = 6,
        CredentialAlreadyInUse = 7,
        NoSignedInUser = 8,
        NoSuchProvider = 9
    }

    public sealed class AdditionalUserInfo
    {
        public string ProviderId { get; internal set; }

        public string UserName { get; internal set; }

        public bool IsNewUser { get; internal set; }
    }

    public sealed class AuthResult
    {
        public FirebaseUser User { get; internal set; }

        public AdditionalUserInfo AdditionalUserInfo { get; internal set; }

        public Credential Credential { get; internal set; }
    }

    public sealed class FirebaseAuth
    {
        /// <summary>
        /// Accounts and the signed-in user live only in memory, so nothing persists across runs.
        /// Firebase restores the signed-in user on the next launch.
        /// </summary>
        private static readonly FirebaseAuth defaultInstance = new FirebaseAuth(FirebaseApp.DefaultInstance);

        private readonly object gate = new object();
        // Accounts by provider identity, e.g. "phone:+911234567890" or "google.com:<id token>".
        private readonly Dictionary<string, FirebaseUser> accounts = new Dictionary<string, FirebaseUser>();
        private EventHandler stateChanged;
        private EventHandler idTokenChanged;
        private FirebaseUser currentUser;

        private FirebaseAuth(FirebaseApp app)
        {
            App = app;
        }

        public static FirebaseAuth DefaultInstance
        {
            get { return defaultInstance; }
        }

        public static FirebaseAuth GetAuth(FirebaseApp app)
        {
            // The app argument is ignored and every app gets the default instance, unlike
            // Firebase, which keeps one instance per app.
            return defaultInstance;
        }

        public FirebaseApp App { get; private set; }

        public FirebaseUser CurrentUser
        {
            get
            {
                lock (gate)
                {
                    return currentUser;
                }
            }
        }

        // Raised on the main thread after sign-in and sign-out, and once for each new handler.
        public event EventHandler StateChanged
        {
            add
            {
                lock (gate)
                {
                    stateChanged += value;
                }
                EngineHost.Post(() =>
                {
                    if (IsSubscribed(stateChanged, value))
                    {
                        value(this, EventArgs.Empty);
                    }
                });
            }
            remove
            {
                lock (gate)
                {
                    stateChanged -= value;
                }
            }
        }

        // Raised on the main thread when the signed-in user, and so its token, changes.
        public event EventHandler IdTokenChanged
        {
            add
            {
                lock (gate)
                {
                    idTokenChanged += value;
                }
                EngineHost.Post(() =>
                {
                    if (IsSubscribed(idTokenChanged, value))
                    {
                        value(this, EventArgs.Empty);
                    }
                });
            }
            remove
            {
                lock (gate)
                {
                    idTokenChanged -= value;
                }
            }
        }

        // A signed-in anonymous user is kept; otherwise a new anonymous account is made.
        public Task<AuthResult> SignInAnonymouslyAsync()
        {
            var user = CurrentUser;
            bool isNew = user == null || !user.IsAnonymous;
            if (isNew)
            {
                user = new FirebaseUser(this, NewUid(), true);
            }
            SetCurrentUser(user);
            return Task.FromResult(new AuthResult
            {
                User = user,
                AdditionalUserInfo = new AdditionalUserInfo { ProviderId = "", IsNewUser = isNew }
            });
        }

        public Task<FirebaseUser> SignInWithCredentialAsync(Credential credential)
        {
            // All checks run before returning and the task is already complete, whereas Firebase
            // completes these tasks later, after a network round trip.
            var result = SignIn(credential);
            if (result.Error != null)
            {
                return Task.FromException<FirebaseUser>(result.Error);
            }
            return Task.FromResult(result.Value.User);
        }

        public Task<AuthResult> SignInAndRetrieveDataWithCredentialAsync(Credential credential)
        {
            var result = SignIn(credential);
            if (result.Error != null)
            {
                return Task.FromException<AuthResult>(result.Error);
            }
            return Task.FromResult(result.Value);
        }

        public void SignOut()
        {
            bool changed;
            lock (gate)
            {
                changed = currentUser != null;
                currentUser = null;
            }
            if (changed)
            {
                RaiseChanged();
            }
        }

        internal struct Outcome<T>
        {
            public T Value;
            public FirebaseException Error;
        }

        internal static FirebaseException Error(AuthError code, string message)
        {
            return new FirebaseException((int)code, message);
        }

        private Outcome<AuthResult> SignIn(Credential credential)
        {
            var check = credential == null ? Error(AuthError.InvalidCredential, "The supplied auth credential is malformed.") : credential.Verify();
            if (check != null)
            {
                return new Outcome<AuthResult> { Error = check };
            }
            FirebaseUser user;
            bool isNew = false;
            lock (gate)
            {
                if (!accounts.TryGetValue(credential.IdentityKey, out user))
                {
                    user = new FirebaseUser(this, NewUid(), false);
                    user.AddProvider(credential);
                    accounts[credential.IdentityKey] = user;
                    isNew = true;
                }
            }
            credential.Consume();
            SetCurrentUser(user);
            return new Outcome<AuthResult>
            {
                Value = new AuthResult
                {
                    User = user,
                    Credential = credential,
                    AdditionalUserInfo = new AdditionalUserInfo { ProviderId = credential.Provider, IsNewUser = isNew }
                }
            };
        }

        // Adds the credential's identity to the user, failing if it is already linked or belongs to another account.
        internal FirebaseException Link(FirebaseUser user, Credential credential)
        {
            var check = credential == null ? Error(AuthError.InvalidCredential, "The supplied auth credential is malformed.") : credential.Verify();
            if (check != null)
            {
                return check;
            }
            lock (gate)
            {
                if (user.HasProvider(credential.Provider))
                {
                    return Error(AuthError.ProviderAlreadyLinked, "User has already been linked to the given provider.");
                }
                FirebaseUser owner;
                if (accounts.TryGetValue(credential.IdentityKey, out owner) && owner != user)
                {
                    return Error(AuthError.CredentialAlreadyInUse, "This credential is already associated with a different user account.");
                }
                accounts[credential.IdentityKey] = user;
                user.AddProvider(credential);
            }
            credential.Consume();
            return null;
        }

        internal void Remove(FirebaseUser user)
        {
            var keys = new List<string>();
            lock (gate)
            {
                foreach (var pair in accounts)
                {
                    if (pair.Value == user)
                    {
                        keys.Add(pair.Key);
                    }
                }
                foreach (var key in keys)
                {
                    accounts.Remove(key);
                }
            }
            if (CurrentUser == user)
            {
                SignOut();
            }
        }

        private void SetCurrentUser(FirebaseUser user)
        {
            lock (gate)
            {
                currentUser = user;
            }
            RaiseChanged();
        }

        private void RaiseChanged()
        {
            EngineHost.Post(() =>
            {
                EventHandler state;
                EventHandler token;
                lock (gate)
                {
                    state = stateChanged;
                    token = idTokenChanged;
                }
                state?.Invoke(this, EventArgs.Empty);
                token?.Invoke(this, EventArgs.Empty);
            });
        }

        private bool IsSubscribed(EventHandler list, EventHandler handler)
        {
            lock (gate)
            {
                return list != null && Array.IndexOf(list.GetInvocationList(), handler) >= 0;
            }
        }

        private static string NewUid()
        {
            const string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            var text = new StringBuilder(28);
            for (int i = 0; i < 28; i++)
            {
                text.Append(alphabet[RandomNumberGenerator.GetInt32(alphabet.Length)]);
            }
            return text.ToString();
        }
    }
}
