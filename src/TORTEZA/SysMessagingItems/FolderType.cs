/*
 * Enumeration declaring no named values; only zero is its default.
 */
namespace TORTEZA.SysMessagingItems
{
    public enum FolderType
    {
    }
}
