/*
 * Folder identifier holding only the MailboxID it belongs to.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    [Serializable]
    public class FolderID
    {
        public MailboxID m_objMailboxId;
    }
}
