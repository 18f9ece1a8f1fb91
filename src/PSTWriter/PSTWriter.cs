/*
 * Abstract base for writers that add folders and items to a store and report each item through
 * success, failure and drive-full events.
 */
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;

namespace PSTWriter
{
	public abstract class PSTWriter
	{
		public delegate void ExportStatus(ItemInfo p_objItemInfo);
		public delegate void ExportDriveFull();

		public event ExportStatus OnExportSuccess;
		public event ExportStatus OnExportFailure;
		public event ExportDriveFull OnExportDriveFull;

		public abstract bool AddFolder(Folder p_objFolder);
		public abstract bool AddFolderItems(Folder p_objFolder, GenericMessageItem[] p_objItems);
		public abstract bool AddFolderItems(Folder p_objFolder, CreateParams[] p_objParams);
		public abstract bool AddItem(Folder p_objFolder, CreateParams p_objParams);

		/// <summary>
		/// C# lets only the declaring class invoke an event, so derived writers call these methods
		/// instead; each does nothing when no handler is attached.
		/// </summary>
		protected void RaiseOnExportSuccess(ItemInfo p_objItemInfo)
		{
			if (OnExportSuccess != null) OnExportSuccess(p_objItemInfo);
		}

		protected void RaiseOnExportFailure(ItemInfo p_objItemInfo)
		{
			if (OnExportFailure != null) OnExportFailure(p_objItemInfo);
		}

		protected void RaiseOnExportDriveFull()
		{
			if (OnExportDriveFull != null) OnExportDriveFull();
		}
	}
}
