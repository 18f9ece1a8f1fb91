/*
 * Declares two internal enums: calendar views (Monthly, Weekly, Daily) and left/right move
 * directions.
 */
namespace SysFramework.Widgets.SysMessagingPreviewList.Calendar
{
    internal enum CalendarView { Monthly, Weekly, Daily }
    internal enum CalMoveDirection { Left, Right }
}
