// Stand-in for the SMS panel's web services, an outside server: the new panel
// (Quavarel.SmsServiceEx) and the old one (Quavarel.SmsService), with the members that
// SmsInteraction calls. Each panel keeps one account in memory and does the gateway's work: it
// refuses an empty username or password (code 0), a malformed number (5) and a send beyond the
// remaining credit (2), each with no receive ids; otherwise it gives each recipient a new receive
// id, takes the message's parts from the credit and keeps the message. A message sent to the
// sending line itself lands in that line's inbox, unread.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quavarel
{
    internal class SmsPanelAccount
    {
        /// <summary>
        /// The credit of a new account, in message parts.
        /// </summary>
        private const double InitialCredit = 100;

        private readonly List<SmsServiceEx.MessagesBL> m_lstInbox = new List<SmsServiceEx.MessagesBL>();
        private double m_dCredit = InitialCredit;
        private long m_nLastReceiveID;

        private static bool IsSignedIn(string username, string password)
        {
            return !string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password);
        }

        /// <summary>
        /// A part holds 160 characters of plain ASCII text, or 70 once any other character is in
        /// it.
        /// </summary>
        private static int Parts(string text)
        {
            int nPartSize = text.Any(c => c > 127) ? 70 : 160;
            return Math.Max(1, (text.Length + nPartSize - 1) / nPartSize);
        }

        public int SendSms(string username, string password, string[] to, string from, string text, bool isflash, out long[] recId, out byte[] status)
        {
            recId = null;
            status = null;
            if (!IsSignedIn(username, password))
                return 0;
            if (to == null || to.Length == 0 || to.Any(n => n != from && !(n.Length == 11 && n.StartsWith("09") && n.All(char.IsDigit))))
                return 5;
            double dCost = Parts(text ?? "") * to.Length;
            if (dCost > m_dCredit)
                return 2;

            m_dCredit -= dCost;
            recId = new long[to.Length];
            status = new byte[to.Length];
            for (int i = 0; i < to.Length; i++)
            {
                recId[i] = ++m_nLastReceiveID;
                status[i] = 1;
                if (to[i] == from)
                    m_lstInbox.Add(new SmsServiceEx.MessagesBL { Sender = from, Receiver = to[i], Body = text, IsFlash = isflash });
            }
            return 1;
        }

        public double GetCredit(string username, string password)
        {
            return IsSignedIn(username, password) ? m_dCredit : 0;
        }

        public int GetInboxCount(string username, string password, bool isRead)
        {
            return IsSignedIn(username, password) ? m_lstInbox.Count(m => m.IsRead == isRead) : 0;
        }

        /// <summary>
        /// At most count messages of the line's inbox from index on; they are marked read.
        /// </summary>
        public SmsServiceEx.MessagesBL[] GetMessages(string username, string password, string line, int index, int count)
        {
            if (!IsSignedIn(username, password))
                return new SmsServiceEx.MessagesBL[0];
            SmsServiceEx.MessagesBL[] arrMessages = m_lstInbox.Where(m => m.Receiver == line).Skip(index).Take(count).ToArray();
            foreach (SmsServiceEx.MessagesBL message in arrMessages)
                message.IsRead = true;
            return arrMessages;
        }
    }
}

namespace Quavarel.SmsServiceEx
{
    public class MessagesBL
    {
        public string Sender;
        public string Receiver;
        public string Body;
        public bool IsFlash;
        internal bool IsRead;
    }

    public class Send
    {
        private static readonly SmsPanelAccount m_account = new SmsPanelAccount();

        public int SendSms(string username, string password, string[] to, string from, string text, bool isflash, string udh, out long[] recId, out byte[] status)
        {
            return m_account.SendSms(username, password, to, from, text, isflash, out recId, out status);
        }

        public double GetCredit(string username, string password)
        {
            return m_account.GetCredit(username, password);
        }

        public int GetInboxCount(string username, string password, bool isRead)
        {
            return m_account.GetInboxCount(username, password, isRead);
        }

        public MessagesBL[] getMessages(string username, string password, int location, string from, int index, int count)
        {
            return m_account.GetMessages(username, password, from, index, count);
        }
    }
}

namespace Quavarel.SmsService
{
    public class Send
    {
        private static readonly SmsPanelAccount m_account = new SmsPanelAccount();

        public int SendSms(string username, string password, string[] to, string from, string text, bool isflash, string udh, out long[] recId, out byte[] status)
        {
            return m_account.SendSms(username, password, to, from, text, isflash, out recId, out status);
        }
    }
}
