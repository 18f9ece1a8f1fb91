using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

//The controls share one X display
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    //Shows a control in a form as a host does: a DateTimePicker formats its Text only once it has a handle
    internal static class Host
    {
        /// <summary>
        /// Call this inside a using block: disposing the returned form also disposes the control.
        /// </summary>
        public static Form Show(Control p_objControl)
        {
            //The previews write day names in the current culture: pin it
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            Form l_objForm = new Form { ClientSize = p_objControl.Size };
            l_objForm.Controls.Add(p_objControl);
            l_objForm.Show();
            // Processes the messages Show queued before the test reads any control.
            Application.DoEvents();
            return l_objForm;
        }

        public static string Text(Control p_objRoot, string p_strName)
        {
            return Find<Control>(p_objRoot, p_strName).Text;
        }

        public static T Find<T>(Control p_objRoot, string p_strName) where T : Control
        {
            // Searches all descendants and takes the first match; an unknown name throws
            // IndexOutOfRangeException and a wrong T throws InvalidCastException.
            return (T)p_objRoot.Controls.Find(p_strName, true)[0];
        }
    }
}
