/*
 * Note item with no extra fields; its constructor sets NOTE.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    [Serializable]
    public class NoteItem : GenericMessageItem
    {
        public NoteItem()
        {
            m_objIPMClassType = IPMClassType.NOTE;
        }
    }
}
