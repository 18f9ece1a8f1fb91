/*
 * Serializable base of the message items; each subclass constructor sets m_objIPMClassType, so a
 * bare instance keeps EMAIL, the value zero.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    public enum IPMClassType
    {
        EMAIL,
        CONTACT,
        DISTLST,
        APPOINTMENT,
        TASK,
        NOTE,
        JOURNAL
    }

    [Serializable]
    public class GenericMessageItem
    {
        public IPMClassType m_objIPMClassType;
        public long Size;
        public string Subject;
        public string Body;
        public string RTFBody;
    }
}
