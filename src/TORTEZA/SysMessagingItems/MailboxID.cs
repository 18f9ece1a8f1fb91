/*
 * Mailbox identifier holding only a reader ID string.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    [Serializable]
    public class MailboxID
    {
        public string m_strReaderID;
    }
}
