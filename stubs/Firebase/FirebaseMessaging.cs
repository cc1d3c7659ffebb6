// Stand-in for Firebase Cloud Messaging (a push service that is never reached): subscribing does nothing, no token arrives, and a message arrives only when Push plays the service.
using System;

namespace Firebase.Messaging
{
    public static class FirebaseMessaging
    {
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived;

        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

        public static void Subscribe(string topic)
        {
        }

        /// <summary>
        /// Delivers a notification with body to the app, as the push service does.
        /// </summary>
        public static void Push(string from, string body)
        {
            FirebaseMessage message = new FirebaseMessage { From = from, Notification = new FirebaseNotification { Body = body } };
            MessageReceived?.Invoke(null, new MessageReceivedEventArgs { Message = message });
        }
    }

    public sealed class TokenReceivedEventArgs : EventArgs
    {
        public string Token { get; private set; }
    }

    public sealed class MessageReceivedEventArgs : EventArgs
    {
        public FirebaseMessage Message { get; internal set; }
    }

    public sealed class FirebaseMessage
    {
        public string From { get; internal set; }

        public FirebaseNotification Notification { get; internal set; }
    }

    public sealed class FirebaseNotification
    {
        public string Body { get; internal set; }
    }
}
