// Stand-in for MetroFramework's controls: each one is the standard WinForms control with the
// Metro-only properties the screens set (selection cue, custom colours, scrollbar look).
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    /// <summary>
    /// This stub has no Tall size, unlike MetroFramework's MetroLabelSize.
    /// </summary>
    public enum MetroLabelSize
    {
        Small,
        Medium
    }

    public enum MetroLabelWeight
    {
        Light,
        Bold
    }
}

namespace MetroFramework.Controls
{
    public class MetroLabel : Label
    {
        private MetroLabelSize fontSize = MetroLabelSize.Medium;
        private MetroLabelWeight fontWeight = MetroLabelWeight.Light;

        public MetroLabel()
        {
            AtualizarFonte();
        }

        public MetroLabelSize FontSize
        {
            get { return fontSize; }
            set { fontSize = value; AtualizarFonte(); }
        }

        public MetroLabelWeight FontWeight
        {
            get { return fontWeight; }
            set { fontWeight = value; AtualizarFonte(); }
        }

        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }

        private void AtualizarFonte()
        {
            float tamanho = fontSize == MetroLabelSize.Small ? 9F : 11F;
            // Light draws as regular Segoe UI in this stub, where MetroFramework uses its light
            // face.
            Font = new Font("Segoe UI", tamanho, fontWeight == MetroLabelWeight.Bold ? FontStyle.Bold : FontStyle.Regular);
        }
    }

    public class MetroComboBox : ComboBox
    {
        public MetroComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public bool UseSelectable { get; set; }
    }

    public class MetroCheckBox : CheckBox
    {
        public bool UseSelectable { get; set; }
    }

    /// <summary>
    /// This stub is a plain DataGridView, without MetroFramework's Metro styling.
    /// </summary>
    public class MetroGrid : DataGridView
    {
    }

    public class MetroTabControl : TabControl
    {
        public bool UseSelectable { get; set; }
    }

    public class MetroTabPage : TabPage
    {
        /// <summary>
        /// These scrollbar settings are only stored in this stub, and the page keeps the standard
        /// WinForms scrollbars.
        /// </summary>
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
    }
}
