namespace TORTEZA.Writer
{
	public enum ItemType
	{
		MAIL,
		CONTACT,
		DISTLIST,
		APPOINTMENT,
		TASK,
		NOTE,
		JOURNAL
	}

	//What the writer tells its host about one exported item
	public class ItemInfo
	{
		public string FolderPath;
		public string ReaderID;
		public string ErrorMsg;
		public string Subject;
		public ItemType Type;
		/// <summary>
		/// Also carries the ICS path for appointments imported from a file.
		/// </summary>
		public string EmlPath;
	}
}
