// Stand-in for DevExpress.XtraEditors (DevExpress is not served by any registry): the screens import
// the editors' namespace; its text editor is the standard TextBox.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
    }
}
