/*
 * Exercises DetailTaskView: how AssignValues shows a TaskItem's dates, status, priority, reminder,
 * notes and recurrence, that null or another item type leaves the view cleared, that a second task
 * keeps none of the first's values, and that ChangeLanguage sets the label texts. Controls are
 * found by name, and the status and priority expectations come from MessageClass constants.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SysPreviewControls.Classes;
using SysPreviewControls.UserControls.Task;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Tests
{
    public class DetailTaskViewTests
    {
        /// <summary>
        /// The text controls a clear must empty; the reminder time appears in two of them.
        /// </summary>
        private static readonly string[] m_strFields =
        {
            "textBox_Subject", "startDateTxtBox", "status_TxtBox", "dueDateTxtBox", "priorityTxtBox", "percentCompTxtBox",
            "reminderTxtBox", "reminder2TxtBox", "comboBox_ReminderTime", "textBox_Owner", "textBox_Recurrence", "richTextBox_msg"
        };

        private static TaskItem SampleTask()
        {
            return new TaskItem
            {
                Subject = " Review plan ", StartDate = new DateTime(2026, 3, 2), Status = Status.Inprogress,
                DueDate = new DateTime(2026, 3, 6), Priority = 1, PercentComplete = 50, ReminderSet = true,
                ReminderTime = new DateTime(2026, 3, 5, 9, 30, 0), Owner = "Ann", Body = "Bring the figures", IsRecurring = true
            };
        }

        private static void AssertCleared(DetailTaskView p_objView)
        {
            foreach (string l_strField in m_strFields)
            {
                Assert.True(Host.Text(p_objView, l_strField) == "", l_strField + " is not cleared");
            }
            // The reminder check box follows ReminderSet, so it must be off after clearing.
            Assert.False(Host.Find<CheckBox>(p_objView, "checkBox_Reminder").Checked);
        }

        [Fact]
        public void AssignValues_ShowsTheTask()
        {
            DetailTaskView l_objView = new DetailTaskView();
            // The recurrence text comes from this handler, not from the item: TaskItem has only
            // IsRecurring, and the box is expected to show "Every Monday".
            l_objView.EventGetRecurrenceData += () => "Every Monday";
            using (Host.Show(l_objView))
            {
                l_objView.AssignValues(SampleTask());

                Assert.Equal("Review plan", Host.Text(l_objView, "textBox_Subject"));
                Assert.Equal("Mon 3/2/2026", Host.Text(l_objView, "startDateTxtBox"));
                // Status.Inprogress maps to the "In Progress" text and Priority 1 to "High".
                Assert.Equal(MessageClass.Task.TASK_STATUS_IN_PROGRESS, Host.Text(l_objView, "status_TxtBox"));
                Assert.Equal("Fri 3/6/2026", Host.Text(l_objView, "dueDateTxtBox"));
                Assert.Equal(MessageClass.Task.TASK_PRIORITY_HIGH, Host.Text(l_objView, "priorityTxtBox"));
                // PercentComplete 50 shows as the plain number with no percent sign.
                Assert.Equal("50", Host.Text(l_objView, "percentCompTxtBox"));
                Assert.True(Host.Find<CheckBox>(l_objView, "checkBox_Reminder").Checked);
                // The reminder is split: 5 March 2026 9:30 gives the date "Thu 3/5/2026" and the
                // time "9:30 AM" in separate boxes.
                Assert.Equal("Thu 3/5/2026", Host.Text(l_objView, "reminderTxtBox"));
                Assert.Equal("9:30 AM", Host.Text(l_objView, "reminder2TxtBox"));
                Assert.Equal("Ann", Host.Text(l_objView, "textBox_Owner"));
                Assert.Equal("Bring the figures", Host.Text(l_objView, "richTextBox_msg"));
                Assert.Equal("Every Monday", Host.Text(l_objView, "textBox_Recurrence"));

                //a 24-hour culture writes no AM designator
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                l_objView.AssignValues(SampleTask());
                // The time is still "9:30 AM" under en-GB, so the reminder time must not follow
                // the thread's culture.
                Assert.Equal("9:30 AM", Host.Text(l_objView, "reminder2TxtBox"));
            }
        }

        [Fact]
        public void AssignValues_TakesNotesFromRtfBodyAndLeavesNoPriorityBlank()
        {
            DetailTaskView l_objView = new DetailTaskView();
            using (Host.Show(l_objView))
            {
                // Body is left null and only RTFBody is set, so the notes must come from the RTF:
                // the markup is dropped, "Call the bank" remains, and the text is trimmed before
                // the compare.
                l_objView.AssignValues(new TaskItem { Subject = "Call", RTFBody = @"{\rtf1\ansi Call the bank}" });

                Assert.Equal("Call the bank", Host.Text(l_objView, "richTextBox_msg").Trim());
                // Priority keeps its default of -1, which shows as empty; Status keeps its default
                // Notstarted, shown as "Not Started".
                Assert.Equal("", Host.Text(l_objView, "priorityTxtBox"));
                Assert.Equal(MessageClass.Task.TASK_STATUS_NOT_STARTED, Host.Text(l_objView, "status_TxtBox"));
            }
        }

        [Fact]
        public void AssignValues_NullOrAnotherType_LeavesTheFieldsCleared()
        {
            DetailTaskView l_objView = new DetailTaskView();
            using (Host.Show(l_objView))
            {
                l_objView.AssignValues(SampleTask());
                l_objView.AssignValues(null);
                AssertCleared(l_objView);

                l_objView.AssignValues(SampleTask());
                // An AppointmentItem is not a task, so nothing of it, not even its subject, is
                // expected on the task view.
                l_objView.AssignValues(new AppointmentItem { Subject = "Lunch" });
                AssertCleared(l_objView);
            }
        }

        [Fact]
        public void ClearValues_ClearsEveryField()
        {
            DetailTaskView l_objView = new DetailTaskView();
            using (Host.Show(l_objView))
            {
                l_objView.AssignValues(SampleTask());
                l_objView.ClearValues();
                AssertCleared(l_objView);
            }
        }

        [Fact]
        public void SecondTask_ShowsOnlyItsOwnValues()
        {
            DetailTaskView l_objView = new DetailTaskView();
            using (Host.Show(l_objView))
            {
                l_objView.AssignValues(SampleTask());
                // The second task sets only a subject and a reminder, so its start and due dates
                // stay at DateTime's default and its owner is null.
                l_objView.AssignValues(new TaskItem { Subject = "Follow up", ReminderSet = true, ReminderTime = new DateTime(2026, 3, 9, 15, 0, 0) });

                Assert.Equal("Follow up", Host.Text(l_objView, "textBox_Subject"));
                // Those defaults must show as empty and must not keep the first task's values.
                Assert.Equal("", Host.Text(l_objView, "startDateTxtBox"));
                Assert.Equal("", Host.Text(l_objView, "dueDateTxtBox"));
                Assert.Equal("", Host.Text(l_objView, "textBox_Owner"));
                // 15:00 on 9 March 2026 gives "3:00 PM" in both the combo box and reminder2TxtBox,
                // and "Mon 3/9/2026" as the date.
                Assert.Equal("3:00 PM", Host.Text(l_objView, "comboBox_ReminderTime"));
                Assert.Equal("3:00 PM", Host.Text(l_objView, "reminder2TxtBox"));
                Assert.Equal("Mon 3/9/2026", Host.Text(l_objView, "reminderTxtBox"));
            }
        }

        [Fact]
        public void ChangeLanguage_PutsTheResourceTextsOnTheLabels()
        {
            DetailTaskView l_objView = new DetailTaskView();
            using (Host.Show(l_objView))
            {
                string[] l_strLabels = { "lblSubject", "lblStartDate", "lblStatus", "lblDueDate", "lblPriority", "lblPercentComplete", "checkBox_Reminder", "lblOwner", "lblRecurrence", "lblAttachment" };
                foreach (string l_strLabel in l_strLabels)
                {
                    // Blanking first means the check passes only if ChangeLanguage writes each
                    // text.
                    Host.Find<Control>(l_objView, l_strLabel).Text = "";
                }
                l_objView.ChangeLanguage();

                // The reminder check box reads "Reminder" with no colon, and percent complete
                // reads "% Complete :".
                Assert.Equal(new[] { "Subject :", "Start date :", "Status :", "Due date :", "Priority :", "% Complete :", "Reminder", "Owner :", "Recurrence :", "Attachments :" },
                             Array.ConvertAll(l_strLabels, l_strLabel => Host.Text(l_objView, l_strLabel)));
            }
        }
    }
}
