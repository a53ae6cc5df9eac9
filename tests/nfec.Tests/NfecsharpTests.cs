/*
 * Drives nfecsharp through its string-based methods against the fixture's folder, registry
 * settings and services. Notes are built by Host helpers from a distinct number in each test, so
 * their files and keys do not collide in the shared folder. The checks look at return strings, XML
 * written under the folder and the dialogs the fixture records. Most tests expect no dialog at
 * all. The tests that change HKCU\nfe put the value back in a finally block, so later tests see
 * the usual settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using ExemploNfec;
using Microsoft.Win32;
using nfec;
using Xunit;

namespace nfec.Tests
{
    /// <summary>
    /// nfec.nfecsharp called as the VB6 host calls it, with its settings in HKCU\nfe and the tax
    /// authority's services answered by the SEFAZ stand-in.
    /// </summary>
    public class NfecsharpTests : IClassFixture<AmbienteDeTeste>
    {
        /// <summary>
        /// One fixture is shared by the whole class, which means its folder and dialog list carry
        /// over between tests.
        /// </summary>
        readonly AmbienteDeTeste amb;
        readonly nfecsharp nfe = new nfecsharp();

        public NfecsharpTests(AmbienteDeTeste amb)
        {
            this.amb = amb;
            // The dialog list is cleared per test, so each test's Assert.Empty sees only its own
            // dialogs.
            amb.Dialogos.Clear();
        }

        /// <summary>
        /// The two cases differ only in the numeric code, which fills the key's last digits ahead
        /// of the check digit.
        /// </summary>
        [Theory]
        [InlineData(26730161, "52060433009911002506550120000007800267301615")]
        [InlineData(26730164, "52060433009911002506550120000007800267301640")]   // remainder 10 gives digit 0
        public void ChaveDeAcessoJuntaOsCamposEODigitoModulo11(int codNum, string chave)
        {
            Assert.Equal(chave, nfe.ChaveAcessoNFe("52", "2006-04-10", "33.009.911/0025-06", 55, 12, 780, 0, codNum));
        }

        [Fact]
        public void NotaComDoisItensEhEscrita()
        {
            // The returned id is the key with a three-character prefix, and it is also the file
            // name under arquivos.
            string id = Host.GeraNotaDoisItens(nfe, 10, false);

            XmlDocument xml = new XmlDocument();
            xml.Load(amb.Ambiente.Arquivo(@"arquivos\" + id + ".xml"));
            XmlNamespaceManager ns = new XmlNamespaceManager(xml.NameTable);
            ns.AddNamespace("n", "http://www.portalfiscal.inf.br/nfe");
            Assert.Equal(id, xml.SelectSingleNode("//n:infNFe/@Id", ns).Value);
            // Skipping the three-character prefix and the first 43 key digits leaves the last
            // character, the check digit.
            Assert.Equal(id.Substring(46), xml.SelectSingleNode("//n:ide/n:cDV", ns).InnerText);
            Assert.Equal(2, xml.SelectNodes("//n:det", ns).Count);
            // Item quantities are written with four decimals and unit prices with ten.
            Assert.Equal("20.0000", xml.SelectSingleNode("//n:det[@nItem='2']/n:prod/n:qCom", ns).InnerText);
            Assert.Equal("0.7500000000", xml.SelectSingleNode("//n:det[@nItem='2']/n:prod/n:vUnCom", ns).InnerText);
            Assert.Equal("30.00", xml.SelectSingleNode("//n:ICMSTot/n:vNF", ns).InnerText);
            // In this setup the recipient's name is replaced by the fixed homologation text.
            Assert.Equal("NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL", xml.SelectSingleNode("//n:dest/n:xNome", ns).InnerText);
            Assert.Empty(amb.Dialogos);
        }

        [Fact]
        public void ArquivoAssinadoEhValidoEAlteradoEhRecusado()
        {
            string id = Host.GeraNotaDoisItens(nfe, 11, false);

            Assert.Contains("sucesso", nfe.AssinarArquivoXML(amb.Ambiente.Arquivo(@"arquivos\" + id + ".xml"), "infNFe"));

            string assinado = amb.Ambiente.Arquivo(@"arquivos\assinado\" + id + "-assinado.xml");
            // Signing also leaves a copy of the source under gerados, besides the -assinado file.
            Assert.True(File.Exists(amb.Ambiente.Arquivo(@"arquivos\gerados\" + id + ".xml")));
            Assert.True(nfe.ValidaAssinaturaDigital(assinado));
            // Changing the signed total from 30.00 to 3.00 breaks the digest, so validation must
            // fail.
            File.WriteAllText(assinado, File.ReadAllText(assinado).Replace("<vNF>30.00</vNF>", "<vNF>3.00</vNF>"));
            Assert.False(nfe.ValidaAssinaturaDigital(assinado));
            Assert.Empty(amb.Dialogos);
        }

        [Fact]
        public void LoteEnviadoTrazPeloReciboOProtocoloEARecusaDaNotaDeTotalErrado()
        {
            // The second note is given a total of 31.00 against items worth 30.00, so that it gets
            // rejected.
            string id = Host.GeraNotaDoisItens(nfe, 12, true), errada = Host.GeraNotaDoisItens(nfe, 16, true, "31.00");
            // Paths are joined with ';' into one batch, numbered 12.
            string lote = nfe.GerarLote(amb.Ambiente.Arquivo(@"arquivos\assinado\" + id + "-assinado.xml") + ";" + amb.Ambiente.Arquivo(@"arquivos\assinado\" + errada + "-assinado.xml"), 12);

            string envio = nfe.NfeAutorizacao(lote);
            Assert.StartsWith("103-Lote recebido com sucesso#", envio);
            Assert.False(File.Exists(lote));   // moved to lotes\transmitidos

            // The receipt number follows the '#' in the send result.
            string retorno = nfe.NfeRetAutorizacao(envio.Substring(envio.IndexOf('#') + 1));
            Assert.StartsWith("104-Lote processado", retorno);
            // Each note's key, without the prefix, is followed by its outcome, in batch order, and
            // separated by CRLF.
            Assert.Contains(id.Substring(3) + "\r\nAutorizado o uso da NF-e\r\n" + errada.Substring(3) + "\r\nRejeicao: Total da NF difere do somatorio dos Valores compoe o valor Total da NF", retorno);
            Assert.Empty(amb.Dialogos);
        }

        [Fact]
        public void StatusDoServicoConfereORegistroAntesDeConsultar()
        {
            Assert.Equal("107", nfe.NfeStatusServico());
            Assert.Empty(amb.Dialogos);

            // An environment value the component does not accept; the finally block restores the
            // value the other tests run with.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true)) key.SetValue("Ambiente", "3");
            try
            {
                Assert.Equal("<falha-parametros>", nfe.NfeStatusServico());
                Assert.Contains(amb.Dialogos, d => d.StartsWith("Validação - Alerta") && d.Contains("Ambiente configurado inválido"));
            }
            finally
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true)) key.SetValue("Ambiente", "2");
            }
        }

        [Fact]
        public void ConsultaDeNotaAutorizadaMontaOProcNFe()
        {
            string[] nota = Host.NotaAutorizada(nfe, amb.Ambiente, 13);

            string retorno = nfe.NfeConsulta(nota[0]);

            // The result is the status and text, the authorisation time, then '#' and the protocol
            // held in nota[1].
            Assert.Matches("^100-Autorizado o uso da NF-e \\d{4}-\\d\\d-\\d\\dT[0-9:+-]+#" + nota[1] + "$", retorno);
            XmlDocument proc = new XmlDocument();
            // The folder name is "20" followed by the key's year and month digits.
            proc.Load(amb.Ambiente.Arquivo(@"arquivos\procNFe\20" + nota[0].Substring(2, 4) + @"\" + nota[0] + "-procNFe.xml"));
            Assert.Equal(nota[1], proc.GetElementsByTagName("nProt")[0].InnerText);
            Assert.Empty(amb.Dialogos);
        }

        [Fact]
        public void CancelamentoPorEventoEhRegistradoUmaVez()
        {
            string[] nota = Host.NotaAutorizada(nfe, amb.Ambiente, 14);

            // Event sequence 1 cancels the note. A second request, sequence 2, is refused because
            // the note is already cancelled.
            string retorno = nfe.NfeCancelamentoEvento("1", nota[0], "1", nota[1], "Pedido cancelado pelo cliente");

            Assert.Contains("Evento registrado e vinculado a NF-e", retorno);
            XmlDocument proc = new XmlDocument();
            proc.Load(amb.Ambiente.Arquivo(@"arquivos\procNFe\20" + nota[0].Substring(2, 4) + @"\Cancelamento-" + nota[0] + "-procEventoNfe.xml"));
            // The file holds more than one tpEvento, and the second one is the one checked.
            Assert.Equal("110111", proc.GetElementsByTagName("tpEvento")[1].InnerText);
            Assert.Contains("218Rejeicao: NF-e ja esta cancelada", nfe.NfeCancelamentoEvento("2", nota[0], "1", nota[1], "Pedido cancelado pelo cliente"));
            Assert.Empty(amb.Dialogos);
        }

        [Fact]
        public void CartaDeCorrecaoEhRegistrada()
        {
            string[] nota = Host.NotaAutorizada(nfe, amb.Ambiente, 15);

            // The correction letter's file is named with its event type, 110110.
            string retorno = nfe.GeraCCe(nota[0], "1", "110110", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"), "Endereco de entrega: Rua B, 20");

            Assert.Contains("Evento registrado e vinculado a NF-e", retorno);
            Assert.True(File.Exists(amb.Ambiente.Arquivo(@"arquivos\procNFe\20" + nota[0].Substring(2, 4) + @"\110110-" + nota[0] + "-procEventoNfe.xml")));
            Assert.Empty(amb.Dialogos);
        }

        [Fact]
        public void InutilizacaoHomologaSoFaixaJustificadaESemNotaAutorizada()
        {
            // A justification of fewer than 15 characters is refused locally, before any request
            // is sent.
            Assert.Equal("A justificativa deve ter no mínimo 15 caracteres.", nfe.NfeInutilizacao("2016", "20", "25", "Numeracao"));

            Assert.Equal("102-Inutilizacao de numero homologado", nfe.NfeInutilizacao("2016", "20", "25", "Numeracao pulada por falha no sistema"));
            // Exactly one signed request is kept in the inutilizacao folder.
            Assert.Single(Directory.GetFiles(Path.Combine(amb.Ambiente.PathPrincipal, "nfe/arquivos/assinado/inutilizacao")));
            string[] nota = Host.NotaAutorizada(nfe, amb.Ambiente, 17);
            // The range 16–18 in the note's year includes 17, the number of the authorised note,
            // so it is rejected.
            Assert.Equal("241-Rejeicao: Um numero da faixa ja foi utilizado", nfe.NfeInutilizacao("20" + nota[0].Substring(2, 2), "16", "18", "Numeracao pulada por falha no sistema"));
            Assert.Empty(amb.Dialogos);
        }

        [Fact]
        public void CancelamentoPeloProtocoloRecusaOutroProtocoloEOSegundoPedido()
        {
            string[] nota = Host.NotaAutorizada(nfe, amb.Ambiente, 18);

            // A protocol that is not the note's gets 222, the right one gets 101, and repeating
            // the request gets 218.
            Assert.Equal("222", nfe.NfeCancelamento(nota[0], "350000000000000", "Pedido cancelado pelo cliente"));
            Assert.Equal("101", nfe.NfeCancelamento(nota[0], nota[1], "Pedido cancelado pelo cliente"));
            Assert.Equal("218", nfe.NfeCancelamento(nota[0], nota[1], "Pedido cancelado pelo cliente"));
            // The cancellation file goes under the current year and month, and not under the key's
            // month like the event files.
            Assert.True(File.Exists(amb.Ambiente.Arquivo(@"arquivos\procNFe\" + DateTime.Now.ToString("yyyyMM") + @"\" + nota[0] + "-procCancNFe.xml")));
            Assert.Empty(amb.Dialogos);
        }

        [Fact]
        public void CadastroDoDestinatarioConsultadoPelaUfECnpj()
        {
            Host.NotaAutorizada(nfe, amb.Ambiente, 19);

            // The state is given in lower case and the CNPJ with punctuation; the reply shows SP
            // and bare digits.
            string cadastro = nfe.NfeConsultaCadastro("sp", "33.009.911/0025-06");

            Assert.Contains("<cStat>111</cStat>", cadastro);
            Assert.Contains("<IE>222222222222</IE><CNPJ>33009911002506</CNPJ><UF>SP</UF>", cadastro);
            Assert.Empty(amb.Dialogos);
        }

        [Fact]
        public void ClienteConsultaAsNotasContraEleConfirmaEBaixaANota()
        {
            string[] nota = Host.NotaAutorizada(nfe, amb.Ambiente, 20);
            // Switching the registry CNPJ to the customer's makes the queries run as the
            // recipient. The finally block puts the issuer's back.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true)) key.SetValue("CNPJ", Host.CnpjCliente);
            try
            {
                Assert.StartsWith("138Documento localizado para o Destinatario#", nfe.ConsultaDest("0", "0", "0"));
                Assert.Contains("<chNFe>" + nota[0] + "</chNFe>", File.ReadAllText(amb.Ambiente.Arquivo(@"retornos\ConsultaDest-rec.xml")));

                Assert.Contains("Evento registrado e vinculado a NF-e", nfe.GeraManifestacao(nota[0], "1", "210200", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"), ""));

                // DonwloadNFe returns the path of the file it saved.
                string baixada = File.ReadAllText(nfe.DonwloadNFe(nota[0], ""));
                Assert.Contains("Id=\"NFe" + nota[0] + "\"", baixada);
                Assert.Contains("<nProt>" + nota[1] + "</nProt>", baixada);
            }
            finally
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey("nfe", true)) key.SetValue("CNPJ", "11222333000181");
            }
            Assert.Empty(amb.Dialogos);
        }

        [Fact]
        public void DpecDoLoteRegistradaEConsultadaPeloRegistroEPelaChave()
        {
            string id = Host.GeraNotaDoisItens(nfe, 21, true);

            // GeraDPEC writes an env-dpec file named with the batch number padded to twelve
            // digits, and that file is then signed on infDPEC.
            Assert.Equal("DPEC gerado com sucesso.", nfe.GeraDPEC(nfe.GerarLote(amb.Ambiente.Arquivo(@"arquivos\assinado\" + id + "-assinado.xml"), 21)));
            Assert.Contains("sucesso", nfe.AssinarArquivoXML(amb.Ambiente.Arquivo(@"arquivos\000000000021-env-dpec.xml"), "infDPEC"));
            string registro = nfe.RecepcaoDPEC(amb.Ambiente.Arquivo(@"arquivos\assinado\000000000021-env-dpec-assinado.xml"));

            // The registration number after '#' is 15 digits; the same DPEC is then found by it
            // and by the note's key.
            Assert.Matches("^124-DPEC recebido pelo Sistema de Contingencia Eletronica#\\d{15}$", registro);
            Assert.Equal("125-DPEC localizado", nfe.DPECConsulta(registro.Substring(registro.IndexOf('#') + 1)));
            Assert.Equal("125-DPEC localizado", nfe.DPECConsulta(id.Substring(3)));
            Assert.Single(amb.Dialogos);   // RecepcaoDPEC shows where it moved the file it sent
        }

        [Fact]
        public void EmailComANotaChegaAoServidorSmtpComOAnexo()
        {
            string id = Host.GeraNotaDoisItens(nfe, 22, false);

            Assert.True(nfe.EnviaEmail(new[] { "compras@cliente.com.br" }, "NF-e " + id, "<p>Segue a NF-e.</p>", amb.Ambiente.Arquivo(@"arquivos\" + id + ".xml"), ""));

            // The SMTP server drops each message as a file in the mail folder's new directory, and
            // the message for this note is found by its subject.
            string mensagem = Directory.GetFiles(Path.Combine(amb.Ambiente.PastaCorreio, "new")).Select(File.ReadAllText).Single(m => m.Contains("Subject: NF-e " + id));
            Assert.Contains("To: \"compras@cliente.com.br\" <compras@cliente.com.br>", mensagem);
            // Captures the base64 body of the attachment named id(n).xml, including any line
            // breaks inside it, which are stripped before decoding.
            string anexo = Regex.Match(mensagem, "filename=\"?" + id + @"\(\d+\)\.xml""?\r?\n\r?\n([A-Za-z0-9+/=\r\n]+)").Groups[1].Value;
            Assert.Contains("Id=\"" + id + "\"", Encoding.UTF8.GetString(Convert.FromBase64String(anexo.Replace("\r", "").Replace("\n", ""))));
            Assert.Empty(amb.Dialogos);
        }

        [Fact]
        public void ValidadeDoCertificadoDoRegistro()
        {
            // The date comes from the certificate that the registry points to, formatted as
            // dd/MM/yyyy.
            Assert.Equal(amb.Ambiente.Certificado.NotAfter.ToString("dd/MM/yyyy"), nfe.DataCertificado());
            Assert.Empty(amb.Dialogos);
        }
    }
}
