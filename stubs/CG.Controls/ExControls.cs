// Stand-in for the CG.Controls grid-control library, which cannot be had here.
// The previews only declare these fields and never create them: a plain ComboBox and CheckBox, nothing added.
using System.Windows.Forms;

namespace CG.Controls.Grid.DropDown
{
    public class ExComboBox : ComboBox
    {
    }
}

namespace CG.Controls.Grid.Checkbox
{
    public class ExCheckBox : CheckBox
    {
    }
}
