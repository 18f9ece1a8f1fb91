/*
 * Contact item with no fields beyond the base; its constructor sets CONTACT.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    [Serializable]
    public class ContactItem : GenericMessageItem
    {
        public ContactItem()
        {
            m_objIPMClassType = IPMClassType.CONTACT;
        }
    }
}
