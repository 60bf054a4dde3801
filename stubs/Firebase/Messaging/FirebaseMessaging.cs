// Stand-in for Firebase.Messaging (push service): a fixed registration token, no messages arrive.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Messaging
{
    public sealed class TokenReceivedEventArgs : EventArgs
    {
        public TokenReceivedEventArgs(string token)
        {
            Token = token;
        }

        public string Token { get; private set; }
    }

    public sealed class FirebaseNotification
    {
        public string Title { get; set; }

        public string Body { get; set; }
    }

    public sealed class FirebaseMessage
    {
        public string From { get; set; }

        public string MessageId { get; set; }

        public IDictionary<string, string> Data { get; set; } = new Dictionary<string, string>();

        public FirebaseNotification Notification { get; set; }
    }

    public sealed class MessageReceivedEventArgs : EventArgs
    {
        public MessageReceivedEventArgs(FirebaseMessage message)
        {
            Message = message;
        }

        public FirebaseMessage Message { get; private set; }
    }

    public static class FirebaseMessaging
    {
        private static readonly string token = "stand-in-fcm-" + Guid.NewGuid().ToString("N");

        public static bool TokenRegistrationOnInitEnabled { get; set; } = true;

        // Each new handler receives the registration token on the main thread.
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived
        {
            add
            {
                EngineHost.Post(() => value(null, new TokenReceivedEventArgs(token)));
            }
            remove
            {
            }
        }

        public static event EventHandler<MessageReceivedEventArgs> MessageReceived
        {
            // Handlers are discarded and no message ever arrives, unlike Firebase, which raises
            // this event for each incoming message.
            add
            {
            }
            remove
            {
            }
        }

        public static Task<string> GetTokenAsync()
        {
            return Task.FromResult(token);
        }

        /// <summary>
        /// Only logs the topic; unlike Firebase, nothing is registered with the messaging service,
        /// and UnsubscribeAsync does the same.
        /// </summary>
        public static Task SubscribeAsync(string topic)
        {
            Console.WriteLine("[Firebase.Messaging] Subscribe " + topic);
            return Task.CompletedTask;
        }

        public static Task UnsubscribeAsync(string topic)
        {
            Console.WriteLine("[Firebase.Messaging] Unsubscribe " + topic);
            return Task.CompletedTask;
        }
    }
}
