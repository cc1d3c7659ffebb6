// The stand-in game server, not the real one: the mailbox (inbox and sent mail, read, delete, send).
using System;
using System.Collections.Generic;
using System.Globalization;
using ClientProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// Mail a player sends goes to the house, so it is kept only in the sender's sent mail. The
    /// inbox holds what the server sends the player (Deliver): the bank's confirmations.
    /// </summary>
    public static class MailHandlers
    {
        private static int lastMailId;

        public static void Register()
        {
            Server.Commands[CommandId.CMD_QUERY_MAILBOX] = QueryMailbox;
            Server.Commands[CommandId.CMD_READ_MAIL] = ReadMail;
            Server.Commands[CommandId.CMD_SEND_MAIL] = SendMail;
        }

        private static void QueryMailbox(Session session, string json)
        {
            CS_CMD_QUERY_MAILBOX request = JsonUtility.FromJson<CS_CMD_QUERY_MAILBOX>(json);
            SC_CMD_QUERY_MAILBOX reply = new SC_CMD_QUERY_MAILBOX();
            reply.body = new SC_CMD_QUERY_MAILBOX_body();
            reply.body.isInBox = request.body.isInBox;
            reply.body.mailList = (request.body.isInBox ? session.Account.Inbox : session.Account.Outbox).ToArray();
            session.Send(CommandId.CMD_QUERY_MAILBOX, reply);
        }

        /// <summary>
        /// isRead true marks the mail read; false deletes it.
        /// </summary>
        private static void ReadMail(Session session, string json)
        {
            CS_CMD_READ_MAIL request = JsonUtility.FromJson<CS_CMD_READ_MAIL>(json);
            SC_CMD_READ_MAIL reply = new SC_CMD_READ_MAIL();
            reply.body = new SC_CMD_READ_MAIL_body();
            reply.body.isRead = request.body.isRead;
            reply.body.mailId = request.body.mailId;
            reply.body.result = Read(session.Account.Inbox, request.body) || Read(session.Account.Outbox, request.body);
            reply.body.errmsg = reply.body.result ? string.Empty : "No such mail";
            session.Send(CommandId.CMD_READ_MAIL, reply);
        }

        private static bool Read(List<MailItem> mails, CS_CMD_READ_MAIL_body request)
        {
            for (int i = 0; i < mails.Count; i++)
            {
                if (mails[i].mailid == request.mailId)
                {
                    if (request.isRead)
                    {
                        mails[i].isReaded = true;
                    }
                    else
                    {
                        mails.RemoveAt(i);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Puts an unread mail from the house into the account's inbox.
        /// </summary>
        public static void Deliver(Account account, string title, string information)
        {
            MailItem mail = new MailItem();
            mail.mailid = (++lastMailId).ToString(CultureInfo.InvariantCulture);
            mail.title = title;
            mail.information = information;
            mail.date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            mail.isReaded = false;
            account.Inbox.Add(mail);
        }

        private static void SendMail(Session session, string json)
        {
            CS_CMD_SEND_MAIL request = JsonUtility.FromJson<CS_CMD_SEND_MAIL>(json);
            MailItem mail = new MailItem();
            mail.mailid = (++lastMailId).ToString(CultureInfo.InvariantCulture);
            mail.title = request.body.title;
            mail.information = request.body.message;
            mail.date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            mail.isReaded = true;
            session.Account.Outbox.Add(mail);

            SC_CMD_SEND_MAIL reply = new SC_CMD_SEND_MAIL();
            reply.body = new SC_CMD_SEND_MAIL_body();
            reply.body.result = true;
            reply.body.errmsg = string.Empty;
            session.Send(CommandId.CMD_SEND_MAIL, reply);
        }
    }
}
