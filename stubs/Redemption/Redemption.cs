// Stand-in for Redemption, the COM library that writes Outlook .pst stores through MAPI and cannot run here.
// Written from RedemptionWriter's calls only. Its store is a plain text file at the PST path: each folder made
// and each item saved appends one line (folder path, item type, the item's values), so the file grows by what it stores.
using System;
using System.Collections.Generic;
using System.IO;

namespace Redemption
{
	public enum rdoStoreType { olStoreDefault, olStoreUnicode }

	public enum rdoItemType { olMailItem, olAppointmentItem, olContactItem, olTaskItem, olJournalItem, olNoteItem, olDistributionListItem }

	public enum rdoSaveAsType { olRFC822, olICal }

	public interface RDOSession
	{
		bool LoggedOn { get; }
		RDOPstStore LogonPstStore(string Path, rdoStoreType Format, string DisplayName, string Password, object Encryption);
		void Logoff();
	}

	public class RDOSessionClass : RDOSession
	{
		public bool LoggedOn { get; private set; }

		//Creates the store file when missing, reopens it when present
		public RDOPstStore LogonPstStore(string Path, rdoStoreType Format, string DisplayName, string Password, object Encryption)
		{
			RDOPstStore l_objStore = new RDOPstStore(Path);
			LoggedOn = true;
			return l_objStore;
		}

		public void Logoff()
		{
			LoggedOn = false;
		}
	}

	public class RDOPstStore
	{
		private string m_strPath;

		public RDOFolder IPMRootFolder { get; private set; }

		internal RDOPstStore(string p_strPath)
		{
			m_strPath = p_strPath;
			IPMRootFolder = new RDOFolder(this, null, String.Empty);
			if (!File.Exists(p_strPath))
			{
				File.WriteAllText(p_strPath, String.Empty);
				return;
			}
			//Rebuild the folder tree from the folder path that starts each stored line
			foreach (string l_strLine in File.ReadAllLines(p_strPath))
			{
				RDOFolder l_objFolder = IPMRootFolder;
				foreach (string l_strName in l_strLine.Split('\t')[0].Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
				{
					l_objFolder = l_objFolder.Folders.Item(l_strName) ?? l_objFolder.Folders.Create(l_strName);
				}
			}
		}

		//The stand-in's tree has no default folders to repair: folders are made as the writer asks for them
		public void ValidateIPMTree()
		{
		}

		internal void Write(params string[] p_strValues)
		{
			for (int i = 0; i < p_strValues.Length; i++)
			{
				p_strValues[i] = (p_strValues[i] ?? String.Empty).Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
			}
			File.AppendAllText(m_strPath, String.Join("\t", p_strValues) + Environment.NewLine);
		}
	}

	public class RDOFolder
	{
		internal RDOPstStore m_objStore;
		internal string m_strPath;

		public string Name { get; private set; }
		public RDOFolders Folders { get; private set; }
		public RDOItems Items { get; private set; }

		internal RDOFolder(RDOPstStore p_objStore, RDOFolder p_objParent, string p_strName)
		{
			m_objStore = p_objStore;
			m_strPath = (p_objParent == null || p_objParent.m_strPath.Length == 0) ? p_strName : p_objParent.m_strPath + "\\" + p_strName;
			Name = p_strName;
			Folders = new RDOFolders(this);
			Items = new RDOItems(this);
		}
	}

	public class RDOFolders
	{
		private RDOFolder m_objParent;
		private List<RDOFolder> m_lstFolders = new List<RDOFolder>();

		internal RDOFolders(RDOFolder p_objParent)
		{
			m_objParent = p_objParent;
		}

		//The subfolder of that name, or null
		public RDOFolder Item(string Name)
		{
			return m_lstFolders.Find(l_objFolder => String.Equals(l_objFolder.Name, Name, StringComparison.OrdinalIgnoreCase));
		}

		public RDOFolder Add(string Name)
		{
			RDOFolder l_objFolder = Create(Name);
			m_objParent.m_objStore.Write(l_objFolder.m_strPath, "Folder");
			return l_objFolder;
		}

		internal RDOFolder Create(string p_strName)
		{
			RDOFolder l_objFolder = new RDOFolder(m_objParent.m_objStore, m_objParent, p_strName);
			m_lstFolders.Add(l_objFolder);
			return l_objFolder;
		}
	}

	public class RDOItems
	{
		private RDOFolder m_objFolder;

		internal RDOItems(RDOFolder p_objFolder)
		{
			m_objFolder = p_objFolder;
		}

		public RDOMail Add(rdoItemType Type)
		{
			RDOMail l_objItem;
			if (Type == rdoItemType.olAppointmentItem) l_objItem = new RDOAppointmentItem();
			else if (Type == rdoItemType.olDistributionListItem) l_objItem = new RDODistListItem();
			else l_objItem = new RDOMail();
			l_objItem.m_objFolder = m_objFolder;
			l_objItem.m_itemType = Type;
			return l_objItem;
		}
	}

	public class RDOMail
	{
		internal RDOFolder m_objFolder;
		internal rdoItemType m_itemType;
		private string m_strImported;

		public string Subject { get; set; }
		public string Body { get; set; }

		//Reads the named file; throws when it is missing
		public void Import(string Path, rdoSaveAsType Type)
		{
			m_strImported = File.ReadAllText(Path);
		}

		public void Save()
		{
			List<string> l_lstValues = new List<string> { m_objFolder.m_strPath, m_itemType.ToString(), "Subject=" + Subject, "Body=" + Body };
			AddValues(l_lstValues);
			if (m_strImported != null) l_lstValues.Add("Imported=" + m_strImported);
			m_objFolder.m_objStore.Write(l_lstValues.ToArray());
		}

		protected virtual void AddValues(List<string> p_lstValues)
		{
		}
	}

	public class RDOAppointmentItem : RDOMail
	{
		public string Location { get; set; }
		public DateTime Start { get; set; }
		public DateTime End { get; set; }
		public bool AllDayEvent { get; set; }

		protected override void AddValues(List<string> p_lstValues)
		{
			p_lstValues.Add("Location=" + Location);
			p_lstValues.Add("Start=" + Start.ToString("s"));
			p_lstValues.Add("End=" + End.ToString("s"));
			p_lstValues.Add("AllDayEvent=" + AllDayEvent);
		}
	}

	public class RDODistListItem : RDOMail
	{
		private List<string> m_lstMembers = new List<string>();

		public void AddMember(string Address)
		{
			m_lstMembers.Add(Address);
		}

		protected override void AddValues(List<string> p_lstValues)
		{
			p_lstValues.Add("Members=" + String.Join(";", m_lstMembers));
		}
	}
}
