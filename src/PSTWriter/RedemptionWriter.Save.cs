using System;
using System.Runtime.InteropServices;
using Redemption;
using TORTEZA.SysMessagingItems;
using Mode = TORTEZA.Writer.SysWriterCommon.Mode;

namespace PSTWriter
{
	public partial class RedemptionWriter
	{
		#region Folders

		/// <summary>
		/// Only m_folderPath decides where the folder goes; the folder's ID and names are not used.
		/// </summary>
		private RDOFolder CreateRDOFolder(Folder p_objFolder)
		{
			return CreateFolderIfNotPresent(p_objFolder.m_folderPath);
		}

		/// <summary>
		/// Walk the '\'-separated folder path down from the store's IPM root, creating the folders that are missing
		/// </summary>
		/// <param name="p_strFolderPath">Folder path</param>
		private RDOFolder CreateFolderIfNotPresent(string p_strFolderPath)
		{
			// Empty entries are dropped, so "\Mailbox\\Example" walks Mailbox then Example, and a
			// path with no names returns the IPM root itself. The caller owns the returned folder
			// and must release it.
			RDOFolder l_objFolder = m_RDOPstStoreDest.IPMRootFolder;
			foreach (string l_strName in p_strFolderPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
			{
				RDOFolders l_objFolders = l_objFolder.Folders;
				RDOFolder l_objSubFolder = l_objFolders.Item(l_strName);
				if (l_objSubFolder == null)
				{
					l_objSubFolder = l_objFolders.Add(l_strName);
				}
				//the walk holds only the folder it returns
				ReleaseIfComObject(l_objFolders);
				// The parent, including the root on the first step, is released once the walk has
				// moved to the child.
				ReleaseIfComObject(l_objFolder);
				l_objFolder = l_objSubFolder;
			}
			return l_objFolder;
		}

		#endregion

		#region Split

		/// <summary>
		/// Close the current session and create the new PST at that path
		/// </summary>
		/// <param name="p_strPSTPath">PST File Name</param>
		private void splitNewPST(string p_strPSTPath)
		{
			// The open session is logged off first so later writes go to the new file; NEW mode
			// appends "(n)" if that path already exists.
			CloseExistingSession();
			CreatePST(p_strPSTPath, Mode.NEW);
		}

		//Only a COM object can be released: the stand-in's objects are not
		private static void ReleaseIfComObject(object p_objItem)
		{
			if (p_objItem != null && Marshal.IsComObject(p_objItem))
			{
				Marshal.ReleaseComObject(p_objItem);
			}
		}

		#endregion

		#region Save items

		/// <summary>
		/// Import the EML file into a new mail item of the folder and save it
		/// </summary>
		private bool saveSysEmailToPST(Mail p_objMail, string p_strEMLFilePath, string p_strFolderPath, string p_strPSTFileName, out string p_strCid, bool p_isRetry)
		{
			// The content id is always returned as null.
			p_strCid = null;
			return SaveItemToPST(p_objMail, p_strFolderPath, rdoItemType.olMailItem, "saveSysEmailToPST", p_strEMLFilePath);
		}

		private bool SaveContactToPST(GenericMessageItem p_messageItem, string FolderPath)
		{
			return SaveItemToPST(p_messageItem, FolderPath, rdoItemType.olContactItem, "SaveContactToPST");
		}

		private bool SaveDistListToPST(GenericMessageItem p_messageItem, string FolderPath)
		{
			return SaveItemToPST(p_messageItem, FolderPath, rdoItemType.olDistributionListItem, "SaveDistListToPST");
		}

		private bool SaveTaskItemToPST(GenericMessageItem p_messageItem, string FolderPath)
		{
			return SaveItemToPST(p_messageItem, FolderPath, rdoItemType.olTaskItem, "SaveTaskItemToPST");
		}

		private bool SaveNoteItemToPST(GenericMessageItem p_messageItem, string FolderPath)
		{
			return SaveItemToPST(p_messageItem, FolderPath, rdoItemType.olNoteItem, "SaveNoteItemToPST");
		}

		private bool SaveJournalItemToPST(GenericMessageItem p_messageItem, string FolderPath)
		{
			return SaveItemToPST(p_messageItem, FolderPath, rdoItemType.olJournalItem, "SaveJournalItemToPST");
		}

		/// <summary>
		/// Save the item's subject and body (a mail's EML file, a distribution list's members) as a new item of that type in the folder
		/// </summary>
		private bool SaveItemToPST(GenericMessageItem p_messageItem, string FolderPath, rdoItemType p_itemType, string p_strMethodName, string p_strEMLFilePath = null)
		{
			RDOFolder l_objFolder = null;
			RDOItems l_objItems = null;
			RDOMail l_objItem = null;
			try
			{
				l_objFolder = CreateFolderIfNotPresent(FolderPath);
				l_objItems = l_objFolder.Items;
				// Save is the last step, so any failure before it leaves the item unsaved; the
				// exception is logged under the caller's method name and false is returned.
				l_objItem = l_objItems.Add(p_itemType);
				l_objItem.Subject = p_messageItem.Subject;
				l_objItem.Body = p_messageItem.Body;
				if (p_messageItem is Mail)
				{
					l_objItem.Import(p_strEMLFilePath, rdoSaveAsType.olRFC822);
				}
				if (p_messageItem is DistListItem)
				{
					foreach (DistListEntry l_objEntry in ((DistListItem)p_messageItem).Members)
					{
						((RDODistListItem)l_objItem).AddMember(l_objEntry.EmailID);
					}
				}
				l_objItem.Save();
			}
			catch (System.Exception ex)
			{
				m_objLogFile.LogError("RedemptionWriter", p_strMethodName, " Exception :" + ex);
				return false;
			}
			finally
			{
				// These run on success and failure alike; the folder came from
				// CreateFolderIfNotPresent and is owned here.
				ReleaseIfComObject(l_objFolder);
				ReleaseIfComObject(l_objItems);
				ReleaseIfComObject(l_objItem);
			}
			return true;
		}

		/// <summary>
		/// Save the appointment from its own properties, when it has no ICS file or the import fails
		/// </summary>
		private void setProperties(AppointmentItem p_objAppointmentItem, RDOFolder p_objFolder)
		{
			RDOItems l_objItems = null;
			RDOAppointmentItem l_appItem = null;
			try
			{
				l_objItems = p_objFolder.Items;
				l_appItem = (RDOAppointmentItem)(l_objItems.Add(rdoItemType.olAppointmentItem));
				l_appItem.Subject = p_objAppointmentItem.Subject;
				l_appItem.Location = p_objAppointmentItem.Location;
				l_appItem.Start = p_objAppointmentItem.Start;
				l_appItem.End = p_objAppointmentItem.End;
				l_appItem.AllDayEvent = p_objAppointmentItem.AllDayEvent;
				l_appItem.Body = p_objAppointmentItem.Body;
				l_appItem.Save();
			}
			finally
			{
				ReleaseIfComObject(l_objItems);
				ReleaseIfComObject(l_appItem);
			}
		}

		#endregion
	}
}
