// Stand-in for Firebase Cloud Messaging (a push service that is never reached): subscribing does nothing, no token or message ever arrives.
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
    }

    public sealed class TokenReceivedEventArgs : EventArgs
    {
        public string Token { get; private set; }
    }

    public sealed class MessageReceivedEventArgs : EventArgs
    {
        public FirebaseMessage Message { get; private set; }
    }

    public sealed class FirebaseMessage
    {
        public string From { get; private set; }

        public FirebaseNotification Notification { get; private set; }
    }

    public sealed class FirebaseNotification
    {
        public string Body { get; private set; }
    }
}
