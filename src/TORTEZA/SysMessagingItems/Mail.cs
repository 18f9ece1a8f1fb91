/*
 * Mail item carrying the path of its EML file; its constructor sets EMAIL.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    [Serializable]
    public class Mail : GenericMessageItem
    {
        public string m_strEMLFilePath;

        public Mail()
        {
            m_objIPMClassType = IPMClassType.EMAIL;
        }
    }
}
