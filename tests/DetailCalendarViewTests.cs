/*
 * Exercises DetailCalendarView inside a shown host: filling it from an AppointmentItem, clearing
 * it on null, on another item type or on ClearValues, setting its label texts from the resources,
 * and sizing its separators on load. Controls are reached by name, so renaming a control in the
 * view breaks these tests.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SysPreviewControls.UserControls.Task;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Tests
{
    public class DetailCalendarViewTests
    {
        /// <summary>
        /// Every text control that AssignValues fills; the clear checks expect each of them to read
        /// as empty.
        /// </summary>
        private static readonly string[] m_strFields =
        {
            "textBox_Subject", "comboBox_Location", "txtBox_Location", "txtBox_StartTime", "comboBox_StartTime",
            "txtBox_EndDate", "comboBox_EndTime", "textBox_Recurrence", "richTextBox_msg"
        };

        private static AppointmentItem SampleAppointment()
        {
            // The padded subject checks trimming; 9:05 and 14:07 check the minutes and the 12-hour
            // hour.
            return new AppointmentItem
            {
                Subject = " Budget review ", Location = "Room 4", Start = new DateTime(2026, 3, 2, 9, 5, 0),
                End = new DateTime(2026, 3, 3, 14, 7, 0), AllDayEvent = true, RecurrenceString = "Every week", Body = "Agenda attached"
            };
        }

        /// <summary>
        /// Besides the text fields, the all-day check box must be unchecked, since the sample sets
        /// AllDayEvent to true.
        /// </summary>
        private static void AssertCleared(DetailCalendarView p_objView)
        {
            foreach (string l_strField in m_strFields)
            {
                Assert.True(Host.Text(p_objView, l_strField) == "", l_strField + " is not cleared");
            }
            Assert.False(Host.Find<CheckBox>(p_objView, "checkBox_AllDayEvent").Checked);
        }

        [Fact]
        public void AssignValues_ShowsTheAppointment()
        {
            DetailCalendarView l_objView = new DetailCalendarView();
            using (Host.Show(l_objView))
            {
                l_objView.AssignValues(SampleAppointment());

                // The leading and trailing spaces of " Budget review " are expected to be gone.
                Assert.Equal("Budget review", Host.Text(l_objView, "textBox_Subject"));
                // The location is expected in both the combo box and the text box.
                Assert.Equal("Room 4", Host.Text(l_objView, "comboBox_Location"));
                Assert.Equal("Room 4", Host.Text(l_objView, "txtBox_Location"));
                // Dates read as short weekday then month/day/year: 2 March 2026 gives "Mon
                // 3/2/2026", and 14:07 gives "2:07 PM" with no leading zero.
                Assert.Equal("Mon 3/2/2026", Host.Text(l_objView, "txtBox_StartTime"));
                Assert.Equal("9:05 AM", Host.Text(l_objView, "comboBox_StartTime"));
                Assert.Equal("Tue 3/3/2026", Host.Text(l_objView, "txtBox_EndDate"));
                Assert.Equal("2:07 PM", Host.Text(l_objView, "comboBox_EndTime"));
                Assert.True(Host.Find<CheckBox>(l_objView, "checkBox_AllDayEvent").Checked);
                Assert.Equal("Every week", Host.Text(l_objView, "textBox_Recurrence"));
                Assert.Equal("Agenda attached", Host.Text(l_objView, "richTextBox_msg"));

                //a 24-hour culture writes no AM designator
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                l_objView.AssignValues(SampleAppointment());
                // The expectation stays "9:05 AM", so the time text must not follow the thread's
                // current culture.
                Assert.Equal("9:05 AM", Host.Text(l_objView, "comboBox_StartTime"));
            }
        }

        [Fact]
        public void AssignValues_NullOrAnotherType_LeavesTheFieldsCleared()
        {
            DetailCalendarView l_objView = new DetailCalendarView();
            using (Host.Show(l_objView))
            {
                l_objView.AssignValues(SampleAppointment());
                // Assigning null after a filled appointment must wipe its values rather than leave
                // the last ones shown.
                l_objView.AssignValues(null);
                AssertCleared(l_objView);

                l_objView.AssignValues(SampleAppointment());
                // A TaskItem is not an appointment, so the calendar view is expected to show
                // nothing of it, not even its subject.
                l_objView.AssignValues(new TaskItem { Subject = "Call" });
                AssertCleared(l_objView);
            }
        }

        [Fact]
        public void ClearValues_ClearsEveryField()
        {
            DetailCalendarView l_objView = new DetailCalendarView();
            using (Host.Show(l_objView))
            {
                l_objView.AssignValues(SampleAppointment());
                l_objView.ClearValues();
                AssertCleared(l_objView);
            }
        }

        [Fact]
        public void ChangeLanguage_PutsTheResourceTextsOnTheLabels()
        {
            DetailCalendarView l_objView = new DetailCalendarView();
            using (Host.Show(l_objView))
            {
                string[] l_strLabels = { "lblSubject", "lblLocation", "lblStartTime", "lblEndTime", "lblRecurrence", "lblAttachment", "checkBox_AllDayEvent" };
                foreach (string l_strLabel in l_strLabels)
                {
                    // Blanking the labels first makes the check prove that ChangeLanguage itself
                    // writes the texts.
                    Host.Find<Control>(l_objView, l_strLabel).Text = "";
                }
                l_objView.ChangeLanguage();

                // The check box text has no colon, unlike the labels.
                Assert.Equal(new[] { "Subject :", "Location :", "Start Time :", "End Time :", "Recurrence :", "Attachments :", "All day event" },
                             Array.ConvertAll(l_strLabels, l_strLabel => Host.Text(l_objView, l_strLabel)));
            }
        }

        [Fact]
        public void Load_SizesTheSeparatorsToTheView()
        {
            DetailCalendarView l_objView = new DetailCalendarView();
            using (Host.Show(l_objView))
            {
                // Each separator label is expected to be 12 pixels narrower than pnlSeperator2,
                // for example 388 for a 400-pixel panel.
                int l_iWidth = Host.Find<Panel>(l_objView, "pnlSeperator2").Width - 12;
                Assert.Equal(l_iWidth, Host.Find<Label>(l_objView, "lblSeperator1").Width);
                Assert.Equal(l_iWidth, Host.Find<Label>(l_objView, "lblSeperator2").Width);
            }
        }
    }
}
