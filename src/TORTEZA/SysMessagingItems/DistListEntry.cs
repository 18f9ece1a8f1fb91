/*
 * Serializable holder of five public string fields, with no behavior of its own.
 */
using System;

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

        /// <summary>
        /// Leaves every field null until a caller assigns it.
        /// </summary>
        public DistListEntry()
        {
        }
    }
}
