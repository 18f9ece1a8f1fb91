/*
 * Appointment data on top of the shared message fields; the constructor tags every instance with
 * IPMClassType.APPOINTMENT.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    [Serializable]
    public class AppointmentItem : GenericMessageItem
    {
        public string Location;
        public DateTime Start;
        public DateTime End;
        public bool AllDayEvent;
        public string RecurrenceString;
        public string ICSPath;

        public AppointmentItem()
        {
            m_objIPMClassType = IPMClassType.APPOINTMENT;
        }
    }
}
