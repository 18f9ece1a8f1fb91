/*
 * Declares a public enum whose values, Business and List, default to 0 and 1.
 */
using System.Collections.Generic;

namespace SysFramework.Widgets.SysMessagingPreviewList.Contacts
{
    public enum CurrentContactControl
    {
        Business,
        List
    }
}
