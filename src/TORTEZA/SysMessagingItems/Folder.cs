using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// With the Serializable attribute, all of these public fields go into the serialized form, so
    /// renaming or retyping one changes that form.
    /// </summary>
    [Serializable]
    public class Folder
    {
        public string m_strMailboxName;
        public string m_strFolderName;
        public string m_parentFolderID;
        /// <summary>
        /// No constructor sets this path or m_FolderType, so both keep their default values until
        /// assigned directly.
        /// </summary>
        public string m_folderPath;
        public FolderID m_objFolderID;
        public FolderType m_FolderType;

        /// <summary>
        /// The four-argument constructor relies on this initializer, so folders it builds are never
        /// system folders.
        /// </summary>
        public bool m_isSystemFolder=false;

        /// <summary>
        /// Only the three name strings become empty; m_folderPath stays null and the ID keeps its
        /// default.
        /// </summary>
        public Folder()
        {
            m_strMailboxName = String.Empty;
            m_strFolderName = String.Empty;
            m_parentFolderID = String.Empty;
        }

        public Folder(FolderID p_objFolderID, string p_strMailboxName, string p_parentFolderID, string p_strFolderName)
        {
            m_objFolderID = p_objFolderID;
            m_strMailboxName = p_strMailboxName;
            m_parentFolderID = p_parentFolderID;
            m_strFolderName = p_strFolderName;
        }

        public Folder(FolderID p_objFolderID, string p_strMailboxName, string p_parentFolderID, string p_strFolderName, bool p_isSystemFolder)
        {
            m_objFolderID = p_objFolderID;
            m_strMailboxName = p_strMailboxName;
            m_parentFolderID = p_parentFolderID;
            m_strFolderName = p_strFolderName;
            m_isSystemFolder = p_isSystemFolder;
        }
    }
}
