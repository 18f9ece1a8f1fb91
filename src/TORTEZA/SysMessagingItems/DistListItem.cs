/*
 * Distribution list whose Members starts as an empty list; its constructor sets
 * IPMClassType.DISTLST.
 */
using System;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    [Serializable]
    public class DistListItem : GenericMessageItem
    {
        public List<DistListEntry> Members = new List<DistListEntry>();

        public DistListItem()
        {
            m_objIPMClassType = IPMClassType.DISTLST;
        }
    }
}
