using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using GalraRex.NFSe;
using GalraRex.NFSe.Service;

namespace ExemploNFSe
{
    /// <summary>
    /// Example: what the host's sales screen does with the NFS-e library: takes the certificate
    /// (with "--selecionar", from the picker ucSelecionaCertificado), configures UniNFe for the
    /// company at start-up, and issues the NFS-e of a sale of two services, which the
    /// municipality's stand-in answers with the invoice number.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            using (AmbienteNfse ambiente = new AmbienteNfse(Path.Combine(Path.GetTempPath(), "nfse-exemplo")))
            {
                ContextoNFse.Certificado = args.Length > 0 && args[0] == "--selecionar" ? SelecioneCertificado() : ambiente.Certificado;

                VendaDeServicos venda = new VendaDeServicos(DateTime.Now.Ticks % 1000000, "33009911002506", EIncidenciaTributaria.RegimeNormal);
                AdapterSabreUninfse.CriarConfiguracoes(venda.Venda.Empresa, ContextoNFse.Certificado);

                new NotaFiscalEletronicaServicoGoiania { Venda = venda.Venda, Servicos = venda.Servicos }.GerarNotaFiscalEletronicaServico();

                if (ContextoNFse.ResultadoValidacaoXml == "")
                    Console.WriteLine("NFS-e " + NumeroNfse() + " gerada para o RPS " + venda.Venda.NumeroNota + ".");
                else
                    Console.WriteLine("O município recusou o RPS:\n" + ContextoNFse.ResultadoValidacaoXml);
            }
        }

        /// <summary>The number of the NFS-e in the answer UniNFe wrote to the company's PastaRetorno.</summary>
        public static string NumeroNfse()
        {
            XmlDocument resposta = new XmlDocument();
            resposta.Load(Path.Combine(ContextoNFse.Empresa.PastaRetorno, Path.GetFileNameWithoutExtension(ContextoNFse.ArquivoXml) + "-ret.xml"));
            return resposta.GetElementsByTagName("Numero")[0].InnerText;
        }

        /// <summary>The picker in a window; the certificate chosen when the user presses OK.</summary>
        public static X509Certificate2 SelecioneCertificado()
        {
            using (Form janela = JanelaCertificado())
                return janela.ShowDialog() == DialogResult.OK ? ((ucSelecionaCertificado)janela.Controls["seletor"]).Certificado : null;
        }

        public static Form JanelaCertificado()
        {
            Form janela = new Form { Text = "Certificado digital da NFS-e", ClientSize = new System.Drawing.Size(400, 360) };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            janela.Controls.Add(new ucSelecionaCertificado { Name = "seletor", Dock = DockStyle.Fill });
            janela.Controls.Add(ok);
            janela.AcceptButton = ok;
            return janela;
        }
    }
}
