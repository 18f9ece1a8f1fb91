using System;

namespace TORTEZA.SysMessagingItems
{
    public enum IPMClassType
    {
        emaiL,
        contacT,
        diSTLST,
        appointmenT,
        taSK,
        notE,
        journaL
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
