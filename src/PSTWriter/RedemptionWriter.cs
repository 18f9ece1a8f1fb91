/*
 * Writes messaging items (mail, contacts, distribution lists, appointments, tasks, notes, journal
 * entries) into PST files through Redemption RDO objects. The constructor opens or creates the
 * target store with CreatePST, which leaves a session, store and root folder in shared fields for
 * the Save*ToPST helpers. Each public Add* entry point passes every item through Add, which first
 * checks whether the current file must roll over to a numbered split PST, then checks drive space,
 * then dispatches on the item's IPM class type. The outcome of every item is reported through
 * RaiseOnExportSuccess or RaiseOnExportFailure with an ItemInfo holding its folder path and reader
 * ID.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.IO;
using Redemption;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.PSTWriter;
using Logger;
using Mode = TORTEZA.Writer.SysWriterCommon.Mode;

namespace PSTWriter
{
	public partial class RedemptionWriter : PSTWriter
	{

		#region Public Members

		/// <summary>
		/// Static and shared by every writer instance; every catch block in this class logs through
		/// it, so it must be assigned before a writer is constructed or used.
		/// </summary>
		public static ExceptionLogger m_objLogFile;
		/// <summary>
		/// Next numeric suffix to try for a split file name; it only grows, so each split gets a
		/// higher number than the last.
		/// </summary>
		private int m_splitPstCount;
		/// <summary>
		/// Size limit used by the split checks; the out-parameter overload compares it directly
		/// with byte counts, while the other overload treats it as gigabytes.
		/// </summary>
		private long m_PSTMaxFileSize;
		/// <summary>
		/// Path of the PST currently being written; CreatePST may replace it with a renamed free
		/// path, and each split replaces it with the new split file.
		/// </summary>
		public string m_pstFileName;
		/// <summary>
		/// Path the caller asked for, before any renaming; split file names are built from its
		/// directory and base name.
		/// </summary>
		public string m_originalPSTFileName;

		#endregion

		#region Private Members

		/// <summary>
		/// Session, store and root folder opened by CreatePST and released together by
		/// CloseExistingSession.
		/// </summary>
		private RDOSession m_RDOSessionForDest = null;
		private RDOPstStore m_RDOPstStoreDest;
		private RDOFolder m_RDOFolderDest;
		private Guid m_guid;

		#endregion

		#region Constructors

		/// <summary>
		/// This is a Constructor used to initilize default or global objects
		/// </summary>
		/// <param name="p_filePath">PST File Name</param>
		/// <param name="p_PSTFileMode">Mode</param>
		public RedemptionWriter(Mode p_PSTFileMode, string p_filePath, long p_PSTMaxFileSize) 
			: base()
		{
			// The library default limit only applies while CreatePST runs; the caller's limit
			// replaces it right after.
			m_splitPstCount = 0;
			m_PSTMaxFileSize = CommonMessageLiterals.PSTMaxFileSizeLimit;
			m_pstFileName = p_filePath;
			m_originalPSTFileName = null;
			m_RDOSessionForDest = null;
			m_RDOPstStoreDest = null;

			// CreatePST may write to a renamed file such as "Name(1).pst", but
			// m_originalPSTFileName below still gets the requested path, so split files are named
			// from the requested name.
			CreatePST(p_filePath, p_PSTFileMode);

			//store the original file path 
			m_originalPSTFileName = p_filePath;
			//set the maximum size of the PST file to be created
			m_PSTMaxFileSize = p_PSTMaxFileSize;
			//unique guid for Appointment
			m_guid = Guid.NewGuid();

		}



		#endregion

		#region Methods

		#region Create/Open PST file

		/// <summary>
		/// Create new PST or Open Existing PST
		/// </summary>
		/// <param name="p_fileName">PST File Name</param>
		/// <param name="p_pstFileMode">PST file mode can be NEW or APPEND</param>
		private void CreatePST(string p_fileName, Mode p_pstFileMode)
		{
			const string e_strMethodName = "createPST";
			try
			{
				#region if Mode.Append

				// APPEND opens the given path as a Unicode store and returns early, skipping the
				// free-name search used for a new file.
				if (p_pstFileMode == Mode.APPEND)
				{
					try
					{
						if (p_fileName == null)
						{
							throw new PSTWriterException(PSTErrorCode.PathNull);
						}
						m_RDOSessionForDest = new RDOSessionClass();
						m_RDOPstStoreDest = m_RDOSessionForDest.LogonPstStore(p_fileName,
																			  rdoStoreType.olStoreUnicode, null, null, null);

						m_RDOFolderDest = m_RDOPstStoreDest.IPMRootFolder;

						if (m_RDOSessionForDest == null)
						{
							throw new PSTWriterException(PSTErrorCode.SessionNull);
						}
					}
					catch (Exception ex)
					{

						// Failures are logged and not rethrown, so the session, store and folder
						// fields can still be null when the constructor returns.
						m_objLogFile.LogError("RedemptionWriter", e_strMethodName + ":::"
											  + "p_pstFileMode == Mode.APPEND ->", " Exception :" + ex);

					}

					return;
				}
				#endregion

				#region else Mode.New


				m_RDOSessionForDest = new RDOSessionClass();
				int indxPpath = 1;
				try
				{
					string origPath = p_fileName;
					// Finds the first free name: if "C:\Out\Mail.pst" exists, it tries
					// "Mail(1).pst", then "Mail(2).pst", and so on in the same directory until one
					// does not exist.
					while (File.Exists(origPath))
					{
						string tempFileName =
							Path.GetFileNameWithoutExtension(p_fileName) +
							"(" +
							indxPpath++ +
							").pst";


						origPath = Path.GetDirectoryName(p_fileName);
						origPath += Path.DirectorySeparatorChar + tempFileName;
					}
					// Later size checks, drive checks and email saves all use this chosen path,
					// not the requested one.
					m_pstFileName = origPath;

					if (m_RDOSessionForDest != null)
					{
						// Display name is the text after the last backslash with ".pst" removed,
						// e.g. "C:\Out\Mail(1).pst" gives "Mail(1)".
						string displayName = origPath.Substring(origPath.LastIndexOf('\\') + 1);
						if (displayName.EndsWith(".pst")) displayName = displayName.Remove(displayName.IndexOf(".pst"), 4);
						m_RDOPstStoreDest = m_RDOSessionForDest.LogonPstStore(origPath, rdoStoreType.olStoreDefault, displayName, null, null);
						// The IPM tree is validated before its root folder is read, so the root
						// folder fetched next belongs to a checked tree.
						m_RDOPstStoreDest.ValidateIPMTree();
						m_RDOFolderDest = m_RDOPstStoreDest.IPMRootFolder;
					}
				}
				catch (Exception ex)
				{
					m_objLogFile.LogError("RedemptionWriter", e_strMethodName + ":::"
										  + "else ->", " Exception :" + ex);

				}

				#endregion


			}
			catch (Exception ex)
			{
				m_objLogFile.LogError("RedemptionWriter", e_strMethodName, " Exception :" + ex);
			}


		}


		#endregion

		#region WriterInterfaceFunctions



		/// <summary>
		/// Returns true only when CreateRDOFolder returns a folder; a null argument throws inside
		/// the try, and that is logged so the result is false.
		/// </summary>
		public override bool AddFolder(Folder p_objFolder)
		{
			const string e_strMethodName = "AddFolder";
			bool l_isFolderCreated = false;
			RDOFolder pstFolder = null;
			try
			{
				if (p_objFolder == null)
				{
					throw new PSTWriterException(PSTErrorCode.ObjectNull);
				}

				try
				{
					pstFolder = CreateRDOFolder(p_objFolder);
					if (pstFolder != null)
					{
						l_isFolderCreated = true;
					}

				}
				catch (System.Exception ex)
				{
					m_objLogFile.LogError("RedemptionWriter", e_strMethodName, " Exception :" + ex);
				}

			}
			catch(System.Exception ex)
			{
				m_objLogFile.LogError("RedemptionWriter", e_strMethodName, ex);
			}
			finally
			{
				pstFolder = null;
				p_objFolder = null;
			}
			return l_isFolderCreated;
		}
		/// <summary>
		/// Reads the item's size by casting to its concrete type and starts a new split file when
		/// the current file length plus that size reaches m_PSTMaxFileSize; item types not listed
		/// count as size 0.
		/// </summary>
		private void SplitPSTIfMaxSizeExceeded(GenericMessageItem f_messageItem, out Int64 p_Size)
		{
			Int64 l_mailItemSize = 0;
			p_Size = l_mailItemSize;
			try
			{
				//fetching the file size of the item being exported to PST
				switch (f_messageItem.m_objIPMClassType)
				{ 
					case IPMClassType.EMAIL: 
						Mail l_objMessageItem = (Mail)f_messageItem;
						l_mailItemSize = l_objMessageItem.Size;
						break;
					case IPMClassType.CONTACT:
						ContactItem l_objContactItem = (ContactItem)f_messageItem;
						l_mailItemSize = l_objContactItem.Size;
						break;
					case IPMClassType.DISTLST:
						DistListItem l_objDistListItem = (DistListItem)f_messageItem;
						l_mailItemSize = l_objDistListItem.Size;
						break;
					case IPMClassType.APPOINTMENT:
						AppointmentItem l_objAppointmentItem = (AppointmentItem)f_messageItem;
						l_mailItemSize = l_objAppointmentItem.Size;
						break;
					case IPMClassType.TASK:
						TaskItem l_objTaskItem = (TaskItem)f_messageItem;
						l_mailItemSize = l_objTaskItem.Size;
						break;
					case IPMClassType.NOTE:
						NoteItem l_objNoteItem = (NoteItem)f_messageItem;
						l_mailItemSize = l_objNoteItem.Size;
						break;
					case IPMClassType.JOURNAL:
						JournalItem l_objJournalItem = (JournalItem)f_messageItem;
						l_mailItemSize = l_objJournalItem.Size;
						break;
				}

				// If a cast in the switch throws, execution skips this line and the caller gets a
				// size of 0.
				p_Size	= l_mailItemSize;
				FileInfo pstFileInfo = new System.IO.FileInfo(m_pstFileName);
				// Refresh makes the length reflect what the store has written so far rather than a
				// cached value.
				pstFileInfo.Refresh();

				if ((pstFileInfo.Length + l_mailItemSize) >= m_PSTMaxFileSize)
				{
					try
					{
						FileInfo origPath = new System.IO.FileInfo(m_originalPSTFileName);
						DirectoryInfo l_strDirName = origPath.Directory;
						string l_strPath = l_strDirName.FullName;
						string l_strPstNameWithOutExt = Path.GetFileNameWithoutExtension(m_originalPSTFileName);
						while (File.Exists(Path.Combine(l_strPath, l_strPstNameWithOutExt + "_" + m_splitPstCount + ".pst"))) m_splitPstCount++;
						// Example: with original "D:\Out\Mail.pst" and counter 0, if "Mail_0.pst"
						// exists the counter moves to 1, the writer switches to "Mail_1.pst", and
						// the counter becomes 2 for the next split.
						m_pstFileName = Path.Combine(l_strPath, l_strPstNameWithOutExt + "_" + m_splitPstCount + ".pst");
						m_splitPstCount++;
						// From here on m_pstFileName names the new split file, and it is passed on
						// to splitNewPST.
						splitNewPST(m_pstFileName);
					}
					catch (System.Exception ex)
					{
						m_objLogFile.LogError("RedemptionWriter", "SplitPSTIfMaxSizeExceeded::: Else Splitting pst ->", " Exception :" + ex);
					}
				}
			}
			catch (System.Exception ex)
			{
				m_objLogFile.LogError("RedemptionWriter", "SplitPSTIfMaxSizeExceeded", " Exception :" + ex);
			}

		}
		/// <summary>
		/// Writes each non-null item into the folder and raises one success or failure event per
		/// item; the returned flag is reset for every item, so it reflects only the last item
		/// processed.
		/// </summary>
		public override bool AddFolderItems(Folder p_objFolder, GenericMessageItem[] p_objItems)
		{
			const string e_strMethodName = "AddFolderItems";
			bool l_isAnyItemCreated = false;
			string l_FolderPath = string.Empty;
			string strReaderId = string.Empty;
			try
			{


				// A null folder or folder path throws here and is caught below, so no events are
				// raised and false is returned.
				l_FolderPath = p_objFolder.m_folderPath.ToString();
				foreach (GenericMessageItem l_GenericItem in p_objItems)
				{
					ItemInfo l_InfoObj = new ItemInfo();
					l_isAnyItemCreated = false;
					strReaderId = p_objFolder.m_objFolderID.m_objMailboxId.m_strReaderID;
					l_InfoObj.FolderPath = l_FolderPath;
					l_InfoObj.ReaderID = strReaderId;

					try
					{
						if (l_GenericItem != null)
						{
							Add(ref l_isAnyItemCreated, ref l_FolderPath, l_GenericItem, ref l_InfoObj);
						}
					}
					catch (System.Exception ex)
					{
						m_objLogFile.LogError("RedemptionWriter", e_strMethodName + " Outer", " Exception :" + ex);

					}
					finally
					{
						// Null entries never set the flag, so they are reported as failures with
						// the "Fail To Export" message.
						if (l_isAnyItemCreated == true)
						{
							RaiseOnExportSuccess(l_InfoObj);

						}
						else
						{
							l_InfoObj.ErrorMsg = "Fail To Export";
							RaiseOnExportFailure(l_InfoObj);
						}
					}



				}
			}
			catch (System.Exception ex)
			{
				m_objLogFile.LogError("RedemptionWriter", e_strMethodName + " Inner", " Exception :" + ex);

			}
			finally
			{
				p_objFolder = null;
			}
			return l_isAnyItemCreated;
		}
		/// <summary>
		/// Same per-item flow as the array overload, but the result is true unless at least one
		/// item fails; a null or empty array also gives true.
		/// </summary>
		public override bool AddFolderItems(Folder p_objFolder, CreateParams[] p_objParams)
		{
			const string e_strMethodName = "AddFolderItems";
			bool l_isAnyItemCreated = false;
			string l_FolderPath = string.Empty;
			string strReaderId = string.Empty;
			bool isRetryAvailable = true;

			try
			{
				
				
				l_FolderPath = p_objFolder.m_folderPath.ToString();
				if (p_objParams != null && p_objParams.Length > 0)
				{
					for(int i = 0; i < p_objParams.Length; i++)
					{
						ItemInfo l_InfoObj = new ItemInfo();
						l_isAnyItemCreated = false;
						strReaderId = p_objFolder.m_objFolderID.m_objMailboxId.m_strReaderID;
						l_InfoObj.FolderPath = l_FolderPath;
						l_InfoObj.ReaderID = strReaderId;
						try
						{
							if (p_objParams[i].objGenericMsgItem != null)
							{
								Add(ref l_isAnyItemCreated, ref l_FolderPath, p_objParams[i].objGenericMsgItem, ref l_InfoObj);
							}
						}
						catch (System.Exception ex)
						{
							m_objLogFile.LogError("RedemptionWriter", e_strMethodName + " Outer", " Exception :" + ex);

						}
						finally
						{
							if (l_isAnyItemCreated == true)
							{
								RaiseOnExportSuccess(l_InfoObj);

							}
							else
							{
								// One failed item makes the whole call return false, even if later
								// items succeed.
								isRetryAvailable = false;
								l_InfoObj.ErrorMsg = "Fail To Export";
								RaiseOnExportFailure(l_InfoObj);
							}
						}


					}
				}
			}
			catch (System.Exception ex)
			{
				m_objLogFile.LogError("RedemptionWriter", e_strMethodName + " Inner", " Exception :" + ex);

			}
			finally
			{
				p_objFolder = null;
			}
			return isRetryAvailable;
		}
		/// <summary>
		/// Size check that treats m_PSTMaxFileSize as gigabytes and splits 100 MB before that
		/// limit; Add uses the out-parameter overload instead.
		/// </summary>
		private void SplitPSTIfMaxSizeExceeded(GenericMessageItem f_messageItem)
		{
			Int64 l_mailItemSize = 0;
			try
			{
				//fetching the file size of the item being exported to PST
				switch (f_messageItem.m_objIPMClassType)
				{
					case IPMClassType.EMAIL:
						Mail l_objMessageItem = (Mail)f_messageItem;
						l_mailItemSize = l_objMessageItem.Size;
						break;
					case IPMClassType.CONTACT:
						ContactItem l_objContactItem = (ContactItem)f_messageItem;
						l_mailItemSize = l_objContactItem.Size;
						break;
					case IPMClassType.DISTLST:
						DistListItem l_objDistListItem = (DistListItem)f_messageItem;
						l_mailItemSize = l_objDistListItem.Size;
						break;
					case IPMClassType.APPOINTMENT:
						AppointmentItem l_objAppointmentItem = (AppointmentItem)f_messageItem;
						l_mailItemSize = l_objAppointmentItem.Size;
						break;
					case IPMClassType.TASK:
						TaskItem l_objTaskItem = (TaskItem)f_messageItem;
						l_mailItemSize = l_objTaskItem.Size;

						break;
					case IPMClassType.NOTE:
						NoteItem l_objNoteItem = (NoteItem)f_messageItem;
						l_mailItemSize = l_objNoteItem.Size;

						break;
					case IPMClassType.JOURNAL:
						JournalItem l_objJournalItem = (JournalItem)f_messageItem;
						l_mailItemSize = l_objJournalItem.Size;
						break;
				}
				FileInfo pstFileInfo = new System.IO.FileInfo(m_pstFileName);
				pstFileInfo.Refresh();

				// keeping 100 Mb as the threshold value. After the file size reached maximum ( set by user) - Threshold value
				// we are spliting the file. If we split the file as the file size reached the maximum value it will create a problem.
				// If the file size is almost near to max value ( and for some reason it goes beyond ) the pst writer will through exception
				// and it will stop extracting the remaining items.
				Int64 THRESHOLD_VALUE = 100 * 1024 * 1024; // 100 Mb

				// Example: a limit of 2 gives 2 × 1024³ = 2147483648 bytes, minus 104857600 for
				// the margin, so splitting starts at 2042626048 bytes.
				Int64 totalPstSizeLimt = m_PSTMaxFileSize * 1024 * 1024 * 1024;
				Int64 MaxLimitOfPSTSize = totalPstSizeLimt - THRESHOLD_VALUE;
				if ((pstFileInfo.Length + l_mailItemSize) >= MaxLimitOfPSTSize)
				{
					try
					{
						FileInfo origPath = new System.IO.FileInfo(m_originalPSTFileName);
						DirectoryInfo l_strDirName = origPath.Directory;
						string l_strPath = l_strDirName.FullName;
						string l_strPstNameWithOutExt = Path.GetFileNameWithoutExtension(m_originalPSTFileName);
						while (File.Exists(Path.Combine(l_strPath, l_strPstNameWithOutExt + "_" + m_splitPstCount + ".pst"))) m_splitPstCount++;
						m_pstFileName = Path.Combine(l_strPath, l_strPstNameWithOutExt + "_" + m_splitPstCount + ".pst");
						m_splitPstCount++;
						splitNewPST(m_pstFileName);
					}
					catch (System.Exception ex)
					{
						m_objLogFile.LogError("RedemptionWriter", "SplitPSTIfMaxSizeExceeded::: Else Splitting pst ->", " Exception :" + ex);
					}
				}
			}
			catch (System.Exception ex)
			{
				m_objLogFile.LogError("RedemptionWriter", "SplitPSTIfMaxSizeExceeded", " Exception :" + ex);
			}
		}
		/// <summary>
		/// Writes one item and raises exactly one success or failure event for it, from the finally
		/// block.
		/// </summary>
		public override bool AddItem(Folder p_objFolder, CreateParams p_objParams)
		{
			bool l_isItemCreated = false;
			string l_FolderPath = String.Empty;
			string strReaderId = String.Empty;
			ItemInfo l_InfoObj = new ItemInfo();
			try
			{
				// Returning here still runs the finally block, so a null folder raises a failure
				// event.
				if(null == p_objFolder) return false;
				if (!String.IsNullOrEmpty(p_objFolder.m_folderPath))
					l_FolderPath = p_objFolder.m_folderPath.ToString();


				// Missing folder or mailbox IDs are ignored, so the item is still written with an
				// empty reader ID.
				try
				{
					strReaderId = p_objFolder.m_objFolderID.m_objMailboxId.m_strReaderID;
					l_InfoObj.FolderPath = l_FolderPath;
					l_InfoObj.ReaderID = strReaderId;
				}
				catch
				{
				}

				if(p_objParams != null){
					if(p_objParams.objGenericMsgItem != null)
					{
                        Add(ref l_isItemCreated, ref l_FolderPath, p_objParams.objGenericMsgItem, ref l_InfoObj);
					}
				}
			}
			catch(Exception ex)
			{
				m_objLogFile.LogError("RedemptionWriter", "AddItem",ex);
			}
			finally
			{
				if(l_isItemCreated == true)
				{
					RaiseOnExportSuccess(l_InfoObj);

				}
				else
				{
                    l_InfoObj.ErrorMsg = "Fail To Export";
					RaiseOnExportFailure(l_InfoObj);
				}
			}
			

			return l_isItemCreated;
			
			
		}
		
		#endregion 
		/// <summary>
		/// Runs the split check before writing, so the item lands in the file that will hold it,
		/// then uses the size that check returned for the drive-space check.
		/// </summary>
		private void Add(ref bool f_itemCreated, ref string FolderPath, GenericMessageItem f_messageItem, ref ItemInfo f_InfoObj)
		{
			Mail l_objMessageItem = null;
			Int64 l_mailItemSize = 0;
			SplitPSTIfMaxSizeExceeded(f_messageItem, out l_mailItemSize);

		    checkForDriveFull(l_mailItemSize);


            
            switch (f_messageItem.m_objIPMClassType)
			{ 
				case IPMClassType.EMAIL: 
					l_objMessageItem = (Mail)f_messageItem;
					string strFilepath = l_objMessageItem.m_strEMLFilePath;
					string strCid = null;
                    #region FolderPath Modification
					if (String.IsNullOrEmpty(FolderPath) == false)
					{
						// Rewrites special folder markers into display names, e.g.
						// "Mailbox/($Sent)/Archive" becomes "Mailbox/Sent Items/Archive"; this
						// renaming is applied only to email items.
						if (FolderPath.Contains("($Inbox)")) FolderPath = FolderPath.Replace("($Inbox)", "Inbox");
						if (FolderPath.Contains("($Sent)")) FolderPath = FolderPath.Replace("($Sent)", "Sent Items");
						if (FolderPath.Contains("($Drafts)")) FolderPath = FolderPath.Replace("($Drafts)", "Drafts");
					}
                    #endregion
                    // Email is saved against m_pstFileName, which may have just changed to a split
                    // file in the size check above.
                    f_itemCreated = saveSysEmailToPST(l_objMessageItem, strFilepath, FolderPath, m_pstFileName, out strCid,false);
					f_InfoObj.Subject = l_objMessageItem.Subject;
					f_InfoObj.Type = ItemType.MAIL;
					f_InfoObj.EmlPath = l_objMessageItem.m_strEMLFilePath;
					break;
                case IPMClassType.CONTACT:
					f_itemCreated = SaveContactToPST(f_messageItem,FolderPath);
					f_InfoObj.Type = ItemType.CONTACT;
					break;
                case IPMClassType.DISTLST:
					f_itemCreated = SaveDistListToPST(f_messageItem,FolderPath);
					f_InfoObj.Type = ItemType.DISTLIST;
					break;
                case IPMClassType.APPOINTMENT:
					f_itemCreated = SaveAppointmentToPST(f_messageItem,FolderPath);
					f_InfoObj.Type = ItemType.APPOINTMENT;

					// CR-135052 - PST creation - support for .ICS files
					AppointmentItem l_objAppointmentItem = (AppointmentItem)f_messageItem;
					// For appointments the ICS path is reported in the EmlPath slot of the event
					// data.
					f_InfoObj.EmlPath = l_objAppointmentItem.ICSPath;
					
					break;
                case IPMClassType.TASK:
					f_itemCreated = SaveTaskItemToPST(f_messageItem,FolderPath);
					f_InfoObj.Type = ItemType.TASK;
					break;
                case IPMClassType.NOTE:
					f_itemCreated = SaveNoteItemToPST(f_messageItem,FolderPath);
					f_InfoObj.Type = ItemType.NOTE;
					break;
                case IPMClassType.JOURNAL:
					f_itemCreated = SaveJournalItemToPST(f_messageItem,FolderPath);
					f_InfoObj.Type = ItemType.JOURNAL;
					break;
			
			}
			f_messageItem = null;

		} //Add

        /// <summary>
        /// Raises RaiseOnExportDriveFull while the drive holding m_pstFileName has less free space
        /// than the item needs.
        /// </summary>
        private void checkForDriveFull(long p_ItemSize)
        {
            try
            {
                #region Get The Drive Information
                string fileName = m_pstFileName;
                // Takes the first three characters as the drive root, e.g. "D:\Out\Mail.pst" gives
                // "D:\"; this assumes a drive-letter path.
                fileName = fileName.Substring(0, 3);

                System.IO.DriveInfo dinfo = new System.IO.DriveInfo(fileName);
                #endregion

                #region if drive full raise OnExportDriveFull()
                if (dinfo.TotalFreeSpace  < p_ItemSize)
                {
                    RaiseOnExportDriveFull();
                    // Checks again after the event, so the method only returns once free space is
                    // enough or an exception is logged.
                    checkForDriveFull(p_ItemSize);
                }
                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", "checkForDriveFull", " Exception :" + ex);
            }
        }
        #endregion

		/// <summary>
		/// The session is logged off and released only if it is logged on, while the store and
		/// folder are released whenever they are non-null.
		/// </summary>
		private void CloseExistingSession()
		{
			if ((m_RDOSessionForDest != null) && m_RDOSessionForDest.LoggedOn)
			{
				m_RDOSessionForDest.Logoff();
				ReleaseIfComObject(m_RDOSessionForDest);
				m_RDOSessionForDest = null;
			}
			if (null != m_RDOPstStoreDest)
			{
				ReleaseIfComObject(m_RDOPstStoreDest);
				m_RDOPstStoreDest = null;
			}
			if (null != m_RDOFolderDest)
			{
				ReleaseIfComObject(m_RDOFolderDest);
				m_RDOFolderDest = null;
			}
		}
		/// <summary>
		/// Adds an appointment to the folder at FolderPath, creating the folder if needed; the
		/// result is false only when an exception reaches the outer catch.
		/// </summary>
		private bool SaveAppointmentToPST(GenericMessageItem p_messageItem, string FolderPath)
		{
			const string e_strMethodName = "SaveAppointmentToPST";
			RDOFolder l_objFolder = null;
			RDOItems l_objItems = null;
			RDOAppointmentItem l_appItem = null;
			AppointmentItem l_AppointmentItem = null;
			string l_ICSPath = null;
			try
			{
				l_objFolder = CreateFolderIfNotPresent(FolderPath);
				   
				l_AppointmentItem = (AppointmentItem)p_messageItem;

				//-1052- CR-135052 - PST creation - support for .ICS files
				if(l_AppointmentItem!=null)
				{
					l_ICSPath = l_AppointmentItem.ICSPath;
					// Import from the ICS file is tried only when a path exists and the item is
					// under 50 × 1024 × 1024 = 52428800 bytes; otherwise setProperties fills the
					// item from its fields.
					if(!string.IsNullOrEmpty(l_ICSPath) && (l_AppointmentItem.Size < 50 * 1024 * 1024))
					{
						l_objItems = l_objFolder.Items;
						l_appItem = (RDOAppointmentItem)(l_objItems.Add(rdoItemType.olAppointmentItem));
						try
						{
							l_appItem.Import(l_ICSPath, rdoSaveAsType.olICal);
							l_appItem.Save();
						}
						catch
						{
							// A failed ICS import or save falls back to building the appointment
							// from properties.
							setProperties(l_AppointmentItem, l_objFolder);
						}
					}
					else
					{
						setProperties (l_AppointmentItem, l_objFolder);
					}
				}
				

			}
			catch (System.Exception ex)
			{
                m_objLogFile.LogError("RedemptionWriter", e_strMethodName, " Exception :" + ex);
				return false;
			}
			finally
			{
				// The folder, the new item and the items collection are all released here, on both
				// the success path and the failure path.
				if (null != l_objFolder)
				{
					ReleaseIfComObject(l_objFolder);
					l_objFolder = null;
				}
				if (null != l_appItem)
				{
					ReleaseIfComObject(l_appItem);
					l_appItem = null;
				}
				ReleaseIfComObject(l_objItems);
				l_AppointmentItem = null;
				l_ICSPath = null;
			}
			return true;
		}
	}
}
