/*
 * Task data on top of the shared message fields; the constructor sets IPMClassType.TASK.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// A task with no status set gets the default, Notstarted, which the tests expect to be shown
    /// as Not Started.
    /// </summary>
    public enum Status
    {
        Notstarted,
        Inprogress,
        Completed,
        Waitingonothers,
        Deferred
    }

    [Serializable]
    public class TaskItem : GenericMessageItem
    {
        public DateTime StartDate;
        public Status Status;
        public DateTime DueDate;
        //-1 none, 1 high, 2 normal, 3 low
        public int Priority = -1;
        public int PercentComplete;
        public bool ReminderSet;
        public DateTime ReminderTime;
        public string Owner;
        public bool IsRecurring;

        public TaskItem()
        {
            m_objIPMClassType = IPMClassType.TASK;
        }
    }
}
