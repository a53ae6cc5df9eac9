// Stand-in for MetroFramework's MetroForm: a standard Form whose border and resizing follow the
// Metro properties the screens set.
using System.Windows.Forms;

namespace MetroFramework.Forms
{
    public enum MetroFormBorderStyle
    {
        None,
        FixedSingle
    }

    public enum MetroFormShadowType
    {
        None,
        Flat,
        DropShadow,
        SystemShadow,
        AeroShadow
    }

    public class MetroForm : Form
    {
        private MetroFormBorderStyle borderStyle = MetroFormBorderStyle.None;
        private bool resizable = true;

        public MetroForm()
        {
            AtualizarBorda();
        }

        public MetroFormBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; AtualizarBorda(); }
        }

        public bool Resizable
        {
            get { return resizable; }
            set { resizable = value; AtualizarBorda(); }
        }

        public MetroFormShadowType ShadowType { get; set; }

        private void AtualizarBorda()
        {
            FormBorderStyle = resizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
        }
    }
}
