using System;
using System.Runtime.CompilerServices;

namespace TORTEZA.SysMessagingItems
{
    [Serializable()]
    public class DistListEntry
    {
        public String Name;
        public String flags;
        public String Type;
        public String EmailID;
        public String EntryID;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DistListEntry()
        {
        }
    }
}
