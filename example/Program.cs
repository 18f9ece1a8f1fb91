/*
 * Builds one sample task and one sample appointment in memory, hands both to a RedemptionWriter
 * that writes to the .pst path given on the command line, then shows the same two items in a task
 * preview and a calendar preview on one form. The writer's success and failure events print each
 * item's result to the console. Its static logger gets an empty path, so errors go to standard
 * error.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Logger;
using PSTWriter;
using SysPreviewControls.UserControls.Task;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;

namespace Example
{
    //Shows a sample task and appointment in the two previews and exports both to the .pst path given as the argument
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] p_strArgs)
        {
            // Without a path argument only the usage line is printed; no writer, file or form is
            // created.
            if (p_strArgs.Length == 0)
            {
                Console.WriteLine("Usage: Example.exe <path of the .pst to write>");
                return;
            }
            // Dates are relative to today: due four days later, reminder at 15:00 three days
            // later; Priority 1 is high on TaskItem's scale.
            TaskItem l_objTask = new TaskItem
            {
                Subject = "Prepare the migration plan", StartDate = DateTime.Today, DueDate = DateTime.Today.AddDays(4),
                Status = Status.Inprogress, Priority = 1, PercentComplete = 25, ReminderSet = true,
                ReminderTime = DateTime.Today.AddDays(3).AddHours(15), Owner = "Ann Lee", Body = "List the mailboxes to move first."
            };
            // Tomorrow from 9:30 to 14:00, as AddHours(9.5) adds nine and a half hours to
            // midnight.
            AppointmentItem l_objAppointment = new AppointmentItem
            {
                Subject = "Migration review", Location = "Room 4", Start = DateTime.Today.AddDays(1).AddHours(9.5),
                End = DateTime.Today.AddDays(1).AddHours(14), RecurrenceString = "Every Monday", Body = "Check the exported stores."
            };

            RedemptionWriter.m_objLogFile = new ExceptionLogger("");
            // A relative argument is resolved against the current directory; the size limit is 20
            // GiB, 21,474,836,480 bytes.
            RedemptionWriter l_objWriter = new RedemptionWriter(SysWriterCommon.Mode.NEW, Path.GetFullPath(p_strArgs[0]), CommonMessageLiterals.PSTMaxFileSizeLimit);
            l_objWriter.OnExportSuccess += l_objInfo => Console.WriteLine("Exported " + l_objInfo.Type + " to " + l_objInfo.FolderPath);
            l_objWriter.OnExportFailure += l_objInfo => Console.WriteLine("Failed " + l_objInfo.Type + ": " + l_objInfo.ErrorMsg);
            Folder l_objFolder = new Folder(new FolderID { m_objMailboxId = new MailboxID { m_strReaderID = "example" } }, "Mailbox", "", "Example") { m_folderPath = @"Mailbox\Example" };
            l_objWriter.AddFolderItems(l_objFolder, new GenericMessageItem[] { l_objTask, l_objAppointment });

            DetailTaskView l_objTaskView = new DetailTaskView { Dock = DockStyle.Top };
            DetailCalendarView l_objCalendarView = new DetailCalendarView { Dock = DockStyle.Fill };
            Form l_objForm = new Form { Text = "Task and calendar previews", ClientSize = new System.Drawing.Size(700, 950) };
            // The Fill view is added first, so the later-added Top view is docked first and the
            // calendar view fills only what remains below it.
            l_objForm.Controls.Add(l_objCalendarView);
            l_objForm.Controls.Add(l_objTaskView);
            l_objForm.Shown += delegate
            {
                l_objTaskView.AssignValues(l_objTask);
                l_objCalendarView.AssignValues(l_objAppointment);
            };
            Application.Run(l_objForm);
        }
    }
}
