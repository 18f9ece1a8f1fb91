/*
 * Journal item with no extra fields; its constructor sets IPMClassType.JOURNAL.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    [Serializable]
    public class JournalItem : GenericMessageItem
    {
        public JournalItem()
        {
            m_objIPMClassType = IPMClassType.JOURNAL;
        }
    }
}
