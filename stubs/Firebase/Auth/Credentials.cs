// Stand-in for Firebase.Auth (sign-in service): credentials, the Google/Facebook/OAuth providers and phone verification (the code is printed to stdout).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace Firebase.Auth
{
    public class Credential
    {
        internal Credential(string provider, string subject)
        {
            Provider = provider;
            Subject = subject;
        }

        public string Provider { get; private set; }

        // What identifies the account at the provider (a token or a phone number).
        internal string Subject { get; private set; }

        internal string IdentityKey
        {
            get { return Provider + ":" + Subject; }
        }

        public bool IsValid()
        {
            return !string.IsNullOrEmpty(Provider) && !string.IsNullOrEmpty(Subject);
        }

        internal virtual FirebaseException Verify()
        {
            return IsValid() ? null : FirebaseAuth.Error(AuthError.InvalidCredential, "The supplied auth credential is malformed or has expired.");
        }

        internal virtual void Consume()
        {
        }
    }

    public static class GoogleAuthProvider
    {
        public const string ProviderId = "google.com";

        public static Credential GetCredential(string idToken, string accessToken)
        {
            // The identity is the token string itself, so each new token for the same Google
            // account signs in to a different account here. Firebase instead identifies the
            // account from the verified token. The Facebook and OAuth providers below work the
            // same way.
            return new Credential(ProviderId, string.IsNullOrEmpty(idToken) ? accessToken : idToken);
        }
    }

    public static class FacebookAuthProvider
    {
        public const string ProviderId = "facebook.com";

        public static Credential GetCredential(string accessToken)
        {
            return new Credential(ProviderId, accessToken);
        }
    }

    public static class OAuthProvider
    {
        // Sign in with Apple uses providerId "apple.com".
        public static Credential GetCredential(string providerId, string idToken, string rawNonce, string accessToken)
        {
            // rawNonce is ignored here, while Firebase checks it against the nonce in an Apple ID
            // token.
            return new Credential(providerId, string.IsNullOrEmpty(idToken) ? accessToken : idToken);
        }

        public static Credential GetCredential(string providerId, string idToken, string accessToken)
        {
            return GetCredential(providerId, idToken, null, accessToken);
        }
    }

    public sealed class PhoneAuthCredential : Credential
    {
        private readonly string verificationId;
        private readonly string code;

        internal PhoneAuthCredential(string verificationId, string code, string phoneNumber)
            : base(PhoneAuthProvider.ProviderId, phoneNumber)
        {
            this.verificationId = verificationId;
            this.code = code;
        }

        internal string PhoneNumber
        {
            get { return Subject; }
        }

        internal override FirebaseException Verify()
        {
            string expected;
            if (!PhoneAuthProvider.TryGetCode(verificationId, out expected))
            {
                return FirebaseAuth.Error(AuthError.InvalidVerificationId, "The verification ID is invalid or has expired.");
            }
            if (code != expected)
            {
                return FirebaseAuth.Error(AuthError.InvalidVerificationCode, "The SMS verification code is invalid.");
            }
            return null;
        }

        internal override void Consume()
        {
            PhoneAuthProvider.Forget(verificationId);
        }
    }

    public sealed class ForceResendingToken
    {
    }

    public sealed class PhoneAuthOptions
    {
        public string PhoneNumber { get; set; }

        public uint TimeoutInMilliseconds { get; set; }

        public ForceResendingToken ForceResendingToken { get; set; }
    }

    public sealed class PhoneAuthProvider
    {
        public const string ProviderId = "phone";

        private static readonly Dictionary<string, Pending> pending = new Dictionary<string, Pending>();

        private readonly FirebaseAuth auth;

        private sealed class Pending
        {
            public string PhoneNumber;
            public string Code;
        }

        private PhoneAuthProvider(FirebaseAuth auth)
        {
            this.auth = auth;
        }

        public static PhoneAuthProvider GetInstance(FirebaseAuth auth)
        {
            return new PhoneAuthProvider(auth);
        }

        // "Sends" a six-digit code: prints it, then reports codeSent on the main thread with the verification id.
        public void VerifyPhoneNumber(PhoneAuthOptions options, Action<PhoneAuthCredential> verificationCompleted,
            Action<string> verificationFailed, Action<string, ForceResendingToken> codeSent,
            Action<string> codeAutoRetrievalTimeOut)
        {
            var phone = Normalize(options == null ? null : options.PhoneNumber);
            if (phone == null)
            {
                var shown = options == null ? "" : options.PhoneNumber;
                Console.WriteLine("[Firebase.Auth] verification failed: invalid phone number \"" + shown + "\"");
                if (verificationFailed != null)
                {
                    EngineHost.Post(() => verificationFailed("The format of the phone number provided is incorrect."));
                }
                return;
            }
            // The timeout and the resend token are ignored, and verificationCompleted and
            // codeAutoRetrievalTimeOut are never called. Firebase can call them on auto-retrieval
            // or after the timeout.
            var verificationId = Guid.NewGuid().ToString("N");
            var code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
            lock (pending)
            {
                // Entries stay until a sign-in or link consumes them, so codes never expire here,
                // unlike Firebase SMS codes.
                pending[verificationId] = new Pending { PhoneNumber = phone, Code = code };
            }
            Console.WriteLine("[Firebase.Auth] SMS verification code " + code + " sent to " + phone);
            if (codeSent != null)
            {
                EngineHost.Post(() => codeSent(verificationId, new ForceResendingToken()));
            }
        }

        public void VerifyPhoneNumber(string phoneNumber, uint autoVerifyTimeOutMs, ForceResendingToken forceResendingToken,
            Action<PhoneAuthCredential> verificationCompleted, Action<string> verificationFailed,
            Action<string, ForceResendingToken> codeSent, Action<string> codeAutoRetrievalTimeOut)
        {
            var options = new PhoneAuthOptions
            {
                PhoneNumber = phoneNumber,
                TimeoutInMilliseconds = autoVerifyTimeOutMs,
                ForceResendingToken = forceResendingToken
            };
            VerifyPhoneNumber(options, verificationCompleted, verificationFailed, codeSent, codeAutoRetrievalTimeOut);
        }

        public PhoneAuthCredential GetCredential(string verificationId, string verificationCode)
        {
            string phone = null;
            if (verificationId != null)
            {
                lock (pending)
                {
                    Pending entry;
                    if (pending.TryGetValue(verificationId, out entry))
                    {
                        phone = entry.PhoneNumber;
                    }
                }
            }
            return new PhoneAuthCredential(verificationId, verificationCode == null ? null : verificationCode.Trim(), phone);
        }

        internal static bool TryGetCode(string verificationId, out string code)
        {
            code = null;
            if (verificationId == null)
            {
                return false;
            }
            lock (pending)
            {
                Pending entry;
                if (!pending.TryGetValue(verificationId, out entry))
                {
                    return false;
                }
                code = entry.Code;
                return true;
            }
        }

        internal static void Forget(string verificationId)
        {
            lock (pending)
            {
                pending.Remove(verificationId);
            }
        }

        // E.164 form: "+91 12345-67890" becomes "+911234567890"; null if it is not a phone number.
        private static string Normalize(string phoneNumber)
        {
            if (string.IsNullOrWhiteSpace(phoneNumber))
            {
                return null;
            }
            var text = new StringBuilder();
            foreach (var c in phoneNumber.Trim())
            {
                if (char.IsDigit(c) || (c == '+' && text.Length == 0))
                {
                    text.Append(c);
                }
                else if (c != ' ' && c != '-' && c != '(' && c != ')')
                {
                    return null;
                }
            }
            var digits = text.Length - (text.Length > 0 && text[0] == '+' ? 1 : 0);
            if (text.Length == 0 || text[0] != '+' || digits < 7 || digits > 15)
            {
                return null;
            }
            return text.ToString();
        }
    }
}
