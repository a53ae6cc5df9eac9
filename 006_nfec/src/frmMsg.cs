using System.Windows.Forms;

namespace nfec
{
    /// <summary>
    /// Dialog for long messages (the registry and XML validation reports): the caller sets the
    /// caption and the text of txtMsg, then shows it modally; OK closes it.
    /// </summary>
    class frmMsg : Form
    {
        public TextBox txtMsg = new TextBox();

        public frmMsg()
        {
            txtMsg.Multiline = true;
            txtMsg.ReadOnly = true;
            txtMsg.ScrollBars = ScrollBars.Vertical;
            txtMsg.Dock = DockStyle.Fill;

            Button btnOk = new Button();
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Dock = DockStyle.Bottom;

            Controls.Add(txtMsg);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            StartPosition = FormStartPosition.CenterScreen;
            Width = 600;
            Height = 400;
        }
    }
}
