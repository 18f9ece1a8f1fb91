/*
 * Shows a single task item in a read-only detail view. The date pickers, combo boxes and the
 * numeric up-down each sit under a read-only text box that the designer lays over them.
 * AssignValues clears every field, checks that the argument's runtime type name matches
 * MessageClass.TaskItemNameSpace, then writes each task value into the underlying control and
 * copies that control's displayed text into its overlay box. The recurrence description and
 * attachment bytes are not held here; the host supplies them through EventGetRecurrenceData and
 * EventGetSelectedAttachmentData, the latter relayed from AttachmentPresenter. Exceptions are
 * caught and logged through m_objLogFile in each method, and are not rethrown.
 */
using System.Windows.Forms;
using SysPreviewControls.Classes;
using TORTEZA.SysMessagingItems;
using Logger;
using System;
using System.Drawing;

namespace SysPreviewControls.UserControls.Task
{

    public partial class DetailTaskView : SysFramework.Tools.SysMVPCommon.MVPUserControlView
    {
        #region Members
        /// <summary>
        /// Logger shared by every catch block in this control, so it must exist before any method
        /// that can fail runs.
        /// </summary>
        private ExceptionLogger m_objLogFile;
        private ToolTip m_ToolTip;
        /// <summary>
        /// Owns attachment opening; when it needs the bytes of an attachment it raises its own
        /// event, which this control forwards to EventGetSelectedAttachmentData.
        /// </summary>
        private AttachmentPresenter m_objAttachmentPresenter;
        #endregion

        #region Constructor
        //Constructor
        public DetailTaskView()
        {
            // Created before InitializeComponent and the Fill calls below, because their catch
            // blocks log through it.
            m_objLogFile = new ExceptionLogger("");
            InitializeComponent();

            //Set the tooltip and other components
            m_ToolTip = new ToolTip();
            // Combo items are filled once, after InitializeComponent has created the combo boxes.
            // Each Fill method clears existing items first, so a repeated call does not duplicate
            // entries.
            FillStatusComboBox();
            FillPriorityComboBox();
            FillReminderTimeComboBox();
            //Attachment presenter
            m_objAttachmentPresenter = new AttachmentPresenter();
            //Wire the event
            m_objAttachmentPresenter.EventGetSelectedAttachmentData += new AttachmentPresenter.GetAttachmentData(m_objAttachmentPresenter_EventGetSelectedAttachmentData);

            // Matches the panel background colour used throughout the designer layout, so the
            // attachment strip blends into its row.
            toolStrip_Attachments.BackColor = Color.FromArgb(227, 239, 255);
        }
        #endregion

        #region Custom Events
        //Define the events and handlers
        public delegate byte[] GetSelectedAttachmentData(object SelectedAttachmentID);
        //Catch the event and call the corresponding events
        //This is for attachment open
        private byte[] m_objAttachmentPresenter_EventGetSelectedAttachmentData(object SelectedAttachmentID)
        {
            // Stays null when the host has attached no handler or the handler throws. The
            // presenter then receives null and the exception is only logged.
            byte[] objBytes = null;
            try
            {
                if (EventGetSelectedAttachmentData != null)
                    objBytes = EventGetSelectedAttachmentData(SelectedAttachmentID);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("DetailTaskView", "m_objAttachmentPresenter_EventGetSelectedAttachmentData", ex);
            }

            return objBytes;
        }
        /// <summary>
        /// Raised with the attachment ID chosen in AttachmentPresenter; the host returns that
        /// attachment's content as bytes.
        /// </summary>
        public event GetSelectedAttachmentData EventGetSelectedAttachmentData;

        public delegate string GetRecurrence();
        /// <summary>
        /// Queried only by AssignValues, and only when the task is recurring. The handler returns
        /// the text shown in textBox_Recurrence.
        /// </summary>
        public event GetRecurrence EventGetRecurrenceData;

        #endregion

        #region File Load and Controls events
        //Taskview user control_Load
        private void TaskViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {

                // Both separator labels take their width from pnlSeperator2. Both separator panels
                // span all six columns, so their widths match. The labels start at x = 6, so
                // subtracting 12 leaves a 6-pixel margin on each side; for example, a 690-wide
                // panel gives a 678-wide line.
                lblSeperator1.Width = pnlSeperator2.Width - 12;
                lblSeperator2.Width = pnlSeperator2.Width - 12;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("DetailTaskView", "TaskViewUserControl_Load", ex);
            }
        }
        //Composer Resize event
        private void TaskViewUserControl_Resize(object sender, EventArgs e)
        {
            try
            {

                lblSeperator1.Width = pnlSeperator2.Width - 12;
                lblSeperator2.Width = pnlSeperator2.Width - 12;

                // Each overlay text box shares its control's location and is kept narrower than
                // it, leaving a strip at the right end of the control uncovered. For example, a
                // 235-wide date picker gives a 207-wide text box. The offsets differ per control
                // type: 28 for pickers, 20 or 21 for combo boxes, 18 for the numeric box.
                startDateTxtBox.Width = (dateTimePicker_StartDate.Width) - 28;
                status_TxtBox.Width = (comboBox_Status.Width) - 20;
                dueDateTxtBox.Width = (dateTimePicker_DueDate.Width) - 28;
                priorityTxtBox.Width = (comboBox_Priority.Width) - 20;
                percentCompTxtBox.Width = (numericUpDown_PercentComplete.Width) - 18;
                reminderTxtBox.Width = (dateTimePicker_ReminderDate.Width) - 28;
                reminder2TxtBox.Width = (comboBox_ReminderTime.Width) - 21;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("DetailTaskView", "TaskViewUserControl_Resize", ex);
            }
        }
        #endregion
        #region Display Methods and other methods
        //Fill and Enable controls
        public void AssignValues(object p_objTask)
        {
            TaskItem objTask = null;
            try
            {
                // Clearing first matters because several branches below skip setting their overlay
                // text, such as an unset start date. Without it, values from the previously shown
                // task would remain.
                ClearValues();

                // A null task leaves the view blank after the clear above.
                if (p_objTask == null)
                {
                    m_objLogFile.LogError("DetailTaskView", "AssignValues", "Task object is null.");
                    return;
                }
                // Compares the full runtime type name without regard to case. An object of any
                // other type, including a derived type, takes the else branch, is logged and
                // leaves the view blank.
                if (p_objTask.GetType().ToString().ToLower() == MessageClass.TaskItemNameSpace.ToLower())
                {
                    objTask = (TaskItem)p_objTask;

                    #region Subject
                    if (!string.IsNullOrEmpty(objTask.Subject))
                    {
                        textBox_Subject.Text = objTask.Subject.Trim();
                    }
                    else
                    {
                        textBox_Subject.Text = string.Empty;
                    }
                    #endregion

                    #region Start Date

                    // DateTime.MinValue means no start date. The single-space custom format below
                    // makes the picker display nothing, and its overlay keeps the empty text set
                    // by ClearValues.
                    if (objTask.StartDate != DateTime.MinValue)
                    {
                        // The format is set again here because a previous task may have switched
                        // it to the blank single-space format.
                        dateTimePicker_StartDate.CustomFormat = "ddd M'/'d'/'yyyy";
                        dateTimePicker_StartDate.Value = objTask.StartDate;
                        // The overlay shows the picker's own formatted text, so it follows the
                        // weekday month/day/year format set just above.
                        startDateTxtBox.Text = dateTimePicker_StartDate.Text;
                    }
                    else
                    {
                        dateTimePicker_StartDate.CustomFormat = " ";
                    }
                    #endregion
                    #region Status
                    // GetTaskStatus returns null for a status it does not recognise, and the
                    // overlay then copies whatever text the combo box holds.
                    comboBox_Status.Text = GetTaskStatus(objTask.Status);
                    status_TxtBox.Text = (comboBox_Status.Text);
                    #endregion

                    #region Due Date
                    if (objTask.DueDate != DateTime.MinValue)
                    {
                        dateTimePicker_DueDate.CustomFormat = "ddd M'/'d'/'yyyy";
                        dateTimePicker_DueDate.Value = objTask.DueDate;
                        dueDateTxtBox.Text = dateTimePicker_DueDate.Text;
                    }
                    else
                    {
                        dateTimePicker_DueDate.CustomFormat = " ";
                    }
                    #endregion

                    #region Priority
                    // -1 marks an unset priority. Values other than 1, 2 or 3 also produce null
                    // from GetPriority.
                    if (objTask.Priority != -1)
                    {
                        comboBox_Priority.Text = GetPriority(objTask.Priority);
                        priorityTxtBox.Text = (comboBox_Priority.Text); 
                    }
                    else
                    {
                        priorityTxtBox.Text = string.Empty;
                    }

                    #endregion

                    #region % Complete

                    // The numeric control keeps its default Minimum and Maximum, since the
                    // designer sets neither. A value outside that range throws, which jumps to the
                    // catch block and leaves the remaining fields (reminder, owner, notes,
                    // recurrence) unfilled.
                    numericUpDown_PercentComplete.Value = objTask.PercentComplete;
                    percentCompTxtBox.Text = (numericUpDown_PercentComplete.Value.ToString());

                    #endregion

                    #region Reminder

                    checkBox_Reminder.Checked = objTask.ReminderSet;
                    if (checkBox_Reminder.Checked)
                    {
                        EnableOrDisableControls(true);
                        dateTimePicker_ReminderDate.CustomFormat = "ddd M'/'d'/'yyyy";

                        // "h:mm" gives a 12-hour clock without the marker, so the marker is chosen
                        // from the 24-hour Hour. For example, 14:30 gives "2:30 PM" and 0:15 gives
                        // "12:15 AM".
                        if (objTask.ReminderTime.Hour < 12)
                        {
                            comboBox_ReminderTime.Text = objTask.ReminderTime.ToString("h:mm") 
                                                                + " AM";
                        }
                        else
                        {
                            comboBox_ReminderTime.Text = objTask.ReminderTime.ToString("h:mm")
                                                                + " PM";
                        }
                        reminder2TxtBox.Text = comboBox_ReminderTime.Text;
                        // The time text above is built even when ReminderTime is MinValue (hour 0,
                        // so "12:00 AM"). Only the date picker and its overlay are skipped in that
                        // case.
                        if (objTask.ReminderTime != DateTime.MinValue)
                        {
                            dateTimePicker_ReminderDate.Value = objTask.ReminderTime;
                            reminderTxtBox.Text = dateTimePicker_ReminderDate.Text;

                        }
                    }
                    else
                    {
                        // With no reminder, both reminder controls are disabled and the date
                        // picker is blanked with the single-space format.
                        EnableOrDisableControls(false);
                        dateTimePicker_ReminderDate.CustomFormat = " ";
                        comboBox_ReminderTime.Text = string.Empty;
                    }
                    #endregion

                    #region Owner
                    if (!string.IsNullOrEmpty(objTask.Owner))
                    {
                        textBox_Owner.Text = objTask.Owner;
                    }
                    else
                    {
                        textBox_Owner.Text = string.Empty;
                    }
                    #endregion

                    #region Notes

                    // The plain-text body wins whenever it is non-empty. RTFBody is used only when
                    // Body is null or empty.
                    if (!string.IsNullOrEmpty(objTask.Body))
                    {
                        richTextBox_msg.Text = objTask.Body;
                    }
                    else if (!string.IsNullOrEmpty(objTask.RTFBody))
                    {
                        richTextBox_msg.Rtf = objTask.RTFBody;
                    }
                    else
                    {
                        richTextBox_msg.Text = string.Empty;
                        richTextBox_msg.Rtf = string.Empty;
                    }
                    #endregion
                    #region Recurrence String
                    // If no handler is attached, or the handler returns null or empty,
                    // textBox_Recurrence keeps the empty text set by ClearValues.
                    if (objTask.IsRecurring)
                    {
                        if (EventGetRecurrenceData != null)
                        {
                            string strRecurrence = EventGetRecurrenceData();
                            if (!string.IsNullOrEmpty(strRecurrence))
                            {
                                textBox_Recurrence.Text = strRecurrence;
                            }
                        }
                    }
                    else
                    {
                        textBox_Recurrence.Text = string.Empty;
                    }
                    #endregion
                }
                else
                {
                    // The view stays cleared; nothing from the wrong-typed object is shown.
                    m_objLogFile.LogError("DetailTaskView", "AssignValues", "Parameter is of different type. It should be of type TaskItem");
                    return;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("DetailTaskView", "AssignValues", ex);
            }
            finally
            {
                // These assignments only drop the local references; the caller's object is not
                // affected.
                if (p_objTask != null)
                    p_objTask = null;
                if (objTask != null)
                    objTask = null;
            }

        }
        //Enable or disable the controls for reminder
        private void EnableOrDisableControls(bool Enabled)
        {
            try
            {
                // The reminder date and time controls are always switched together.
                dateTimePicker_ReminderDate.Enabled = Enabled;
                comboBox_ReminderTime.Enabled = Enabled;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("DetailTaskView", "EnableOrDisableControls", ex);
            }
        }
        //Fill the status combo box
        private void FillStatusComboBox()
        {
            try
            {
                // The existing list is emptied so the five statuses below appear exactly once.
                if (comboBox_Status.Items.Count > 0)
                {
                    comboBox_Status.Items.Clear();
                }
                comboBox_Status.Items.Add(MessageClass.Task.TASK_STATUS_NOT_STARTED);
                comboBox_Status.Items.Add(MessageClass.Task.TASK_STATUS_IN_PROGRESS);
                comboBox_Status.Items.Add(MessageClass.Task.TASK_STATUS_COMPLETED);
                comboBox_Status.Items.Add(MessageClass.Task.TASK_STATUS_WAITING);
                comboBox_Status.Items.Add(MessageClass.Task.TASK_STATUS_DEFERRED);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("DetailTaskView", "FillStatusComboBox", ex);
            }
        }
        //Fill the priority combo box
        private void FillPriorityComboBox()
        {
            try
            {
                if (comboBox_Priority.Items.Count > 0)
                {
                    comboBox_Priority.Items.Clear();

                }
                comboBox_Priority.Items.Add(MessageClass.Task.TASK_PRIORITY_HIGH);
                comboBox_Priority.Items.Add( MessageClass.Task.TASK_PRIORITY_NORMAL);
                comboBox_Priority.Items.Add(MessageClass.Task.TASK_PRIORITY_LOW);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("DetailTaskView", "FillPriorityComboBox", ex);
            }
        }
        //Fill the reminder time combobox
        private void FillReminderTimeComboBox()
        {
            try
            {
                if (comboBox_ReminderTime.Items.Count > 0)
                {
                    comboBox_ReminderTime.Items.Clear();
                }
                //double hour
                for (int i = 1; i <= 12; i++)
                {

                    // The first loop adds 1:00 PM to 11:30 PM for i = 1 to 11, then "12:00 AM" and
                    // "12:30 AM" (midnight) for i = 12. Together with the loop and the two items
                    // below, this gives 48 half-hour entries. The list starts at 1:00 PM and ends
                    // at 12:30 PM.
                    if (i != 12)
                    {
                        comboBox_ReminderTime.Items.Add(i + ":00 PM");
                        comboBox_ReminderTime.Items.Add(i + ":30 PM");
                    }
                    else
                    {
                        comboBox_ReminderTime.Items.Add(i + ":00 AM");
                        comboBox_ReminderTime.Items.Add(i + ":30 AM");
                    }
                }
                // Morning entries from 1:00 AM to 11:30 AM follow midnight.
                for (int i = 1; i <= 11; i++)
                {
                    comboBox_ReminderTime.Items.Add(i + ":00 AM");
                    comboBox_ReminderTime.Items.Add(i + ":30 AM");
                }
                // Noon entries close the list, after 11:30 AM.
                comboBox_ReminderTime.Items.Add("12:00 PM");
                comboBox_ReminderTime.Items.Add("12:30 PM");
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("DetailTaskView", "FillReminderTimeComboBox", ex);
            }

        }
        //Get Task Status
        private string GetTaskStatus(Status p_objStatus)
        {
            string strStatus = null;

            try
            {
                // Any status not matched below leaves strStatus null, and that null is returned.
                if (p_objStatus == Status.Inprogress)
                {
                    strStatus = MessageClass.Task.TASK_STATUS_IN_PROGRESS;
                }
                else if (p_objStatus == Status.Completed)
                {
                    strStatus = MessageClass.Task.TASK_STATUS_COMPLETED;
                }
                else if (p_objStatus == Status.Deferred)
                {
                    strStatus = MessageClass.Task.TASK_STATUS_DEFERRED;
                }
                else if (p_objStatus == Status.Notstarted)
                {
                    strStatus = MessageClass.Task.TASK_STATUS_NOT_STARTED;
                }
                else if (p_objStatus == Status.Waitingonothers)
                {
                    strStatus = MessageClass.Task.TASK_STATUS_WAITING;
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("DetailTaskView", "GetTaskStatus", ex);
            }

            return strStatus;
        }
        //Get the priority
        private string GetPriority(int Priority)
        {
            string strPriority = null;

            try
            {
                // The switch works on the number's string form, so only 1, 2 and 3 map to High,
                // Normal and Low. Every other value returns null.
                switch (Priority.ToString())
                {
                    case "1":
                        {
                            strPriority = MessageClass.Task.TASK_PRIORITY_HIGH;

                            break;
                        }

                    case "2":
                        {
                            strPriority = MessageClass.Task.TASK_PRIORITY_NORMAL;

                            break;
                        }

                    case "3":
                        {
                            strPriority = MessageClass.Task.TASK_PRIORITY_LOW;

                            break;
                        }

                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("DetailTaskView", "GetPriority", ex);
            }

            return strPriority;
        }
        //To change language
        public void ChangeLanguage()
        {
            // Replaces the designer's English caption texts with resource strings. Only the field
            // labels and the reminder check box text change; the combo box items keep the
            // MessageClass texts.
            string strMethodName = "ChangeLanguage";

            try
            {
                //Header labels
                lblSubject.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_SUBJECT;
                lblStartDate.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_START_DATE;
                lblStatus.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_STATUS;
                lblDueDate.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_DUE_DATE;
                lblPriority.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_PRIORITY;
                lblPercentComplete.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_PERCENT_COMPLETE;
                checkBox_Reminder.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_REMINDER;
                lblOwner.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_OWNER;
                lblRecurrence.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_RECURRENCE;
                lblAttachment.Text = ResourceFetcher.TaskOtherProperty.TASK_HEADER_ATTACHMENTS;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("DetailTaskView", strMethodName, ex);
            }
        }
        // To clear all the controls
        public void ClearValues()
        {
            string strMethodName = "ClearValues";
           
            // If called from a non-UI thread, the call is re-run on the control's thread through
            // Invoke, which waits for it to finish. The return then stops the body from also
            // running on the calling thread.
            if (this.InvokeRequired)
            {
              
                this.Invoke(new ClearValuesDel(ClearValues), new object[] { });
                return;
            }

            try
            {
                textBox_Subject.Text = "";
                // Date pickers are reset to their MinDate; the overlays that display the dates are
                // emptied separately below.
                dateTimePicker_StartDate.Value = dateTimePicker_StartDate.MinDate;
                
                comboBox_Status.Text = string.Empty;
                
                dateTimePicker_DueDate.Value = dateTimePicker_DueDate.MinDate;
                comboBox_Priority.Text =string.Empty;
                numericUpDown_PercentComplete.Value = 0;
                checkBox_Reminder.Checked = false;
                 
                EnableOrDisableControls(false);
                comboBox_ReminderTime.Text = "";
                textBox_Owner.Text =  string.Empty;
                startDateTxtBox.Text = status_TxtBox.Text = dueDateTxtBox.Text = priorityTxtBox.Text = string.Empty;
                percentCompTxtBox.Text = reminderTxtBox.Text = reminder2TxtBox.Text = string.Empty;
                textBox_Recurrence.Text = "";
                richTextBox_msg.Text = "";
                richTextBox_msg.Rtf = "";
                // Removes the attachment buttons left over from the previously shown item.
                if (toolStrip_Attachments.Items.Count > 0)
                {
                    toolStrip_Attachments.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("DetailTaskView", strMethodName, ex);
            }
            
        }
        /// <summary>
        /// Parameterless signature matching ClearValues, so that Invoke can marshal the call.
        /// </summary>
        internal delegate void ClearValuesDel();
        //Dispose
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only when disposing explicitly, then
            // lets the base class dispose the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

    }
}
