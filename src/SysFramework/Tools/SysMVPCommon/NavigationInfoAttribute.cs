/*
 * Attribute applied only to classes, carrying a navigation name and a parent container name as
 * plain strings.
 */
using System;
using System.Windows.Forms;

namespace SysFramework.Tools.SysMVPCommon
{
    [AttributeUsage(AttributeTargets.Class)]
    public class NavigationInfoAttribute : Attribute
    {
        string name, parentcontainer;
        public string Name { get => name; set => name = value; }
        public string ParentContainer { get => parentcontainer; set => parentcontainer = value; }

        /// <summary>
        /// Both values are stored as given, null included, and can be replaced later through the
        /// property setters.
        /// </summary>
        public NavigationInfoAttribute(string name, string parentcontainer)
        {
            Name = name;
            ParentContainer = parentcontainer;
        }
    }
}
