/*
 * Each label text is looked up again on every property read, with nothing cached here, so a read
 * made after the UI culture changes returns that culture's text. The nested classes group the keys
 * for the task preview and the calendar preview. Each key is a string literal that matches its
 * property name.
 */
using System.Globalization;
using System.Resources;

namespace SysPreviewControls.Classes
{
    //Display texts of the previews, from ResourceFetcher.resx for the current UI culture
    public class ResourceFetcher
    {
        /// <summary>
        /// Built from the type, it looks for resources named after this class's full name in its
        /// assembly; one instance is shared by every property.
        /// </summary>
        private static ResourceManager m_objResourceManager = new ResourceManager(typeof(ResourceFetcher));

        /// <summary>
        /// ResourceManager returns null for a key missing from the culture and its fallbacks, and
        /// throws MissingManifestResourceException when no resources of that name exist.
        /// </summary>
        private static string GetString(string p_strName)
        {
            return m_objResourceManager.GetString(p_strName, CultureInfo.CurrentUICulture);
        }

        public class TaskOtherProperty
        {
            /// <summary>
            /// The key literal is written apart from the property name; if the two drift apart, the
            /// property fetches another text or null.
            /// </summary>
            public static string TASK_HEADER_SUBJECT { get { return GetString("TASK_HEADER_SUBJECT"); } }
            public static string TASK_HEADER_START_DATE { get { return GetString("TASK_HEADER_START_DATE"); } }
            public static string TASK_HEADER_STATUS { get { return GetString("TASK_HEADER_STATUS"); } }
            public static string TASK_HEADER_DUE_DATE { get { return GetString("TASK_HEADER_DUE_DATE"); } }
            public static string TASK_HEADER_PRIORITY { get { return GetString("TASK_HEADER_PRIORITY"); } }
            public static string TASK_HEADER_PERCENT_COMPLETE { get { return GetString("TASK_HEADER_PERCENT_COMPLETE"); } }
            public static string TASK_HEADER_REMINDER { get { return GetString("TASK_HEADER_REMINDER"); } }
            public static string TASK_HEADER_OWNER { get { return GetString("TASK_HEADER_OWNER"); } }
            public static string TASK_HEADER_RECURRENCE { get { return GetString("TASK_HEADER_RECURRENCE"); } }
            public static string TASK_HEADER_ATTACHMENTS { get { return GetString("TASK_HEADER_ATTACHMENTS"); } }
        }

        public class CalendarOtherProperty
        {
            public static string CALENDAR_HEADER_SUBJECT { get { return GetString("CALENDAR_HEADER_SUBJECT"); } }
            public static string CALENDAR_HEADER_LOCATION { get { return GetString("CALENDAR_HEADER_LOCATION"); } }
            public static string CALENDAR_HEADER_START_TIME { get { return GetString("CALENDAR_HEADER_START_TIME"); } }
            public static string CALENDAR_HEADER_END_TIME { get { return GetString("CALENDAR_HEADER_END_TIME"); } }
            public static string CALENDAR_HEADER_RECURRENCE { get { return GetString("CALENDAR_HEADER_RECURRENCE"); } }
            /// <summary>
            /// This key is singular while the task key is TASK_HEADER_ATTACHMENTS; the resource
            /// file must use each spelling as written.
            /// </summary>
            public static string CALENDAR_HEADER_ATTACHMENT { get { return GetString("CALENDAR_HEADER_ATTACHMENT"); } }
            public static string CALENDAR_HEADER_ALLDAYEVENT { get { return GetString("CALENDAR_HEADER_ALLDAYEVENT"); } }
        }
    }
}
