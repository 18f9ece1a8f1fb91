/*
 * Constant strings: the full type names of TaskItem and AppointmentItem, and the display texts for
 * task status and priority.
 */
namespace SysPreviewControls.Classes
{
    public class MessageClass
    {
        //Full type names of the items the previews show
        public const string TaskItemNameSpace = "TORTEZA.SysMessagingItems.TaskItem";
        public const string CalendarItemNameSpace = "TORTEZA.SysMessagingItems.AppointmentItem";

        public class Task
        {
            /// <summary>
            /// The five status texts follow the Status enum's order; the tests expect Inprogress to
            /// be shown as TASK_STATUS_IN_PROGRESS.
            /// </summary>
            public const string TASK_STATUS_NOT_STARTED = "Not Started";
            public const string TASK_STATUS_IN_PROGRESS = "In Progress";
            public const string TASK_STATUS_COMPLETED = "Completed";
            public const string TASK_STATUS_WAITING = "Waiting on someone else";
            public const string TASK_STATUS_DEFERRED = "Deferred";

            /// <summary>
            /// The tests expect Priority 1 to be shown as TASK_PRIORITY_HIGH.
            /// </summary>
            public const string TASK_PRIORITY_HIGH = "High";
            public const string TASK_PRIORITY_NORMAL = "Normal";
            public const string TASK_PRIORITY_LOW = "Low";
        }
    }
}
