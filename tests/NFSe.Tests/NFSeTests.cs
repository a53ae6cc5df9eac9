/*
 * Tests NFS-e issuing against one shared environment from the AmbienteDeTeste fixture. Those are
 * its temp folder, test certificate and the UniNFe configuration written once per class. The tests
 * cover the XML that MapeadorXmlNfse generates for a sale, the configuration files on disk, and a
 * send that succeeds and one that is refused. A final test drives the certificate picker through
 * its modal dialogs with a polling UI timer. Several tests read and write the static ContextoNFse,
 * so they depend on the state the fixture left there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using ExemploNFSe;
using GalraRex.NFSe;
using GalraRex.NFSe.Service;
using NFe.Components;
using Xunit;

namespace NFSe.Tests
{
    /// <summary>
    /// The NFS-e of a sale of two services, as the example issues it: the GerarNfseEnvio file, UniNFe's
    /// configuration, the sending to the municipality's stand-in, and the certificate picker.
    /// </summary>
    public class NFSeTests : IClassFixture<AmbienteDeTeste>
    {
        readonly AmbienteDeTeste amb;

        /// <summary>
        /// IClassFixture creates one AmbienteDeTeste for the whole class and hands that same
        /// instance to every test.
        /// </summary>
        public NFSeTests(AmbienteDeTeste amb)
        {
            this.amb = amb;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void XmlDaVendaTemTotaisEImpostos(bool simplesNacional)
        {
            VendaDeServicos venda = new VendaDeServicos(10, "33009911002506", simplesNacional ? EIncidenciaTributaria.SimplesNacional : EIncidenciaTributaria.RegimeNormal);
            // bool.ToString gives "False" or "True", so each theory case writes its own file.
            string arquivo = Path.Combine(amb.Ambiente.Pasta, "venda-" + simplesNacional + ".xml");

            new MapeadorXmlNfse(new ServiceNfse(venda.Servicos, venda.Venda), arquivo, amb.Ambiente.Certificado).Gerar();

            XmlDocument xml = new XmlDocument();
            xml.Load(arquivo);
            // XmlNodeList's indexer returns null for a missing element, so an absent tag yields
            // null instead of throwing.
            Func<string, string> valor = nome => xml.GetElementsByTagName(nome)[0]?.InnerText;
            Assert.Equal("400.00", valor("ValorServicos"));
            // On 400.00, PIS of 2.60 is 0.65% and COFINS of 12.00 is 3%.
            Assert.Equal("2.60", valor("ValorPis"));
            Assert.Equal("12.00", valor("ValorCofins"));
            Assert.Equal("0.00", valor("DescontoIncondicionado"));
            // The provider that opts for the Simples Nacional sends no rate.
            Assert.Equal(simplesNacional ? null : "5.00", valor("Aliquota"));
            // Each service description is followed by a newline, the last one included.
            Assert.Equal("Consultoria em sistemas\nInstalação de rede\n", valor("Discriminacao"));
            Assert.Equal("010701", valor("CodigoTributacaoMunicipio"));
            // local-name() ignores the namespace, and exactly one InscricaoMunicipal must sit
            // anywhere under Tomador.
            Assert.Equal(1, xml.GetElementsByTagName("Tomador")[0].SelectNodes(".//*[local-name()='InscricaoMunicipal']").Count);
        }

        [Fact]
        public void ConfiguracaoGravada()
        {
            string pastaNfse = Path.Combine(amb.Ambiente.Pasta, "nfse");
            // The return folder must lie directly inside the environment's nfse folder.
            Assert.Equal(pastaNfse, Path.GetDirectoryName(ContextoNFse.Empresa.PastaRetorno));
            Assert.True(Directory.Exists(ContextoNFse.Empresa.PastaEnviado));

            XmlDocument empresa = new XmlDocument();
            empresa.Load(Path.Combine(pastaNfse, "EMPRESA", "GalraRex.NFSeConfig.xml"));
            Assert.Equal("11222333000181", empresa.DocumentElement["CNPJ"].InnerText);
            Assert.Equal("1", empresa.DocumentElement["tpAmb"].InnerText);
            Assert.Equal("CN=NFSE TESTE", empresa.DocumentElement["Certificado"].InnerText);
            // The certificate is recorded by subject, and no password element is written.
            Assert.Null(empresa.DocumentElement["CertificadoSenha"]);
            // The fixture deletes both UniNFe files before configuring, so their content here
            // comes from this run's configuration.
            Assert.Contains("<TipoAplicativo>Nfse</TipoAplicativo>", File.ReadAllText(Path.Combine(Propriedade.PastaExecutavel, "UniNfeConfig.xml")));
            Assert.Contains("CNPJ=\"11222333000181\"", File.ReadAllText(Path.Combine(Propriedade.PastaExecutavel, "UniNfeEmpresa.xml")));
        }

        [Fact]
        public void NotaEnviadaRecebeNumero()
        {
            VendaDeServicos venda = new VendaDeServicos(20, "33009911002506", EIncidenciaTributaria.RegimeNormal);

            new NotaFiscalEletronicaServicoGoiania { Venda = venda.Venda, Servicos = venda.Servicos }.GerarNotaFiscalEletronicaServico();

            // An empty validation result means the RPS was accepted, and the note then has a
            // positive number.
            Assert.Equal("", ContextoNFse.ResultadoValidacaoXml);
            Assert.True(long.Parse(Program.NumeroNfse()) > 0);
        }

        [Fact]
        public void RpsRecusadoDevolveMensagens()
        {
            // This taker CNPJ differs from the other sales' only in its last digit, and the send
            // is expected to be refused with E04.
            VendaDeServicos venda = new VendaDeServicos(30, "33009911002507", EIncidenciaTributaria.RegimeNormal);

            new NotaFiscalEletronicaServicoGoiania { Venda = venda.Venda, Servicos = venda.Servicos }.GerarNotaFiscalEletronicaServico();

            Assert.StartsWith("E04 - CPF/CNPJ do tomador inválido. - Informe o CPF", ContextoNFse.ResultadoValidacaoXml);
            // The refused XML must be copied, under the same file name, into the company's error
            // folder.
            Assert.True(File.Exists(Path.Combine(ContextoNFse.Empresa.PastaErro, Path.GetFileName(ContextoNFse.ArquivoXml))));
        }

        [Fact]
        public void SeletorListaCertificadoDoRepositorioECarregaPfx()
        {
            using (Form janela = Program.JanelaCertificado())
            {
                janela.Show();
                // Find searches child controls recursively, and the first match is used.
                Func<string, Control> controle = nome => janela.Controls.Find(nome, true)[0];
                Button selecionar = (Button)controle("btSelecionarCertificado");
                ucSelecionaCertificado seletor = (ucSelecionaCertificado)controle("seletor");

                List<string> listados = null;
                // The handler is armed before the click because PerformClick blocks on the modal
                // dialog until it closes.
                NaProximaJanela(dialogo =>
                {
                    ListView lista = (ListView)dialogo.Controls.Find("lstCertificados", true)[0];
                    listados = lista.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                    // The test certificate is picked by thumbprint, and the dialog's accept button
                    // confirms it.
                    lista.Items.Cast<ListViewItem>().First(i => ((X509Certificate2)i.Tag).Thumbprint == amb.Ambiente.Certificado.Thumbprint).Selected = true;
                    ((Button)dialogo.AcceptButton).PerformClick();
                });
                selecionar.PerformClick();
                Assert.Contains("NFSE TESTE", listados);
                Assert.Equal(amb.Ambiente.Certificado.Thumbprint, seletor.Certificado.Thumbprint);
                Assert.Equal("Certificado selecionado", controle("lblStatusCertificado").Text);

                ((RadioButton)controle("rbCertificadoArquivo")).Checked = true;
                NaProximaJanela(dialogo =>
                {
                    // The exact ComboBox type with an editable DropDown style is taken as the
                    // dialog's file name box. The type check excludes derived combo classes.
                    Todos(dialogo).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = amb.Ambiente.ArquivoPfx;
                    ((Button)dialogo.AcceptButton).PerformClick();
                });
                selecionar.PerformClick();
                // Choosing a PFX without a password leaves the status at "password not informed".
                Assert.Equal("Senha do certificado não informada", controle("lblStatusCertificado").Text);

                TextBox senha = (TextBox)controle("txtSenhaCertificado");
                // Focus goes into the password box and then away from it, and the status is
                // expected to update after that.
                senha.Focus();
                senha.Text = AmbienteNfse.SenhaPfx;
                selecionar.Focus();
                Assert.Equal("Certificado selecionado", controle("lblStatusCertificado").Text);
                Assert.Equal(new X509Certificate2(amb.Ambiente.ArquivoPfx, AmbienteNfse.SenhaPfx).Thumbprint, seletor.Certificado.Thumbprint);
            }
        }

        /// <summary>Runs acao on the next window that opens (a modal dialog), from its message loop.</summary>
        static void NaProximaJanela(Action<Form> acao)
        {
            // This is the Windows Forms Timer, so Tick runs on the UI thread, including inside a
            // modal dialog's message loop. It polls every 200 ms.
            Timer vigia = new Timer { Interval = 200 };
            vigia.Tick += (s, e) =>
            {
                Form dialogo = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (dialogo == null) return;
                // The timer is disposed before acao runs, so the action fires only once even if
                // acao itself opens another dialog.
                vigia.Dispose();
                acao(dialogo);
            };
            vigia.Start();
        }

        static IEnumerable<Control> Todos(Control pai)
        {
            // Walks the tree depth-first, each control before its descendants.
            foreach (Control c in pai.Controls)
            {
                yield return c;
                foreach (Control neto in Todos(c)) yield return neto;
            }
        }
    }
}
