/*
 * Drives the connector's public jobs as a host program calls them. The jobs are issuing NFC-e
 * (model 65) and NF-e (model 55), events, number voiding, service status, protocol lookup,
 * distribution to the recipient, e-mail and certificate expiry. The AmbienteDeTeste class fixture
 * supplies the connector, configuration, certificate, service URL, SMTP port, mail folder and a
 * list of dialog messages, while Host builds the inputs. Results are checked through return codes,
 * texts, and the XML files the connector writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using BRIREVAN.Utilidades.DocumentoFiscalEletronico.DominioProblema;
using ExemploZeusConector;
using Xunit;

namespace ZeusConector.Tests
{
    /// <summary>The connector's jobs, as the host calls them, against the tax authority's stand-in.</summary>
    public class ConectorZeusDFeTests : IClassFixture<AmbienteDeTeste>
    {
        /// <summary>
        /// Namespace of the NF-e schema; the fiscal elements are looked up in it.
        /// </summary>
        const string Ns = "http://www.portalfiscal.inf.br/nfe";
        /// <summary>
        /// IClassFixture creates this once and shares it among all tests of the class.
        /// </summary>
        readonly AmbienteDeTeste t;

        public ConectorZeusDFeTests(AmbienteDeTeste ambiente)
        {
            t = ambiente;
            // Clears messages left by earlier tests so the Empty and Contains checks see only this
            // test's dialogs. It takes the list's own lock to do so.
            lock (t.Dialogos) t.Dialogos.Clear();
        }

        static XmlDocument Xml(string arquivo)
        {
            var doc = new XmlDocument();
            doc.Load(arquivo);
            return doc;
        }

        static string Texto(XmlDocument doc, string elemento)
        {
            // Returns the text of the first match, or null when the element is absent, so a
            // missing element fails the equality check instead of throwing.
            return doc.GetElementsByTagName(elemento, Ns).Cast<XmlNode>().FirstOrDefault()?.InnerText;
        }

        [Fact]
        public void NfceComDoisItensEhAutorizadaComProtocoloEQrCode()
        {
            // Only the second item gets ICMS code "203" and PIS/COFINS "05". The authorised XML
            // must list CSOSN "102" then "203", and PISNT/COFINSNT "07" then "05".
            var venda = Host.Venda(65, t.Numero());
            venda.Detalhes[1].Imposto_Interop.ICMS_Interop.CST = "203";
            venda.Detalhes[1].Imposto_Interop.PIS_Interop.CST = venda.Detalhes[1].Imposto_Interop.COFINS_Interop.CST = "05";
            var retorno = t.Conector.GeraNFe(Host.Emissao(venda, t.Configuracao));

            // In the NF-e standard, status "100" means the use was authorised.
            Assert.Equal("100", retorno.SitCodigo);
            var proc = Xml(retorno.DocXMLDownload);
            Assert.Equal(new[] { "102", "203" }, proc.GetElementsByTagName("CSOSN", Ns).Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal(new[] { "07", "05" }, proc.GetElementsByTagName("PISNT", Ns).Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal(new[] { "07", "05" }, proc.GetElementsByTagName("COFINSNT", Ns).Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Single(proc.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#").Cast<XmlNode>());
            Assert.Equal(retorno.DocProtocolo, Texto(proc, "nProt"));
            // The QR code must start with the service base, the consumer-invoice path for SP
            // homologation, and the access key.
            Assert.StartsWith(t.Ambiente.UrlSefaz + "nfce/SP/homologacao/qrcode?p=" + retorno.DocChaAcesso + "|2|2|1|", Texto(proc, "qrCode"));
            Assert.Empty(t.Dialogos);
        }

        [Fact]
        public void NfceEmContingenciaOfflineNaoChamaASefaz()
        {
            var configuracao = Host.Configuracao(t.Ambiente.Certificado.SerialNumber);
            // Offline contingency is switched on with an activation time and a justification.
            configuracao.ConfiguracaoNFCe.ContingenciaOffLine = true;
            configuracao.ConfiguracaoNFCe.DataHoraAtivacaoContigencia = DateTime.Now.ToString();
            configuracao.ConfiguracaoNFCe.Justificativa = "Sem acesso a internet no estabelecimento";
            // The service URL points at a closed loopback port, so the emission can only succeed
            // without reaching the authority.
            Environment.SetEnvironmentVariable("UrlServicosSefaz", "http://127.0.0.1:1/");   // nothing answers there
            try
            {
                var retorno = t.Conector.GeraNFe(Host.Emissao(Host.Venda(65, t.Numero()), configuracao));

                // The result is still "100", but with protocol "0" and tpEmis 9, the standard's
                // code for offline NFC-e contingency.
                Assert.Equal("100", retorno.SitCodigo);
                Assert.Equal("Documento emitido com sucesso em Contingência Offline", retorno.SitDescricao);
                Assert.Equal("0", retorno.DocProtocolo);
                var nfce = Xml(retorno.DocXMLDownload);
                Assert.Equal("9", Texto(nfce, "tpEmis"));
                // After the key, the offline QR code carries the current day of the month as two
                // digits, followed later by the total, 30.90.
                Assert.Contains(retorno.DocChaAcesso + "|2|2|" + DateTime.Now.ToString("dd") + "|30.90|", Texto(nfce, "qrCode"));
            }
            finally
            {
                // The URL is restored in finally so later tests on the shared fixture reach the
                // service again.
                Environment.SetEnvironmentVariable("UrlServicosSefaz", t.Ambiente.UrlSefaz);
            }
        }

        [Fact]
        public void NfePeloCaminhoAssincronoEhAutorizada()
        {
            // The shared configuration is not synchronous, so NFeAutorizada takes the batch path;
            // DocEvenSeq stays null.
            Assert.False(t.Configuracao.EnvioSincrono);

            var retorno = t.NFeAutorizada();

            Assert.Equal("100", retorno.SitCodigo);
            Assert.Null(retorno.DocEvenSeq);
            var proc = Xml(retorno.DocXMLDownload);
            Assert.Equal(Host.CnpjCliente, proc.GetElementsByTagName("dest", Ns)[0]["CNPJ", Ns].InnerText);
            Assert.Equal(retorno.DocProtocolo, Texto(proc, "nProt"));
        }

        [Fact]
        public void ReenvioComConsultaDaChaveAproveitaOProtocoloAnterior()
        {
            // The same sale is sent twice. The second emission, flagged as a resend that queries
            // the key first, returns the first one's key and protocol.
            var nfe = Host.Venda(55, t.Numero());
            var primeiro = t.Conector.GeraNFe(Host.Emissao(nfe, t.Configuracao));
            var emissao = Host.Emissao(nfe, t.Configuracao);
            emissao.Reenvio = emissao.ConsultarChave = true;

            var reenvio = t.Conector.GeraNFe(emissao);

            Assert.Equal("100", reenvio.SitCodigo);
            Assert.Equal(primeiro.DocChaAcesso, reenvio.DocChaAcesso);
            Assert.Equal(primeiro.DocProtocolo, reenvio.DocProtocolo);
        }

        [Fact]
        public void NfeRejeitadaDevolveOMotivo()
        {
            // A declared total of 99 that differs from the sum of the items is rejected with code
            // 564 and that exact text, with no protocol.
            var retorno = t.Conector.GeraNFe(Host.Emissao(Host.Venda(55, t.Numero(), totalInformado: 99), t.Configuracao));

            Assert.Equal("564", retorno.SitCodigo);
            Assert.Equal("Rejeicao: Total do Produto / Servico difere do somatorio dos itens", retorno.SitDescricao);
            Assert.Null(retorno.DocProtocolo);
        }

        [Fact]
        public void CancelamentoDeixaANfeCancelada()
        {
            var nfe = t.NFeAutorizada();
            var cancelamento = Host.Evento(t.Configuracao, nfe.DocChaAcesso, nfe.DocProtocolo);
            cancelamento.EvexJust = "Venda desfeita a pedido do cliente";

            Assert.Equal("Evento registrado e vinculado a NF-e", t.Conector.NfeCancelamentoEvento(cancelamento));
            // After cancellation, a lookup by key gives 101, the standard's code for a cancelled
            // NF-e.
            Assert.Equal(101, t.Conector.NfeConsulta(Host.Consulta(t.Configuracao, Host.CnpjEmitente, nfe.DocChaAcesso)).DocSitCodigo);
        }

        [Fact]
        public void CartaDeCorrecaoEhRegistradaEGuardada()
        {
            var nfe = t.NFeAutorizada();
            var carta = Host.Evento(t.Configuracao, nfe.DocChaAcesso);
            carta.EveCorrecao = "Endereco de entrega: Rua das Flores, 100, fundos";

            Assert.Equal("Evento registrado e vinculado a NF-e", t.Conector.GeraCCe(carta));
            // The correction text must be inside xCorrecao in one of the event requests written
            // under pathPrincipalCCe.
            var enviados = Directory.GetFiles(Constantes.pathPrincipalCCe, "*NFeRecepcaoEvento4-env.xml", SearchOption.AllDirectories);
            Assert.Contains(enviados, f => File.ReadAllText(f).Contains("<xCorrecao>Endereco de entrega: Rua das Flores, 100, fundos</xCorrecao>"));
        }

        [Fact]
        public void CancelamentoDoInsucessoNaEntregaLevaAUfDoAutor()
        {
            var nfe = t.NFeAutorizada();
            var cancelamento = Host.Evento(t.Configuracao, nfe.DocChaAcesso, "350000000000999");

            // Event type 1 is sent. The request written under pathPrincipalEvento must carry the
            // key and cOrgaoAutor 35.
            Assert.Equal("Evento registrado e vinculado a NF-e", t.Conector.GeraEventoEntrega(cancelamento, 1));
            var enviados = Directory.GetFiles(Constantes.pathPrincipalEvento, "*NFeRecepcaoEvento4-env.xml", SearchOption.AllDirectories);
            Assert.Contains(enviados, f => File.ReadAllText(f).Contains(nfe.DocChaAcesso) && File.ReadAllText(f).Contains("<cOrgaoAutor>35</cOrgaoAutor>"));
        }

        [Fact]
        public void ManifestacaoDoDestinatarioEhRegistrada()
        {
            var nfe = t.NFeAutorizada();
            var manifestacao = Host.Evento(t.Configuracao, nfe.DocChaAcesso);
            manifestacao.NtfCnpjEmissor = Host.CnpjCliente;
            manifestacao.EveTp = 210210;   // ciência da operação

            Assert.Equal("Evento registrado e vinculado a NF-e", t.Conector.GeraManifestacao(manifestacao));
        }

        [Fact]
        public void InutilizacaoDeNumeracaoEhHomologada()
        {
            // Voids numbers 900 to 910 of series 1, model 55, for the current year. tpAmb 2 is the
            // standard's homologation environment.
            var dados = new DadosInutilizacaoNFe
            {
                ConfiguracaoDFe = t.Configuracao, NtfCnpjEmissor = Host.CnpjEmitente, Modelo = 55, tpAmb = 2, Ano = DateTime.Now.Year, NtfSerie = 1,
                NumeroInicial = 900, NumeroFinal = 910, Justificativa = "Numeracao pulada por falha do sistema"
            };

            Assert.Equal("Inutilizacao de numero homologado", t.Conector.NfeInutilizacao(dados));
        }

        [Fact]
        public void StatusDoServico()
        {
            // The status job returns the code and text joined as "107 - ...".
            Assert.Equal("107 - Servico em Operacao", t.Conector.NfeStatusServico(Host.Evento(t.Configuracao)));
        }

        [Fact]
        public void ConsultaDoProtocolo()
        {
            var nfe = t.NFeAutorizada();

            var consulta = t.Conector.NfeConsulta(Host.Consulta(t.Configuracao, Host.CnpjEmitente, nfe.DocChaAcesso));

            Assert.Equal(100, consulta.DocSitCodigo);
            Assert.Equal(nfe.DocChaAcesso, consulta.DocChaAcesso);
            Assert.Equal(nfe.DocProtocolo, consulta.DocProtocolo);
        }

        [Fact]
        public void ConsultaComChaveIncompletaAvisaSemChamarASefaz()
        {
            // A four-character key is refused before any call: no protocol is returned, and a
            // dialog asks for 44 characters.
            var consulta = t.Conector.NfeConsulta(Host.Consulta(t.Configuracao, Host.CnpjEmitente, "3526"));

            Assert.Null(consulta.DocProtocolo);
            Assert.Contains(t.Dialogos, d => d.Contains("Chave deve conter 44 caracteres!"));
        }

        [Fact]
        public void DistribuicaoEntregaAoDestinatarioAsNfeEmitidasContraEle()
        {
            var nfe = t.NFeAutorizada();

            // By key, the response carries cStat 138. The list for the recipient's CNPJ must
            // include this NF-e's full XML with its protocol.
            var porChave = t.Conector.DistribuicaoNFe(Host.Consulta(t.Configuracao, Host.CnpjCliente, nfe.DocChaAcesso));
            var emitidas = t.Conector.ObterNFeEmitidasContraCNPJ(Host.Consulta(t.Configuracao, Host.CnpjCliente, null));

            Assert.Contains("<cStat>138</cStat>", porChave);
            Assert.Contains(emitidas, xml => xml.Contains("Id=\"NFe" + nfe.DocChaAcesso + "\"") && xml.Contains("<protNFe"));
        }

        [Fact]
        public void EmailComANfeChegaAoServidorSmtpComOAnexo()
        {
            var nfe = t.NFeAutorizada();

            // The mail goes to the fixture's SMTP port with the authorised XML attached. Of the
            // files in the folder's "new" subdirectory, exactly one must name the attachment as
            // the key followed by "-procNFe(".
            Assert.True(t.Conector.EnviaEmail(Host.Email(t.Ambiente.PortaSmtp, nfe.DocXMLDownload)));

            var mensagem = Directory.GetFiles(Path.Combine(t.Ambiente.PastaCorreio, "new")).Select(File.ReadAllText).Single(m => m.Contains(nfe.DocChaAcesso + "-procNFe("));
            Assert.Contains("To: \"compras@clienteteste.com.br\" <compras@clienteteste.com.br>", mensagem);
            Assert.Contains("Subject: NF-e da sua compra", mensagem);
            Assert.Empty(t.Dialogos);
        }

        [Fact]
        public void VencimentoDoCertificado()
        {
            var vencimento = t.Conector.ObterDataVencimentoCertificado(t.Ambiente.Certificado.SerialNumber);

            // The expiry string is parsed and compared with NotAfter in local time at minute
            // precision.
            Assert.Equal(t.Ambiente.Certificado.NotAfter.ToLocalTime().ToString("dd/MM/yyyy HH:mm"), DateTime.Parse(vencimento).ToString("dd/MM/yyyy HH:mm"));
        }
    }
}
