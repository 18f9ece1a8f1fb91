/*
 * A UserControl subclass that adds no members to the Windows Forms base.
 */
using System.Windows.Forms;

namespace SysFramework.Tools.SysMVPCommon
{
    public class MVPUserControlView : UserControl
    {
    }
}
