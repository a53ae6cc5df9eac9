// Stand-in for the UniNFe library (not the real library): lets the user pick a valid certificate
// of the personal store (CurrentUser\My) in a dialog.
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace NFe.Certificado
{
    public class CertificadoDigital
    {
        public X509Certificate2 oCertificado { get; private set; }

        /// <summary>True when the user chose a certificate (then in oCertificado).</summary>
        public bool SelecionarCertificado()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection validos = store.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
            store.Close();

            using (Form janela = new Form { Text = "Certificados digitais", Width = 560, Height = 320, StartPosition = FormStartPosition.CenterParent })
            {
                ListView lista = new ListView { Name = "lstCertificados", View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Dock = DockStyle.Fill };
                lista.Columns.Add("Emitido para", 220);
                lista.Columns.Add("Emitido por", 180);
                lista.Columns.Add("Validade", 120);
                foreach (X509Certificate2 c in validos)
                    lista.Items.Add(new ListViewItem(new[] { c.GetNameInfo(X509NameType.SimpleName, false), c.GetNameInfo(X509NameType.SimpleName, true), c.NotAfter.ToShortDateString() }) { Tag = c });

                FlowLayoutPanel botoes = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                Button cancelar = new Button { Name = "btCancelar", Text = "Cancelar", DialogResult = DialogResult.Cancel };
                Button ok = new Button { Name = "btOk", Text = "OK", DialogResult = DialogResult.OK };
                botoes.Controls.AddRange(new Control[] { cancelar, ok });
                janela.Controls.Add(lista);
                janela.Controls.Add(botoes);
                janela.AcceptButton = ok;
                janela.CancelButton = cancelar;

                if (janela.ShowDialog() != DialogResult.OK || lista.SelectedItems.Count == 0)
                    return false;
                oCertificado = (X509Certificate2)lista.SelectedItems[0].Tag;
                return true;
            }
        }
    }
}
