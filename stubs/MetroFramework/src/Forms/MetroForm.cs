// Stand-in for MetroFramework's MetroForm: a standard Form whose border and resizing follow the
// Metro properties the screens set.
using System.Windows.Forms;

namespace MetroFramework.Forms
{
    /// <summary>
    /// The form border styles; values of the WinForms BorderStyle, so that inside a MetroForm the
    /// name BorderStyle still reaches the WinForms type (BorderStyle.None, BorderStyle.FixedSingle).
    /// </summary>
    public static class MetroFormBorderStyle
    {
        public const BorderStyle None = System.Windows.Forms.BorderStyle.None;
        public const BorderStyle FixedSingle = System.Windows.Forms.BorderStyle.FixedSingle;
    }

    public enum MetroFormShadowType
    {
        None
    }

    public class MetroForm : Form
    {
        private BorderStyle borderStyle = MetroFormBorderStyle.None;
        private bool resizable = true;

        public MetroForm()
        {
            AtualizarBorda();
        }

        public BorderStyle BorderStyle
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
