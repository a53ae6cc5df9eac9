/*
 * A WinForms user control lets the user pick a certificate, either through a selector for one
 * already registered in Windows or from a file plus password, and exposes it through Certificado.
 * The checked radio button decides which path the button click takes and which file controls are
 * shown. HabilitarControlesCertificadoPorArquivo keeps the visibility and the enabled state of the
 * password box in step with the choice and the path text. For a file, the certificate is loaded
 * only when ValideSenhaCertificado succeeds, either right after the file is chosen or when focus
 * leaves the password box. AlteraStatusCertificado then updates the status label and the details
 * tab.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace GalraRex.NFSe
{
    public partial class ucSelecionaCertificado: UserControl
    {
        /// <summary>
        /// Serves both as the path box's placeholder and as the marker that no file was chosen. It
        /// must match the designer's initial Text exactly, or the password box is enabled before
        /// any file is picked.
        /// </summary>
        private const string CERTIFICADO_NAO_SELECIONADO = "Clique no botão 'Selecionar certificado' para localizar o diretório";
        /// <summary>
        /// Used as the dialog's starting folder when the path box holds no existing file.
        /// </summary>
        private const string MY_COMPUTER = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";

        public ucSelecionaCertificado()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the controls exist. With the installed option
            // checked by default, this call hides the file controls.
            HabilitarControlesCertificadoPorArquivo();
            AlteraStatusCertificado(EStatusCertificado.naoSelecionado);
        }

        public X509Certificate2 Certificado { get; set; }

        /// <summary>
        /// Only selecionado enables the details tab and refreshes its text; the other two states
        /// disable it. Any value outside the three cases leaves the display unchanged.
        /// </summary>
        private void AlteraStatusCertificado(EStatusCertificado statusCertificado)
        {
            switch (statusCertificado)
            {
                case (EStatusCertificado.selecionado):
                    lblStatusCertificado.Text = "Certificado selecionado";
                    lblStatusCertificado.ForeColor = System.Drawing.Color.LimeGreen;
                    this.tabPage2.Enabled = true;
                    DemonstreDadosCertificado();
                    break;
                case (EStatusCertificado.naoSelecionado):
                    lblStatusCertificado.Text = "Certificado não selecionado";
                    lblStatusCertificado.ForeColor = System.Drawing.Color.FromArgb(0xc0, 0x00, 0x00);
                    this.tabPage2.Enabled = false;
                    break;
                case (EStatusCertificado.senhaNaoInformada) :
                    lblStatusCertificado.Text = "Senha do certificado não informada";
                    lblStatusCertificado.ForeColor = System.Drawing.Color.FromArgb(0xc0, 0x00, 0x00);
                    this.tabPage2.Enabled = false;
                    break;
            }
        }

        private void HabilitarControlesCertificadoPorArquivo()
        {
            // Chained assignment: all five file-related controls are visible exactly when the file
            // option is checked.
            txtDiretorioCertificado.Visible = lblDiretorioDoCertificado.Visible = lblInformacoesCertificadoArquivo.Visible = txtSenhaCertificado.Visible = lblSenhaDoCertificado.Visible = rbCertificadoArquivo.Checked;

            bool ehHabilitado = false;

            // For example, with the file option checked and the placeholder still in the box,
            // ehHabilitado stays false, the password stays disabled and the "no file selected"
            // warning appears.
            if (rbCertificadoArquivo.Checked && txtDiretorioCertificado.Text != CERTIFICADO_NAO_SELECIONADO)
                ehHabilitado = true;

            txtSenhaCertificado.Enabled = ehHabilitado;
            lblSenhaDoCertificado.Enabled = ehHabilitado;

            lblNenhumArquivoCertificadoSelecionado.Visible = !ehHabilitado && rbCertificadoArquivo.Checked;
        }

        private void btSelecionarCertificado_Click(object sender, EventArgs e)
        {
            OpenFileDialog seuOpendFileDialog = new OpenFileDialog();

            if (rbCertificadoInstalado.Checked)
            {
                var seuCertificado = new NFe.Certificado.CertificadoDigital();
                if (seuCertificado.SelecionarCertificado())
                {
                    // If the selector returns false, Certificado and the status keep their
                    // previous values.
                    Certificado = new X509Certificate2(seuCertificado.oCertificado);
                    AlteraStatusCertificado(EStatusCertificado.selecionado);
                }
            }
            else
            {
                // Reopens the dialog at the previous file if it still exists. The placeholder is
                // not a file, so the first time falls back to MY_COMPUTER.
                if (File.Exists(txtDiretorioCertificado.Text))
                {
                    FileInfo info = new FileInfo(txtDiretorioCertificado.Text);
                    seuOpendFileDialog.InitialDirectory = info.DirectoryName;
                    seuOpendFileDialog.FileName = txtDiretorioCertificado.Text;
                }
                else
                {
                    seuOpendFileDialog.InitialDirectory = MY_COMPUTER;
                    seuOpendFileDialog.FileName = null;
                }

                if (seuOpendFileDialog.ShowDialog() == DialogResult.OK)
                {
                    txtDiretorioCertificado.Text = seuOpendFileDialog.FileName;
                    // Refreshes the controls first so the password box is enabled for the new
                    // path. Any failed validation, including a wrong password, is then shown as
                    // senhaNaoInformada.
                    HabilitarControlesCertificadoPorArquivo();

                    if (ValideSenhaCertificado())
                        AlteraStatusCertificado(EStatusCertificado.selecionado);
                    else
                        AlteraStatusCertificado(EStatusCertificado.senhaNaoInformada);
                }
            }
        }
        /// <summary>
        /// Switching options raises both CheckedChanged events, so the refresh runs twice. It only
        /// reads current state, so the result is the same.
        /// </summary>
        private void rbCertificadoInstalado_CheckedChanged(object sender, EventArgs e)
        {
            HabilitarControlesCertificadoPorArquivo();
        }

        private void rbCertificadoArquivo_CheckedChanged(object sender, EventArgs e)
        {
            HabilitarControlesCertificadoPorArquivo();
        }

        /// <summary>
        /// Does nothing when Certificado is null. dias.Days truncates toward zero: 10 days 5 hours
        /// left gives "Faltam 10 dias", and an expiry 3.5 days ago gives -3, shown as 3.
        /// </summary>
        private void DemonstreDadosCertificado()
        {
            if (Certificado != null)
            {
                DateTime dataAtual = DateTime.Now;
                TimeSpan dias = Certificado.NotAfter.Subtract(dataAtual);

                string diasParaVencer;

                if (dias.Days > 0)
                    diasParaVencer = "Faltam " + dias.Days + " dias para vencer o certificado.";
                else
                    diasParaVencer = "Certificado vencido a " + dias.Days * -1 + " dias.";

                // The multiline TextBox needs CRLF for line breaks. The text lists the subject,
                // the validity range with the remaining-days line, and the thumbprint.
                txtDetalhesCertificado.Text = "[Sujeito]\r\n" + Certificado.Subject + "\r\n\r\n[Validade]\r\n" +
                    Certificado.NotBefore + " à " + Certificado.NotAfter + "\r\n" + diasParaVencer + "\r\n\r\n" +
                    "[ThumbPrint]\r\n" + Certificado.Thumbprint;
            }
        }

        private void txtSenhaCertificado_Leave(object sender, EventArgs e)
        {
            // Only success changes the status; on failure the box already shows an error and
            // Certificado is null.
            if (ValideSenhaCertificado())
            {
                DemonstreDadosCertificado();
                AlteraStatusCertificado(EStatusCertificado.selecionado);
            }
        }

        private bool ValideSenhaCertificado()
        {
            bool senhaCorreta;
            // With the installed option checked, returns false and leaves Certificado untouched.
            if (rbCertificadoArquivo.Checked)
            {
                try
                {
                    // Opening the file with the typed password throws on a wrong password or an
                    // unreadable file. Every exception counts as a failed password. On failure,
                    // Certificado is cleared.
                    Certificado = new X509Certificate2(txtDiretorioCertificado.Text, txtSenhaCertificado.Text);
                    senhaCorreta = true;
                }
                catch (Exception)
                {
                    // The error message replaces the typed text; txtSenhaCertificado_Enter clears
                    // exactly these two strings.
                    if (txtSenhaCertificado.Text == "")
                        txtSenhaCertificado.Text = "Senha não informada";
                    else
                        txtSenhaCertificado.Text = "Senha incorreta!";

                    txtSenhaCertificado.ForeColor = System.Drawing.Color.Red;
                    Certificado = null;
                    senhaCorreta = false;
                }
            }
            else
                return false;


            return senhaCorreta;

        }

        private void txtSenhaCertificado_Enter(object sender, EventArgs e)
        {
            txtSenhaCertificado.ForeColor = System.Drawing.Color.Black;
            // Clears only the two error messages, so a typed password survives re-entering the
            // box. The colour reset undoes the red set on failure.
            if (txtSenhaCertificado.Text == "Senha não informada" || txtSenhaCertificado.Text == "Senha incorreta!")
                txtSenhaCertificado.Text = "";

        }
    }
}
