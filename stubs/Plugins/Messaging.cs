// Stand-in for the Messaging plugin (Plugin.Messaging): the phone's mail and text message composers,
// which here print what they are handed.
using System;

namespace Plugin.Messaging
{
    public static class CrossMessaging
    {
        public static MessagingImplementation Current { get; } = new MessagingImplementation();
    }

    public class MessagingImplementation
    {
        public EmailMessenger EmailMessenger { get; } = new EmailMessenger();
        public SmsMessenger SmsMessenger { get; } = new SmsMessenger();
    }

    public class EmailMessenger
    {
        public bool CanSendEmail => true;

        /// <summary>
        /// The message is printed, while the plugin opens the phone's mail composer, and
        /// CanSendEmail is always true here.
        /// </summary>
        public void SendEmail(EmailMessage email)
        {
            Console.WriteLine("(mail composed) To: " + email.To + " | Subject: " + email.Subject + "\n" + email.Body);
        }
    }

    public class SmsMessenger
    {
        public bool CanSendSms => true;

        public void SendSms(string recipient, string message)
        {
            Console.WriteLine("(text message composed) To: " + recipient + "\n" + message);
        }
    }

    public class EmailMessage
    {
        public string To { get; internal set; }
        public string Subject { get; internal set; }
        public string Body { get; internal set; }
    }

    public class EmailMessageBuilder
    {
        readonly EmailMessage message = new EmailMessage();

        public EmailMessageBuilder To(string to) { message.To = to; return this; }
        public EmailMessageBuilder Subject(string subject) { message.Subject = subject; return this; }
        public EmailMessageBuilder Body(string body) { message.Body = body; return this; }
        public EmailMessage Build() => message;
    }
}
