using DFe.Classes.Entidades;
using DFe.Classes.Flags;
using DFe.Utils;
using DFe.Utils.Assinatura;
using NFe.Classes;
using NFe.Classes.Informacoes;
using NFe.Classes.Informacoes.Cobranca;
using NFe.Classes.Informacoes.Detalhe;
using NFe.Classes.Informacoes.Detalhe.ProdEspecifico;
using NFe.Classes.Informacoes.Detalhe.Tributacao.Estadual;
using NFe.Classes.Informacoes.Detalhe.Tributacao.Estadual.Tipos;
using NFe.Classes.Informacoes.Detalhe.Tributacao.Federal;
using NFe.Classes.Informacoes.Detalhe.Tributacao.Federal.Tipos;
using NFe.Classes.Informacoes.Detalhe.Tributacao.Municipal;
using NFe.Classes.Informacoes.Destinatario;
using NFe.Classes.Informacoes.Emitente;
using NFe.Classes.Informacoes.Identificacao.Tipos;
using NFe.Classes.Informacoes.Observacoes;
using NFe.Classes.Informacoes.Pagamento;
using NFe.Classes.Informacoes.Total;
using NFe.Classes.Protocolo;
using NFe.Classes.Servicos.Evento;
using NFe.Classes.Servicos.Tipos;
using NFe.Danfe.Base;
using NFe.Danfe.Base.NFCe;
using NFe.Danfe.Base.NFe;
using NFe.Danfe.Fast;
using NFe.Danfe.Fast.NFCe;
using NFe.Danfe.Fast.NFe;
using NFe.Servicos;
using NFe.Servicos.Retorno;
using NFe.Utils;
using NFe.Utils.Excecoes;
using NFe.Utils.InformacoesSuplementares;
using NFe.Utils.NFe;
using BRIREVAN.Utilidades.DocumentoFiscalEletronico.DominioProblema;
using BRIREVAN.Utilidades.DocumentoFiscalEletronico.Interfaces;
using BRIREVAN.Utilidades.LeitorNFe.Enumeradores;
using BRIREVAN.Utilidades.LeitorNFe.Intefaces;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows;
using System.Xml;
using TpcnTipoAmbiente = BRIREVAN.Utilidades.LeitorNFe.Enumeradores.TpcnTipoAmbiente;

namespace ZeusConector
{
    #region Métodos do Conector
    /// <summary>
    /// Keeps per-call state in instance fields, so the steps of one call share them. GeraNFe fills
    /// _objNFe, _configuracaoDfe and _configuracoes before the builders read them, and every later
    /// call on the same instance overwrites them.
    /// </summary>
    public class ConectorZeusDFe
    {
        #region Atributos

        /// <summary>
        /// Path of the renamed XML copy that EnviaEmail attaches. ExcluirArquivo reads it once,
        /// when its thread starts, and deletes that file.
        /// </summary>
        private string pathAquivoTemporario;
        /// <summary>
        /// Library settings built by a CarregarConfiguracao overload. Every web-service call and
        /// most builders read it. When a load throws before its final assignment, the field keeps
        /// the value from the previous successful load.
        /// </summary>
        private ConfiguracaoApp _configuracoes;
        /// <summary>
        /// Library document built by GetNf and signed in GeraNFe. EnviarDocumentoParaSEFAZ and
        /// EmitirNFCeEmContingencia read its Id and content, so they depend on GeraNFe having
        /// filled it first.
        /// </summary>
        private NFe.Classes.NFe _nfe;
        private INFe _objNFe;
        /// <summary>
        /// Caller-supplied configuration. ObtenhaConfiguracaoPadrao, GetIdentificacao and
        /// GetinfRespTec dereference it, so it must be set before any of them runs.
        /// </summary>
        private IConfiguracaoDFe _configuracaoDfe;
        /// <summary>
        /// Folder of the executing assembly, computed once when the instance is created.
        /// </summary>
        private readonly string _path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Running sum of the own-operation FCP values of CST 20 and 51 items. GetTotal copies it
        /// into ICMSTot.vFCP.
        /// </summary>
        private decimal _vFCP;
        /// <summary>
        /// Running sum of the ST FCP values of CST 10, 30, 70 and 90 items and of CSOSN 201, 202,
        /// 203 and 900 items. GetTotal copies it into ICMSTot.vFCPST.
        /// </summary>
        private decimal _vFCPST;
        /// <summary>
        /// Running sum of the retained ST FCP values of CST 60 and CSOSN 500 items. GetTotal copies
        /// it into ICMSTot.vFCPSTRet.
        /// </summary>
        private decimal _vFCPSTRet;

        #endregion

        #region Construtor
        /// <summary>
        /// Reads an optional proxy from the current user's registry key nfe\Proxy. When the key
        /// exists and holds a user and password, the proxy is installed process-wide, so every
        /// later web request, including the SEFAZ calls, goes through it.
        /// </summary>
        public ConectorZeusDFe()
		{
			var proxy = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"nfe\Proxy");
            if (proxy != null)
            {
				var server = "http://"+proxy.GetValue("Host") + ":" + proxy.GetValue("Porta");
				var username = proxy.GetValue("Usuario").ToString();
				var password = proxy.GetValue("Senha").ToString();
				// The key is closed before the proxy is built, because only the three string
				// values are needed afterwards.
				proxy.Close();

				var wp = new WebProxy();

                // Because server is never empty, whether a proxy gets installed depends in
                // practice on username and password both being non-empty.
                if (server != string.Empty && username != string.Empty && password != string.Empty)
                {
                    var objUrl = new Uri(server);
                    var objCrendenciais = new NetworkCredential(username, password);

                    wp.Address = objUrl;
                    wp.Credentials = objCrendenciais;
                    // Both the legacy global selection and WebRequest.DefaultWebProxy are set, so
                    // code that reads either one picks up the same proxy.
                    GlobalProxySelection.Select = wp;
                    WebRequest.DefaultWebProxy = wp;
                }
            }
        }
        #endregion

        #region Métodos Sincronos
        /// <summary>
        /// Builds, signs, saves and sends one NF-e or NFC-e, and returns the SEFAZ outcome in a
        /// RetornoDocumentoFiscal. No exception escapes. Schema and other errors become SitCodigo
        /// "500" with the message. A communication error only shows a message box and returns a
        /// result with nothing set. An exception with an empty message also leaves the result
        /// blank.
        /// </summary>
        public IRetornoDocumentoFiscal GeraNFe(IDadosEmissaoNFe dadosEmissaoNFe)
        {
            IRetornoDocumentoFiscal retornoDocumentoFiscal = new RetornoDocumentoFiscal();
            try
            {
                // The FCP sums must start at zero for each emission. The ICMS builders add to them
                // item by item, and GetTotal reads them after the last item, so without this reset
                // a second note on the same instance would carry the first note's totals.
                _vFCP = 0;
                _vFCPST = 0;
                _vFCPSTRet = 0;
                _objNFe = dadosEmissaoNFe.NFe;
                // _configuracaoDfe is set before CarregarConfiguracao because
                // ObtenhaConfiguracaoPadrao, which that method calls, reads the certificate, UF,
                // CSC and logo from this field.
                _configuracaoDfe = dadosEmissaoNFe.ConfiguracaoDFe;

                CarregarConfiguracao();
                // Model and version come from the configuration just loaded, and the number comes
                // from the input. compartilhaICMS decides whether each item may get an ICMSUFDest
                // group.
                _nfe = GetNf(_objNFe.ide.nNF, _configuracoes.CfgServico.ModeloDocumento, _configuracoes.CfgServico.VersaoNFeAutorizacao, dadosEmissaoNFe.compartilhaICMS);
                if (_objNFe.ide.mod == (int)ModeloDocumento.NFCe)
                {
                    // For NFC-e, the supplementary block and its consultation URL are created
                    // before signing. The URL is built only from the environment and the UF.
                    _nfe.infNFeSupl = new infNFeSupl();
                    _nfe.infNFeSupl.urlChave = ExtinfNFeSupl.ObterUrl(_nfe.infNFeSupl,
                                                           _configuracoes.CfgServico.tpAmb,
                                                           _configuracoes.CfgServico.cUF,
                                                           TipoUrlConsultaPublica.UrlConsulta,
                                                           NFe.Classes.Servicos.Tipos.VersaoServico.Versao400);
                }

                // Signing has to come before the QR code below, which is built from _nfe after
                // this point, and before the XML is saved, so that the saved file is the signed
                // one.
                _nfe.Assina(null);

                if (_objNFe.ide.mod == (int)ModeloDocumento.NFCe)
                {
                    // The QR code uses the CSC token id and CSC value that
                    // ObtenhaConfiguracaoPadrao copied from the NFC-e configuration.
                    _nfe.infNFeSupl.qrCode = ExtinfNFeSupl.ObterUrlQrCode(_nfe.infNFeSupl, _nfe, _configuracoes.ConfiguracaoCsc.CIdToken, _configuracoes.ConfiguracaoCsc.Csc, NFe.Classes.Servicos.Tipos.VersaoServico.Versao400);
                }

                // The signed but not yet authorised XML is saved under a name derived from the
                // number and the model. EmitirNFCeEmContingencia later reports this same file name
                // as the download.
                _nfe.SalvarArquivoXml(Funcoes.ObtenhaNomeArquivoXmlGerados(_objNFe.ide.nNF.ToString(), (ModeloDocumento)_objNFe.ide.mod));

                // tpEmis was set by GetIdentificacao: teOffLine only for an NFC-e with contingency
                // enabled, and teNormal otherwise. An NF-e therefore always takes this branch. Any
                // other value matches neither branch and returns the empty result.
                if (_nfe.infNFe.ide.tpEmis == TipoEmissao.teNormal)
                {
                    retornoDocumentoFiscal = EnviarDocumentoParaSEFAZ(dadosEmissaoNFe);
                }
                else if (_objNFe.ide.mod == (int)ModeloDocumento.NFCe && _nfe.infNFe.ide.tpEmis == TipoEmissao.teOffLine)
                {
                    // An offline NFC-e is either transmitted now, when the caller asks for it, or
                    // only recorded as issued in contingency, without contacting SEFAZ.
                    if (dadosEmissaoNFe.EnviarNFCeContingenciaParaSEFAZ)
                    {
                        retornoDocumentoFiscal = EnviarDocumentoParaSEFAZ(dadosEmissaoNFe);
                    }
                    else
                    {
                        retornoDocumentoFiscal = EmitirNFCeEmContingencia(dadosEmissaoNFe);
                    }
                }
            }
            catch (ComunicacaoException ex)
            {
                // Communication failures are shown to the user and not copied into the result, so
                // the caller receives empty SitCodigo and SitDescricao.
                Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (ValidacaoSchemaException ex)
            {
                retornoDocumentoFiscal.SitCodigo = "500";
                retornoDocumentoFiscal.SitDescricao = ex.Message;
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    retornoDocumentoFiscal.SitCodigo = "500";
                    retornoDocumentoFiscal.SitDescricao = ex.Message;
                }
            }
            return retornoDocumentoFiscal;
        }

        /// <summary>
        /// Transmits _nfe and turns the answer into a result. For a resend with key check, it first
        /// asks SEFAZ whether the key is already authorised (100) or denied (110), and reuses that
        /// protocol instead of sending again. Otherwise an NFC-e is sent synchronously, and an NF-e
        /// either synchronously or by polling a receipt, depending on EnvioSincrono. Codes 100,
        /// 110, 301 and 302 produce a saved nfeProc; other codes are returned as code and reason
        /// only.
        /// </summary>
        private IRetornoDocumentoFiscal EnviarDocumentoParaSEFAZ(IDadosEmissaoNFe dadosEmissaoNFe)
        {
            IRetornoDocumentoFiscal retornoDocumentoFiscal = new RetornoDocumentoFiscal();

            try
            {
                string recibo; ;
                var protocoloAutorizadoAnteriormente = false;
                infProt infProt = null;
                protNFe protNFe = null;
                RetornoNFeRetAutorizacao retornoNFeRetAutorizacao = null;

                var wsproxy = new ServicosNFe(_configuracoes.CfgServico);

                if (dadosEmissaoNFe.Reenvio && dadosEmissaoNFe.ConsultarChave)
                {
                    // The element Id is "NFe" followed by the 44-digit access key, so Substring(3,
                    // 44) skips the three-letter prefix and extracts the key itself.
                    var retorno = wsproxy.NfeConsultaProtocolo(_nfe.infNFe.Id.Substring(3,44));
                    // The single | evaluates both comparisons; since both sides only read cStat,
                    // the result is the same as with ||.
                    if (retorno.Retorno.cStat == 100 |
                        retorno.Retorno.cStat == 110)
                    {
                        protocoloAutorizadoAnteriormente = true;
                        infProt = retorno.Retorno.protNFe.infProt;
                        protNFe = retorno.Retorno.protNFe;
                    }
                }

                // Runs only when no earlier protocol was found. NFC-e authorisation is always
                // requested synchronously, so the protocol comes back in the same response.
                if (!protocoloAutorizadoAnteriormente & _configuracoes.CfgServico.ModeloDocumento == ModeloDocumento.NFCe)
                {
                    var retornoNFeAutorizacao = wsproxy.NFeAutorizacao(dadosEmissaoNFe.IdLote, IndicadorSincronizacao.Sincrono, new List<NFe.Classes.NFe> { _nfe }, false);
                    retornoDocumentoFiscal.SitCodigo = retornoNFeAutorizacao.Retorno.cStat.ToString();
                    retornoDocumentoFiscal.SitDescricao = retornoNFeAutorizacao.Retorno.xMotivo;
                    // A lot refused as a whole comes back with no protocol: its code and reason are the answer.
                    if (retornoNFeAutorizacao.Retorno.protNFe == null)
                        return retornoDocumentoFiscal;
                    infProt = retornoNFeAutorizacao.Retorno.protNFe.infProt;
                    protNFe = retornoNFeAutorizacao.Retorno.protNFe;
                }

                if (!protocoloAutorizadoAnteriormente & _configuracoes.CfgServico.ModeloDocumento == ModeloDocumento.NFe)
                {
                    // EnvioSincrono chooses between getting the protocol in this response and
                    // getting a receipt that must be polled.
                    var indicadorSincronizacao = dadosEmissaoNFe.ConfiguracaoDFe.EnvioSincrono ? IndicadorSincronizacao.Sincrono : IndicadorSincronizacao.Assincrono;
                    var retornoNFeAutorizacao = wsproxy.NFeAutorizacao(dadosEmissaoNFe.IdLote, indicadorSincronizacao, new List<NFe.Classes.NFe> { _nfe }, false);

                    // The receipt number is kept as text. In the synchronous case it is still
                    // copied into DocEvenSeq.
                    recibo = !string.IsNullOrEmpty(retornoNFeAutorizacao.Retorno.nRec.ToString()) ? retornoNFeAutorizacao.Retorno.nRec.ToString() : "";

                    if (dadosEmissaoNFe.ConfiguracaoDFe.EnvioSincrono)
                    {
                        if (retornoNFeAutorizacao.Retorno.protNFe == null)
                        {
                            retornoDocumentoFiscal.SitCodigo = retornoNFeAutorizacao.Retorno.cStat.ToString();
                            retornoDocumentoFiscal.SitDescricao = retornoNFeAutorizacao.Retorno.xMotivo;
                            return retornoDocumentoFiscal;
                        }
                        // With a protocol present, the document's own status, not the lot status,
                        // becomes the result here and again further down.
                        retornoDocumentoFiscal.SitCodigo = retornoNFeAutorizacao.Retorno.protNFe.infProt.cStat.ToString();
                        retornoDocumentoFiscal.SitDescricao = retornoNFeAutorizacao.Retorno.protNFe.infProt.xMotivo;
                        retornoDocumentoFiscal.DocEvenSeq = recibo;
                        infProt = retornoNFeAutorizacao.Retorno.protNFe.infProt;
                        protNFe = retornoNFeAutorizacao.Retorno.protNFe;
                    }
                    else
                    {
                        // Polls the receipt up to 10 times. Code 104 means the lot was processed
                        // and ends the loop. Codes 103 and 105 wait 5 seconds before the next
                        // check. At the tenth attempt, or on 214, 225 or 999, the current status
                        // is returned without a protocol. Example: answers 105, 105, 104 take
                        // three calls and two waits of 5 seconds.
                        for (var tentativa = 0; tentativa < 10; tentativa++)
                        {
                            retornoNFeRetAutorizacao = wsproxy.NFeRetAutorizacao(recibo);

                            if (retornoNFeRetAutorizacao.Retorno.cStat == 104) //lote processado
                                break;

                            if (retornoNFeRetAutorizacao.Retorno.cStat == 103 || retornoNFeRetAutorizacao.Retorno.cStat == 105) //lote recebido ou em processamento
                                Thread.Sleep(5000);

                            // The tenth attempt always returns here unless its answer was 104,
                            // which already broke out above. The lines after the loop therefore
                            // run only after a processed lot.
                            if (tentativa == 9 || retornoNFeRetAutorizacao.Retorno.cStat == 214 || retornoNFeRetAutorizacao.Retorno.cStat == 225 || retornoNFeRetAutorizacao.Retorno.cStat == 999)
                            {
                                retornoDocumentoFiscal.SitCodigo = retornoNFeRetAutorizacao.Retorno.cStat.ToString();
                                retornoDocumentoFiscal.SitDescricao = retornoNFeRetAutorizacao.Retorno.xMotivo;
                                return retornoDocumentoFiscal;
                            }
                        }

                        // Only one document was sent in the lot, so the first protocol entry
                        // belongs to it.
                        infProt = retornoNFeRetAutorizacao.Retorno.protNFe[0].infProt;
                        protNFe = retornoNFeRetAutorizacao.Retorno.protNFe.FirstOrDefault();
                    }
                }

                // infProt is still null when no branch above ran, for example when the configured
                // model is neither NFe nor NFCe.
                if (infProt != null)
                {
                    var chaveAcesso = infProt.chNFe;
                    var fileNameXml = Funcoes.ObtenhaNomeArquivoXmlProcNFe(chaveAcesso);
                    var fileNamePdf = Funcoes.ObtenhaNomeArquivoDanfePdf(chaveAcesso);

                    // The protocol's own status overrides any lot status written earlier in this
                    // method.
                    retornoDocumentoFiscal.SitCodigo = infProt.cStat.ToString();
                    retornoDocumentoFiscal.SitDescricao = infProt.xMotivo;

                    // 100, 110, 301 and 302 all carry a protocol number. They are the only cases
                    // that report the protocol and key and save an nfeProc; any other code leaves
                    // only SitCodigo and SitDescricao filled.
                    switch (retornoDocumentoFiscal.SitCodigo) 
                    {
                        case "100": //Autorizado
                        case "110": //Denegada
                        case "301":
                        case "302":
                            retornoDocumentoFiscal.DocProtocolo = infProt.nProt;
                            retornoDocumentoFiscal.DocChaAcesso = chaveAcesso;

                            // nfeProc joins the signed document with its protocol. versao repeats
                            // the document's own version.
                            var nfeProc = new nfeProc()
                            {
                                NFe = _nfe,
                                protNFe = protNFe,
                                versao = _nfe.infNFe.versao.ToString()
                            };

                            nfeProc.SalvarArquivoXml(fileNameXml);
                            // Both paths are reported, but only the XML is written here. The PDF
                            // file itself is not created by this method.
                            retornoDocumentoFiscal.DocXMLDownload = fileNameXml;
                            retornoDocumentoFiscal.DocPDFDownload = fileNamePdf;

                            break;
                    }
                }
                else
                {
                    // Reached when neither a previous protocol nor a new one was obtained, so the
                    // caller always gets a code.
                    retornoDocumentoFiscal.SitCodigo = "500";
                    retornoDocumentoFiscal.SitDescricao = "Falha ao obter retorno da SEFAZ!";
                }
            }
            catch (ValidacaoSchemaException ex)
            {
                retornoDocumentoFiscal.SitCodigo = "500";
                retornoDocumentoFiscal.SitDescricao = ex.Message;
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    retornoDocumentoFiscal.SitCodigo = "500";
                    retornoDocumentoFiscal.SitDescricao = ex.Message;
                }
            }

            return retornoDocumentoFiscal;
        }

        /// <summary>
        /// Emite a NFCe para que o sincronizador a envie para a sefaz quando o sistema entrar no ar
        /// </summary>
        private IRetornoDocumentoFiscal EmitirNFCeEmContingencia(IDadosEmissaoNFe dadosEmissaoNFe)
        {
            IRetornoDocumentoFiscal retornoDocumentoFiscal = new RetornoDocumentoFiscal();

            try
            {
                // Same key extraction as in EnviarDocumentoParaSEFAZ: the Id without its
                // three-character prefix.
                var chaveAcesso = _nfe.infNFe.Id.Substring(3, 44);
                // Points to the signed, unsent XML saved by GeraNFe, because there is no protocol
                // to build an nfeProc from.
                var arquivoXml = Funcoes.ObtenhaNomeArquivoXmlGerados(_objNFe.ide.nNF.ToString(), (ModeloDocumento)_objNFe.ide.mod);
                // The PDF name is derived from the access key, the same way as for an authorised
                // note.
                var arquivoPdf = Funcoes.ObtenhaNomeArquivoDanfePdf(chaveAcesso);

                retornoDocumentoFiscal.SitCodigo = "100"; //Atribuindo 100 para que o eplus faça o download do XML em: DownloadDocumentoFiscalEletronico(false);
                retornoDocumentoFiscal.SitDescricao = "Documento emitido com sucesso em Contingência Offline";

                //Atribuindo esses campos como 0 para que o Eplus faça o download do XML e Danfe da NFP-e contigenciada 
                retornoDocumentoFiscal.DocProtocolo = "0";
                retornoDocumentoFiscal.DocEvenSeq = "0";

                retornoDocumentoFiscal.DocChaAcesso = chaveAcesso;
                retornoDocumentoFiscal.DocXMLDownload = arquivoXml;
                retornoDocumentoFiscal.DocPDFDownload = arquivoPdf;
            }
            catch (ValidacaoSchemaException ex)
            {
                retornoDocumentoFiscal.SitCodigo = "500";
                retornoDocumentoFiscal.SitDescricao = ex.Message;
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    retornoDocumentoFiscal.SitCodigo = "500";
                    retornoDocumentoFiscal.SitDescricao = ex.Message;
                }
            }

            return retornoDocumentoFiscal;
        }

        /// <summary>
        /// Sends a cancellation event and returns SEFAZ's reason text: the first event result's
        /// xMotivo when the list has an entry, otherwise the lot's xMotivo. On any exception it
        /// shows a message box and returns null.
        /// </summary>
        public string NfeCancelamentoEvento(IDadosEnvioEventoNFe dadosCancelamentoNFe)
        {
            string retorno = null;
            try
            {
                CarregarConfiguracao(dadosCancelamentoNFe);

                var idLote = dadosCancelamentoNFe.IdLote;
                var evento = dadosCancelamentoNFe.EvenSeq;
                var protocolo = dadosCancelamentoNFe.EvenProt;
                var chAcesso = dadosCancelamentoNFe.ChaAcesso;
                var justificativa = dadosCancelamentoNFe.EvexJust;
                // EveDh is parsed with the current culture, so its text must follow the machine's
                // date format.
                var data = DateTime.Parse(dadosCancelamentoNFe.EveDh);

                var wsproxy = new ServicosNFe(_configuracoes.CfgServico);

                // The author CNPJ is the one the configuration was loaded with, that is
                // NtfCnpjEmissor from the input.
                var cnpj = _configuracoes.Emitente.CNPJ;

                //envia o EVENTO para o SEFAZ
                var retEnvEvento = wsproxy.RecepcaoEventoCancelamento(Convert.ToInt32(idLote), Convert.ToInt16(evento), protocolo, chAcesso, justificativa, cnpj, data);

                // When the event list has an entry, its reason describes this event. Otherwise the
                // lot-level reason is returned.
                if (retEnvEvento.Retorno.retEvento.FirstOrDefault() != null)
                {
                    retorno = retEnvEvento.Retorno.retEvento.FirstOrDefault().infEvento.xMotivo;
                }
                else
                {
                    retorno = retEnvEvento.Retorno.xMotivo;
                }
            }
            catch (ComunicacaoException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK,MessageBoxImage.None);
            }
            catch (ValidacaoSchemaException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }

            return retorno;
        }

        /// <summary>
        /// Sends a delivery-failure event. The delivery-attempt evidence is the access key followed
        /// by the Base64 of an image, or of a fixed Base64 literal when no image path is given. Its
        /// SHA-1 digest, Base64-encoded, is sent as cHashEntrega. The method overwrites
        /// ObstentativaEntrega on the caller's object and returns the reason text, or null after a
        /// message box.
        /// </summary>
        public String NfeInsucessoEngregaEvento(IDadosEnvioEventoNFe dadosEventoNFe)
        {
            string retorno = null;
            var sha1 = new SHA1CryptoServiceProvider();

            try
            {
                CarregarConfiguracao(dadosEventoNFe);

                // Without an image path, a fixed Base64 literal is appended to the key, so the
                // hash is still computed over key plus image text.
                if (String.IsNullOrEmpty(dadosEventoNFe.CaminhoImagem))
                    dadosEventoNFe.ObstentativaEntrega = dadosEventoNFe.ChaAcesso + "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAADUlEQVR42gECAP3/AP8BAQEATamDVwAAAABJRU5ErkJggg==";
                else
                {
                    string imagemBase64 = null;
                    using (var image = System.Drawing.Image.FromFile(dadosEventoNFe.CaminhoImagem))
                    {
                        using (var m = new MemoryStream())
                        {
                            // The image is re-encoded in its own format (RawFormat) before Base64.
                            // The hashed bytes are those of the re-saved image, which need not
                            // equal the file's original bytes.
                            image.Save(m, image.RawFormat);
                            var imageBytes = m.ToArray();

                            // Convert byte[] to Base64 String
                            imagemBase64 = Convert.ToBase64String(imageBytes);
                            dadosEventoNFe.ObstentativaEntrega = dadosEventoNFe.ChaAcesso + imagemBase64;
                        }
                    }
                }
                
                 
                var idLote = dadosEventoNFe.IdLote;
                var evento = dadosEventoNFe.EvenSeq;
                var protocolo = dadosEventoNFe.EvenProt;
                var chAcesso = dadosEventoNFe.ChaAcesso;
                var data = DateTime.Parse(dadosEventoNFe.EveDh);
                var insucesso = (MotivoInsucesso)dadosEventoNFe.MotivoInsucesso;
                // An empty justification becomes null, so no empty text is passed to the event.
                var justMovito = String.IsNullOrEmpty(dadosEventoNFe.JustMovito) ? null : dadosEventoNFe.JustMovito;
                // SHA-1 gives 20 bytes, which Base64 turns into a 28-character string. The hashed
                // input is the UTF-8 bytes of the key-plus-Base64 text built above.
                var cHashEntrega = Convert.ToBase64String(sha1.ComputeHash(Encoding.UTF8.GetBytes(dadosEventoNFe.ObstentativaEntrega)));

                var wsproxy = new ServicosNFe(_configuracoes.CfgServico);

                var cnpj = _configuracoes.Emitente.CNPJ;

                // The lot is narrowed to Int32 and the sequence to Int16. A sequence above 32767
                // makes Convert.ToInt16 throw an OverflowException, which ends in the message-box
                // handler.
                var retEnvEvento = wsproxy.RecepcaoEventoInsucessoEntrega(Convert.ToInt32(idLote), Convert.ToInt16(evento), cnpj, chAcesso, data, insucesso, cHashEntrega, null, null, null, null, justMovito);

                if (retEnvEvento.Retorno.retEvento.FirstOrDefault() != null)
                {
                    retorno = retEnvEvento.Retorno.retEvento.FirstOrDefault().infEvento.xMotivo;
                }
                else
                {
                    retorno = retEnvEvento.Retorno.xMotivo;
                }

            }
            catch (ComunicacaoException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (ValidacaoSchemaException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }

            return retorno;
        }

        /// <summary>
        /// Cancels an earlier delivery-failure event, identified by its protocol. The author UF is
        /// the cUF of the loaded configuration, and the date is passed as its ToString text.
        /// Returns the reason text, or null after a message box.
        /// </summary>
        public String NfeCancInsucessoEngregaEvento(IDadosEnvioEventoNFe dadosEventoNFe)
        {
            string retorno = null;

            try
            {
                CarregarConfiguracao(dadosEventoNFe);

                var idLote = dadosEventoNFe.IdLote;
                var evento = dadosEventoNFe.EvenSeq;
                var protocolo = dadosEventoNFe.EvenProt;
                var chAcesso = dadosEventoNFe.ChaAcesso;
                var data = DateTime.Parse(dadosEventoNFe.EveDh);
                var insucesso = (MotivoInsucesso)dadosEventoNFe.MotivoInsucesso;
                var justMotivo = String.IsNullOrEmpty(dadosEventoNFe.JustMovito) ? null : dadosEventoNFe.JustMovito;
                var cHashEntrega = dadosEventoNFe.ObstentativaEntrega;

                var wsproxy = new ServicosNFe(_configuracoes.CfgServico);

                var cnpj = _configuracoes.Emitente.CNPJ;
                // This cUF comes from CodigoUF in the caller's configuration, set in
                // ObtenhaConfiguracaoPadrao.
                var uFAutor = _configuracoes.CfgServico.cUF;

                var retEnvEvento = wsproxy.RecepcaoEventoCancInsucessoEntrega(Convert.ToInt32(idLote), Convert.ToInt16(evento), cnpj, chAcesso, protocolo, uFAutor, data.ToString());

                if (retEnvEvento.Retorno.retEvento.FirstOrDefault() != null)
                {
                    retorno = retEnvEvento.Retorno.retEvento.FirstOrDefault().infEvento.xMotivo;
                }
                else
                {
                    retorno = retEnvEvento.Retorno.xMotivo;
                }

            }
            catch (ComunicacaoException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (ValidacaoSchemaException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }

            return retorno;
        }

        /// <summary>
        /// Queries the status of one access key and copies key, protocol number, status code and
        /// reason into the result. The key must be non-empty and exactly 44 characters. Either
        /// validation failure is shown as a message, and the result is returned with its defaults.
        /// </summary>
        public IRetornoConsultaDocumentoFiscal NfeConsulta(IDadosConsultaNFe dadosConsultaNFe)
        {
            var retorno = new RetornoConsultaDocumentoFiscal();

            // Called outside the try, but CarregarConfiguracao catches its own errors, so nothing
            // escapes from here.
            CarregarConfiguracao(dadosConsultaNFe);

            try
            {
                if (String.IsNullOrEmpty(dadosConsultaNFe.ChaveNFe))
                    throw new Exception("A Chave deve ser informada!");

                if (dadosConsultaNFe.ChaveNFe.Length != 44)
                    throw new Exception("Chave deve conter 44 caracteres!");

                var wsproxy = new ServicosNFe(_configuracoes.CfgServico);

                var retorno2 = wsproxy.NfeConsultaProtocolo(dadosConsultaNFe.ChaveNFe);

                retorno.DocChaAcesso = retorno2.Retorno.chNFe;
                // When SEFAZ returns no protocol for the key, this access throws, the message box
                // shows the error, and only DocChaAcesso has been filled.
                retorno.DocProtocolo = retorno2.Retorno.protNFe.infProt.nProt;
                retorno.DocSitCodigo = retorno2.Retorno.cStat;
                retorno.DocSitDescricao = retorno2.Retorno.xMotivo;
            }
            catch (ComunicacaoException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (ValidacaoSchemaException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }

            return retorno;
        }

        /// <summary>
        /// Asks SEFAZ for the service status and returns "cStat - xMotivo"; code 107 with reason R
        /// gives "107 - R". On any failure it returns a fixed failure text after a message box.
        /// </summary>
        public string NfeStatusServico(IDadosEnvioEventoNFe dadosStatusServico)
        {
            try
            {
                CarregarConfiguracao(dadosStatusServico);

                // The using block disposes the service client after the single call, also when the
                // method returns from inside the block.
                using (var wsproxy = new ServicosNFe(_configuracoes.CfgServico))
                {
                    var retorno = wsproxy.NfeStatusServico();
                    return retorno.Retorno.cStat + " - " + retorno.Retorno.xMotivo;
                }
            }
            catch (ComunicacaoException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (ValidacaoSchemaException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }

            return "Falha para obter o status do serviço!";
        }

        /// <summary>
        /// Voids a range of numbers for the configured CNPJ. Year and series are narrowed to Int16
        /// and the range ends to Int32, so non-numeric or too-large values throw and lead to the
        /// fixed failure text.
        /// </summary>
        public string NfeInutilizacao(IDadosInutilizacaoNFe dadosInutilizacaoNFe)
        {
            try
            {
                CarregarConfiguracao(dadosInutilizacaoNFe);

                var wsproxy = new ServicosNFe(_configuracoes.CfgServico);
                var retorno = wsproxy.NfeInutilizacao(_configuracoes.Emitente.CNPJ, Convert.ToInt16(dadosInutilizacaoNFe.Ano), (ModeloDocumento)dadosInutilizacaoNFe.Modelo, Convert.ToInt16(dadosInutilizacaoNFe.NtfSerie), Convert.ToInt32(dadosInutilizacaoNFe.NumeroInicial), Convert.ToInt32(dadosInutilizacaoNFe.NumeroFinal), dadosInutilizacaoNFe.Justificativa);

                // Returns the reason from infInut whether the request was accepted or refused; the
                // caller has to read the text to tell which.
                return retorno.Retorno.infInut.xMotivo;
            }
            catch (ComunicacaoException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (ValidacaoSchemaException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }

            return "Não foi possível inutilizar o documento fiscal eletrônico!";
        }

        /// <summary>
        /// Downloads one document by access key through the distribution service, with both NSU
        /// values set to "0", and returns the raw response XML. The exchanged XML is also saved
        /// under the manifesto folder.
        /// </summary>
        public string DistribuicaoNFe(IDadosConsultaNFe dadosConsultaNFe)
        {
            try
            {
                CarregarConfiguracao(dadosConsultaNFe);

                if (String.IsNullOrEmpty(dadosConsultaNFe.ChaveNFe))
                    throw new Exception("A Chave deve ser informada!");

                if (dadosConsultaNFe.ChaveNFe.Length != 44)
                    throw new Exception("Chave deve conter 44 caracteres!");

                var wsproxy = new ServicosNFe(_configuracoes.CfgServico);
                // Distribution uses version 1.00 and the NF-e model, replacing the 4.00 set in
                // ObtenhaConfiguracaoPadrao. These settings are written after the ServicosNFe
                // object was created from the same CfgServico object.
                _configuracoes.CfgServico.VersaoNFeDistribuicaoDFe = NFe.Classes.Servicos.Tipos.VersaoServico.Versao100;
                _configuracoes.CfgServico.ModeloDocumento = ModeloDocumento.NFe;
                _configuracoes.CfgServico.SalvarXmlServicos = true; //salva o XML na pasta
                _configuracoes.CfgServico.DiretorioSalvarXml = Constantes.pathPrincalManifesto; //local onde salva o XML
                var retorno = wsproxy.NfeDistDFeInteresse(dadosConsultaNFe.ufEmitente, dadosConsultaNFe.CnpjEmpresa, "0", "0", dadosConsultaNFe.ChaveNFe);

                return retorno.RetornoStr; //Manda o XML como retorno
            }
            catch (ComunicacaoException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (ValidacaoSchemaException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }

            return "Falha ao efetuar o Download da NFe";
        }

        /// <summary>
        /// Queries documents addressed to a CNPJ through the distribution service and returns the
        /// library's string array. Without a key, it asks by the NSU range taken from NumeroInicial
        /// and NumeroFinal. With a key, both NSU values are "0" and the key itself is passed.
        /// </summary>
        public string[] ObterNFeEmitidasContraCNPJ(IDadosConsultaNFe dadosConsultaNFe)
        {
            try
            {
                var pathConsulta = Constantes.pathPrincipalDistribuicaoDFe;

                // The save folder is created before the service is configured to write its XML
                // there.
                if (!Directory.Exists(pathConsulta))
                    Directory.CreateDirectory(pathConsulta);

                CarregarConfiguracao(dadosConsultaNFe);

                var wsproxy = new ServicosNFe(_configuracoes.CfgServico);
                _configuracoes.CfgServico.VersaoNFeDistribuicaoDFe = NFe.Classes.Servicos.Tipos.VersaoServico.Versao100;
                _configuracoes.CfgServico.ModeloDocumento = ModeloDocumento.NFe;
                _configuracoes.CfgServico.SalvarXmlServicos = true; //salva o XML na pasta
                _configuracoes.CfgServico.DiretorioSalvarXml = pathConsulta; //local onde salva o XML

                string nsuFinal;
                string nsuInicial;
                string chave;

                if (String.IsNullOrEmpty(dadosConsultaNFe.ChaveNFe))
                {
                    nsuInicial = dadosConsultaNFe.NumeroInicial.ToString();
                    nsuFinal = dadosConsultaNFe.NumeroFinal.ToString();
                }
                else
                {
                    chave = dadosConsultaNFe.ChaveNFe;
                    nsuFinal = "0";
                    nsuInicial = "0";
                }

                var retorno = wsproxy.ConsultaNfeDistDFeCNPJ(dadosConsultaNFe.ufEmitente, dadosConsultaNFe.CnpjEmpresa, nsuFinal, nsuInicial, dadosConsultaNFe.ChaveNFe, false);

                return retorno; //Manda o XML como retorno
            }
            catch (ComunicacaoException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (ValidacaoSchemaException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }

            return new[]
            {
                "Falha ao efetuar o Download da NFe"
            };
        }

        /// <summary>
        /// Mails a copy of the XML, plus the PDF when one is given, to every recipient. Returns
        /// true, or shows the exception with its inner exception and returns false. The XML is read
        /// and written to a renamed copy; that copy is attached and then deleted on a background
        /// thread after sending.
        /// </summary>
        public bool EnviaEmail(IDadosEnvioEmail dadosEnvioEmail)
        {
            var count = 0;
            try
            {
                var smtpClient = new SmtpClient(dadosEnvioEmail.DadosRemetenteEmail.ServidorSMTP);
                // SSL is enabled only by the exact string "1"; any other value leaves it off.
                smtpClient.EnableSsl = dadosEnvioEmail.DadosRemetenteEmail.SSL == "1";
                smtpClient.Credentials = new NetworkCredential(dadosEnvioEmail.DadosRemetenteEmail.Email,dadosEnvioEmail.DadosRemetenteEmail.Senha);
                smtpClient.Port = Convert.ToInt32(dadosEnvioEmail.DadosRemetenteEmail.Porta);

                var mail = new MailMessage();
                mail.Sender = new MailAddress(dadosEnvioEmail.DadosRemetenteEmail.Email, dadosEnvioEmail.DadosRemetenteEmail.NomeExibicao);
                mail.From = new MailAddress(dadosEnvioEmail.DadosRemetenteEmail.Email, dadosEnvioEmail.DadosRemetenteEmail.NomeExibicao);

                foreach (var destinatario in dadosEnvioEmail.Destinatarios)
                {
                    // Each address is also used as its own display name.
                    mail.To.Add(new MailAddress(destinatario, destinatario));
                }

                // Asks for a read receipt at the sender's address, written in the form <address>.
                mail.Headers.Add("Disposition-Notification-To", "<" + dadosEnvioEmail.DadosRemetenteEmail.Email + ">");

                mail.Subject = dadosEnvioEmail.Assunto;
                mail.Body = dadosEnvioEmail.Mensagem;
                // The message text is sent as HTML, so the caller's body is interpreted as markup.
                mail.IsBodyHtml = true;
                mail.Priority = MailPriority.Normal;

                Attachment attachment = null;

                // The XML is loaded and written back to a separate file, so the attachment opens
                // the copy and never the original path.
                var doc = new XmlDocument();
                var file = new StreamReader(dadosEnvioEmail.PathXML);
                doc.Load(file);
                file.Close();
                file.Dispose();
                
                // count is a local that starts at 0, so the suffix is always (1): nota.xml becomes
                // nota(1).xml. Replace is case-sensitive and changes every ".xml" in the path.
                count++;
                var path = dadosEnvioEmail.PathXML.Replace(".xml", "(" + count + ").xml");  //Cria um nome diferente para o arquivo temporario que será enviado por e-mail

                pathAquivoTemporario = path;

                var stw = new StreamWriter(path);
                doc.Save(stw);
                stw.Close();
                stw.Dispose();

                // path is the result of Replace on a non-null string, so it is never empty here
                // and the XML copy is always attached.
                if (!string.IsNullOrEmpty(path))
                {
                    attachment = new Attachment(path);
                    mail.Attachments.Add(attachment);
                }

                if (!string.IsNullOrEmpty(dadosEnvioEmail.PathPDF))
                {
                    attachment = new Attachment(dadosEnvioEmail.PathPDF);
                    mail.Attachments.Add(attachment);
                }

                smtpClient.Send(mail);

                // attachment refers to the last one added: the PDF when one was given, otherwise
                // the XML copy. Disposing the collection releases every attached file before the
                // copy is deleted.
                if (attachment != null)
                {
                    mail.Attachments.Dispose();
                    attachment.Dispose();
                    attachment = null;

                    // Deletion runs on a separate thread, so the method returns without waiting
                    // for the file to be released.
                    Thread tread = new Thread(ExcluirArquivo);
                    tread.Start();
                }

                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message + "\r\n" + ex.InnerException);
                return false;
            }
        }

        /// <summary>
        /// Deletes the temporary copy, retrying immediately after every failure until File.Delete
        /// succeeds. File.Delete does not throw for a missing file, so a file that is already gone
        /// ends the loop at once.
        /// </summary>
        private void ExcluirArquivo()
        {
            var flag = true;

            // Copies the field when the thread starts, so an EnviaEmail that later changes the
            // field does not redirect a deletion already in progress.
            var temporario = pathAquivoTemporario;

            do
            {
                try
                {
                    File.Delete(temporario);
                    flag = false;
                }
                catch (Exception){}
            }
            while (flag);
        }

        /// <summary>
        /// Sends a correction-letter event, saving the exchanged XML under the CCe folder plus a
        /// period subfolder, and returns the first event result's reason. On errors, including an
        /// empty event list, it returns a fixed failure text.
        /// </summary>
        public string GeraCCe(IDadosEnvioEventoNFe dadosCartaCorrecao)
        {
            string retorno;
            try
            {
                CarregarConfiguracao(dadosCartaCorrecao);

                // The period subfolder name comes from Funcoes.ObtenhaPeriodoPasta and is appended
                // directly to the base path.
                var pathEnviar = Constantes.pathPrincipalCCe + Funcoes.ObtenhaPeriodoPasta();

                if (!Directory.Exists(pathEnviar))
                    Directory.CreateDirectory(pathEnviar);

                // These settings are written on the configuration just built, before the service
                // object is created from it.
                _configuracoes.CfgServico.SalvarXmlServicos = true; //salva o XML na pasta 
                _configuracoes.CfgServico.DiretorioSalvarXml = pathEnviar; //local onde salva o XML

                var wsproxy = new ServicosNFe(_configuracoes.CfgServico);

                var retEnvEvento = wsproxy.RecepcaoEventoCartaCorrecao(Convert.ToInt32(dadosCartaCorrecao.IdLote), dadosCartaCorrecao.EvenSeq, dadosCartaCorrecao.ChaAcesso, dadosCartaCorrecao.EveCorrecao, dadosCartaCorrecao.NtfCnpjEmissor);
                // FirstOrDefault returns null for an empty list, which throws here and ends in the
                // generic handler with the fixed failure text.
                retorno = retEnvEvento.Retorno.retEvento.FirstOrDefault().infEvento.xMotivo;
                return retorno;
            }
            catch (ComunicacaoException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (ValidacaoSchemaException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }

            return "Falha ao gerar a carta de correção!";
        }

        /// <summary>
        /// Dispatches on tipoEvento: 0 sends a delivery-failure event and 1 cancels one. Both first
        /// point XML saving to the event folder plus a period subfolder. Any other value returns
        /// the fixed failure text.
        /// </summary>
        public string GeraEventoEntrega(IDadosEnvioEventoNFe dadosEvento, int tipoEvento)
        {
            // Called outside the try, but the overload catches its own errors.
            CarregarConfiguracao(dadosEvento);

            try
            {
                switch (tipoEvento)
                {
                    case 0:
                        var pathEnviarInsucesso = Constantes.pathPrincipalEvento + Funcoes.ObtenhaPeriodoPasta();

                        if (!Directory.Exists(pathEnviarInsucesso))
                            Directory.CreateDirectory(pathEnviarInsucesso);

                        _configuracoes.CfgServico.SalvarXmlServicos = true; //salva o XML na pasta 
                        _configuracoes.CfgServico.DiretorioSalvarXml = pathEnviarInsucesso; //local onde salva o XML
                        
                        // The called method reloads the configuration with CarregarConfiguracao.
                        // ObtenhaConfiguracaoPadrao does not set SalvarXmlServicos or
                        // DiretorioSalvarXml, so the values written here stay in effect only if
                        // ConfiguracaoServico.Instancia gives back the same object.
                        return NfeInsucessoEngregaEvento(dadosEvento);
                    case 1:
                        var pathEnviar = Constantes.pathPrincipalEvento + Funcoes.ObtenhaPeriodoPasta();

                        if (!Directory.Exists(pathEnviar))
                            Directory.CreateDirectory(pathEnviar);

                        _configuracoes.CfgServico.SalvarXmlServicos = true; //salva o XML na pasta 
                        _configuracoes.CfgServico.DiretorioSalvarXml = pathEnviar; //local onde salva o XML
                        
                        return NfeCancInsucessoEngregaEvento(dadosEvento);
                }
            }
            catch (ComunicacaoException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (ValidacaoSchemaException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }

            return "Falha ao gerar o evento de entrega!";
        }

        /// <summary>
        /// Sends a recipient-manifestation event of type EveTp and returns its reason. Before the
        /// call, the model is set to NF-e, the event version to 1.00 and the UF to Estado.GO,
        /// whatever CodigoUF the configuration held.
        /// </summary>
        public string GeraManifestacao(IDadosEnvioEventoNFe dadosManifestacao)
        {
            string retorno;
            try
            {
                CarregarConfiguracao(dadosManifestacao);

                var pathEnviarManifestacao = Constantes.pathPrincalManifesto + Funcoes.ObtenhaPeriodoPasta();

                if (!Directory.Exists(pathEnviarManifestacao))
                    Directory.CreateDirectory(pathEnviarManifestacao);

                _configuracoes.CfgServico.SalvarXmlServicos = true; //salva o XML na pasta 
                _configuracoes.CfgServico.DiretorioSalvarXml = pathEnviarManifestacao; //local onde salva o XML

                _configuracoes.CfgServico.ModeloDocumento = ModeloDocumento.NFe;
                _configuracoes.CfgServico.VersaoRecepcaoEventoManifestacaoDestinatario = NFe.Classes.Servicos.Tipos.VersaoServico.Versao100;
                _configuracoes.CfgServico.cUF = Estado.GO;

                var wsproxy = new ServicosNFe(_configuracoes.CfgServico);

                var retEnvEvento = wsproxy.RecepcaoEventoManifestacaoDestinatario(Convert.ToInt32(dadosManifestacao.IdLote), dadosManifestacao.EvenSeq, dadosManifestacao.ChaAcesso, dadosManifestacao.EveTp, dadosManifestacao.NtfCnpjEmissor, dadosManifestacao.EvexJust);
                retorno = retEnvEvento.Retorno.retEvento.FirstOrDefault().infEvento.xMotivo;
                return retorno;
            }
            catch (ComunicacaoException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (ValidacaoSchemaException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }

            return "Falha ao Manifestar a Nota";
        }

        /// <summary>
        /// Loads an authorised nfeProc from arquivoXML and renders its DANFE. For NF-e it exports
        /// the PDF and opens a preview. For NFC-e it exports the PDF and then either prints on the
        /// named printer or opens a preview. bolCancelada changes only one flag in the NF-e layout
        /// configuration.
        /// </summary>
        public void GeraDanfe(IDadosDanfe dadosDanfe, bool bolCancelada)
        {
            try
            {
                _configuracaoDfe = dadosDanfe.ConfiguracaoDFe;
                var configuracaoApp = ObtenhaConfiguracaoPadrao();
                var objNfeProc = ExtNfeProc.CarregarDeArquivoXml(new nfeProc(), dadosDanfe.arquivoXML);

                // This if has no braces; the if/else pair below is its whole body, so the NFC-e
                // check that follows runs for every model.
                if (objNfeProc.NFe.infNFe.ide.mod == ModeloDocumento.NFe)
                    if (bolCancelada)
                    {
                        // The NF-e layout reuses the logo bytes that ObtenhaConfiguracaoPadrao
                        // loaded into ConfiguracaoDanfeNfce. The second boolean is the only
                        // difference from the branch below.
                        var danfeFrNfe = new DanfeFrNfe(objNfeProc, new ConfiguracaoDanfeNfe(configuracaoApp.ConfiguracaoDanfeNfce.Logomarca,false,true, false, dadosDanfe.ConfiguracaoDFe.ImprimirNomeFantasiaEmitente, dadosDanfe.ConfiguracaoDFe.ConfiguracaoNFe.ImprimirValorTotalProdutoLiquido, dadosDanfe.ConfiguracaoDFe.ConfiguracaoNFe.QuebraLinha), "Fornecedor Software - www.fornecedor.example", "");
                        danfeFrNfe.ExportarPdf(dadosDanfe.arquivoPDF);
                        danfeFrNfe.Visualizar();
                    }
                    else
                    {
                        var danfeFrNfe = new DanfeFrNfe(objNfeProc, new ConfiguracaoDanfeNfe(configuracaoApp.ConfiguracaoDanfeNfce.Logomarca, false, false, false, dadosDanfe.ConfiguracaoDFe.ImprimirNomeFantasiaEmitente, dadosDanfe.ConfiguracaoDFe.ConfiguracaoNFe.ImprimirValorTotalProdutoLiquido, dadosDanfe.ConfiguracaoDFe.ConfiguracaoNFe.QuebraLinha), "Fornecedor Software - www.fornecedor.example", "");
                        danfeFrNfe.ExportarPdf(dadosDanfe.arquivoPDF);
                        danfeFrNfe.Visualizar();
                    }

                if (objNfeProc.NFe.infNFe.ide.mod == ModeloDocumento.NFCe)
                {
                    // A short print drops the logo and moves the QR code to the side, overriding
                    // the Abaixo layout chosen when a logo file exists.
                    if (_configuracaoDfe.ConfiguracaoNFCe.ImpressaoResumida)
                    {
                        configuracaoApp.ConfiguracaoDanfeNfce.Logomarca = null;
                        configuracaoApp.ConfiguracaoDanfeNfce.NfceLayoutQrCode = NfceLayoutQrCode.Lateral;
                    }

                    var danfeFrNfce = new DanfeFrNfce(objNfeProc, configuracaoApp.ConfiguracaoDanfeNfce, configuracaoApp.ConfiguracaoCsc.CIdToken, configuracaoApp.ConfiguracaoCsc.Csc, "");
                    danfeFrNfce.ExportarPdf(dadosDanfe.arquivoPDF);
                    // Direct printing needs both the flag and a printer name; without either, a
                    // preview window is opened.
                    if (dadosDanfe.ImprimirDiretoNFCe && !string.IsNullOrEmpty(dadosDanfe.ImpressoraNFCe))
                    {
                        danfeFrNfce.Imprimir(false, dadosDanfe.ImpressoraNFCe);
                    }
                    else
                    {
						danfeFrNfce.Visualizar();
                    }
				}
            }
            catch (ComunicacaoException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (ValidacaoSchemaException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
        }

        /// <summary>
        /// Gera a Danfe da NFC-e quando a mesma for emitida em contigência
        /// </summary>
        /// <param name="dadosDanfe"></param>
		public void GeraDANFCeContingencia(IDadosDanfe dadosDanfe)
        {
            try
            {
                _configuracaoDfe = dadosDanfe.ConfiguracaoDFe;
                var configuracaoApp = ObtenhaConfiguracaoPadrao();
                // Loads a bare NFe rather than an nfeProc, because a contingency NFC-e has no
                // protocol yet, such as the file that GeraNFe saves and EmitirNFCeEmContingencia
                // reports.
                var objNfe = NFe.Utils.NFe.ExtNFe.CarregarDeArquivoXml(new NFe.Classes.NFe(), dadosDanfe.arquivoXML);

                // Only NFC-e is rendered; an NF-e file produces no output and no message.
                if (objNfe.infNFe.ide.mod == ModeloDocumento.NFCe)
                {
					var danfeFrNfe = new DanfeFrNfce(objNfe, configuracaoApp.ConfiguracaoDanfeNfce, configuracaoApp.ConfiguracaoCsc.CIdToken, configuracaoApp.ConfiguracaoCsc.Csc);
                    danfeFrNfe.ExportarPdf(dadosDanfe.arquivoPDF);
					if (dadosDanfe.ImprimirDiretoNFCe && !string.IsNullOrEmpty(dadosDanfe.ImpressoraNFCe))
					{
						danfeFrNfe.Imprimir(false, dadosDanfe.ImpressoraNFCe);
					}
					else
					{
						danfeFrNfe.Visualizar();
                    }
				}
            }
            catch (ComunicacaoException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (ValidacaoSchemaException e)
            {
                Funcoes.Mensagem(e.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
        }

        /// <summary>
        /// Obtains a certificate through the library's store helper and returns its serial number.
        /// On failure it shows a message and returns an empty string.
        /// </summary>
        public string BuscaNumeroSerieCertificado()
        {
            try
            {
                var certificado = CertificadoDigital.ListareObterDoRepositorio();
                return certificado.SerialNumber;
            }
            catch (Exception ex)
            {
                Funcoes.Mensagem(ex.Message, "Não foi possível obter o número de serie do certificado!", MessageBoxButton.OK, MessageBoxImage.None);
            }
            return "";
        }

        /// <summary>
        /// Returns the expiry date as the text produced by X509Certificate.GetExpirationDateString,
        /// which is formatted for the current culture. Any error gives an empty string.
        /// </summary>
        public string ObterDataVencimentoCertificado(string numeroCertificado)
        {
            try
            {
                var certificado = CertificadoDigital.ObterCertificadoPeloNumero(numeroCertificado);
                return certificado.GetExpirationDateString();
            }
            catch (Exception)
            {
                return "";
            }
        }
        #endregion

        #region Métodos Privados
        /// <summary>
        /// Builds _configuracoes for emission from _objNFe: model, environment, emission type and
        /// UF from ide, and the whole emitter with its address from emit. It needs _objNFe and
        /// _configuracaoDfe set. If any step throws, the message is shown and _configuracoes keeps
        /// its previous value.
        /// </summary>
        private void CarregarConfiguracao()
        {
            try
            {
                var conf = ObtenhaConfiguracaoPadrao();

                conf.CfgServico.ModeloDocumento = (ModeloDocumento)_objNFe.ide.mod;
                conf.CfgServico.tpAmb = (NFe.Classes.Informacoes.Identificacao.Tipos.TipoAmbiente)_objNFe.ide.tpAmb;
                conf.CfgServico.tpEmis = (NFe.Classes.Informacoes.Identificacao.Tipos.TipoEmissao)_objNFe.ide.tpEmis;
                // These replace the cUF that ObtenhaConfiguracaoPadrao took from CodigoUF, so the
                // note's own UF is the one the service calls use.
                conf.CfgServico.cUF = (DFe.Classes.Entidades.Estado)_objNFe.ide.cUF;

                conf.Emitente.CNPJ = _objNFe.emit.CNPJ;
                // Names go through Funcoes.CortaTexto with a limit of 60 characters.
                conf.Emitente.xNome = Funcoes.CortaTexto(_objNFe.emit.xNome, 60);
                conf.Emitente.xFant = Funcoes.CortaTexto(_objNFe.emit.xFant, 60);
                conf.Emitente.CNAE = _objNFe.emit.CNAE;
                conf.Emitente.CRT = (CRT)_objNFe.emit.CRT;
                conf.Emitente.IE = _objNFe.emit.IE;
                // An empty IEST becomes null, so the optional field is left out instead of being
                // sent empty.
                conf.Emitente.IEST = String.IsNullOrEmpty(_objNFe.emit.IEST) ? null : _objNFe.emit.IEST;
                conf.Emitente.IM = _objNFe.emit.IM;

                conf.Emitente.enderEmit = new NFe.Classes.Informacoes.Emitente.enderEmit();
                
                conf.Emitente.enderEmit.CEP = _objNFe.emit.EnderEmit_Interop.CEP.ToString();
                conf.Emitente.enderEmit.UF = _objNFe.emit.EnderEmit_Interop.UF;
                conf.Emitente.enderEmit.cMun = _objNFe.emit.EnderEmit_Interop.cMun;
                conf.Emitente.enderEmit.cPais = _objNFe.emit.EnderEmit_Interop.cPais;
                // The phone text must parse as an integer. Int64.Parse throws on empty or
                // non-numeric text, and the catch below then leaves _configuracoes unchanged.
                conf.Emitente.enderEmit.fone = Int64.Parse(_objNFe.emit.EnderEmit_Interop.fone);
                conf.Emitente.enderEmit.nro = _objNFe.emit.EnderEmit_Interop.nro;
                conf.Emitente.enderEmit.xBairro = Funcoes.CortaTexto(_objNFe.emit.EnderEmit_Interop.xBairro.Trim(), 60);
                // xCpl is trimmed directly, so a null complement throws and stops the load just as
                // a bad phone does.
                conf.Emitente.enderEmit.xCpl = _objNFe.emit.EnderEmit_Interop.xCpl.Trim();
                conf.Emitente.enderEmit.xLgr = Funcoes.CortaTexto(_objNFe.emit.EnderEmit_Interop.xLgr.Trim(), 60);
                conf.Emitente.enderEmit.xMun = Funcoes.CortaTexto(_objNFe.emit.EnderEmit_Interop.xMun.Trim(), 60);
                conf.Emitente.enderEmit.xPais = _objNFe.emit.EnderEmit_Interop.xPais;

                // Assigned only after every field succeeded, so a failed load never leaves a
                // half-built emitter in the field.
                _configuracoes = conf;
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
        }

        private void CarregarConfiguracao(IDadosConsultaNFe dadosConsultaNFe)
        {
            try
            {
                // Loads the configuration for queries. Only CNPJ, model and environment come from
                // the input; everything else is the default from ObtenhaConfiguracaoPadrao.
                _configuracaoDfe = dadosConsultaNFe.ConfiguracaoDFe;
                var configuracaoApp = ObtenhaConfiguracaoPadrao();

                configuracaoApp.Emitente.CNPJ = dadosConsultaNFe.CnpjEmpresa;
                configuracaoApp.CfgServico.ModeloDocumento = (ModeloDocumento)dadosConsultaNFe.Modelo;
                configuracaoApp.CfgServico.tpAmb = (NFe.Classes.Informacoes.Identificacao.Tipos.TipoAmbiente)dadosConsultaNFe.Ambiente;

                _configuracoes = configuracaoApp;
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
        }

        private void CarregarConfiguracao(IDadosEnvioEventoNFe dadosEnvioEventoNFe)
        {
            try
            {
                // For events the CNPJ comes from NtfCnpjEmissor, and model and environment from
                // the event data; the rest is the default.
                _configuracaoDfe = dadosEnvioEventoNFe.ConfiguracaoDFe;
                var configuracaoApp = ObtenhaConfiguracaoPadrao();

                configuracaoApp.Emitente.CNPJ = dadosEnvioEventoNFe.NtfCnpjEmissor;
                configuracaoApp.CfgServico.ModeloDocumento = (ModeloDocumento)dadosEnvioEventoNFe.Modelo;
                configuracaoApp.CfgServico.tpAmb = (NFe.Classes.Informacoes.Identificacao.Tipos.TipoAmbiente)dadosEnvioEventoNFe.tpAmb;

                _configuracoes = configuracaoApp;
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
        }

        private void CarregarConfiguracao(IDadosInutilizacaoNFe dadosInutilizacao)
        {
            try
            {
                // Voiding takes CNPJ, model and environment from its own input; NfeInutilizacao
                // then sends that CNPJ as the requester.
                _configuracaoDfe = dadosInutilizacao.ConfiguracaoDFe;
                var configuracaoApp = ObtenhaConfiguracaoPadrao();

                configuracaoApp.Emitente.CNPJ = dadosInutilizacao.NtfCnpjEmissor;
                configuracaoApp.CfgServico.ModeloDocumento = (ModeloDocumento)dadosInutilizacao.Modelo;
                configuracaoApp.CfgServico.tpAmb = (NFe.Classes.Informacoes.Identificacao.Tipos.TipoAmbiente)dadosInutilizacao.tpAmb;

                _configuracoes = configuracaoApp;
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro", MessageBoxButton.OK, MessageBoxImage.None);
            }
        }

        /// <summary>
        /// Builds library settings from _configuracaoDfe: certificate type and serial, UF, schema
        /// folder, TLS or SSL, timeout, all service versions at 4.00, CSC token, and the DANFE
        /// logo. It requires _configuracaoDfe. Errors are shown, and the partly filled object is
        /// still returned.
        /// </summary>
        private ConfiguracaoApp ObtenhaConfiguracaoPadrao()
        {
            var retorno = new ConfiguracaoApp();

            try
            {
                // CfgServico is the object from the static ConfiguracaoServico.Instancia rather
                // than a new one, so fields this method does not set, such as SalvarXmlServicos or
                // DiretorioSalvarXml, keep whatever that object already holds.
                retorno.CfgServico = ConfiguracaoServico.Instancia;

                // Only "A1" and "A3" change the certificate type; any other text keeps the current
                // value.
                if (_configuracaoDfe.ConfiguracaoNFe.TipoCertificado == "A1")
                retorno.CfgServico.Certificado.TipoCertificado = TipoCertificado.A1Repositorio;

                if (_configuracaoDfe.ConfiguracaoNFe.TipoCertificado == "A3")
                    retorno.CfgServico.Certificado.TipoCertificado = TipoCertificado.A3;

                retorno.CfgServico.cUF = (Estado)_configuracaoDfe.CodigoUF;
                retorno.CfgServico.Certificado.ManterDadosEmCache = true;
                // Spaces are removed from the serial, so "1A 2B 3C" becomes "1A2B3C". The
                // certificate data is kept in cache between calls.
                retorno.CfgServico.Certificado.Serial = _configuracaoDfe.ConfiguracaoNFe.NumeroSerieCertificado.Replace(" ", "");
                retorno.CfgServico.DiretorioSchemas = Constantes.pathSchemas;

                // With a technical-responsible CNPJ configured, schemas are read from the 1.20
                // subfolder of the schema path.
                if (!String.IsNullOrEmpty(_configuracaoDfe.RTCNPJ))
                    retorno.CfgServico.DiretorioSchemas = Constantes.pathSchemas + @"1.20\";

                // "TLS" selects TLS 1.2 and "SSL" selects SSL 3; other values keep the current
                // protocol.
                if (_configuracaoDfe.ConfiguracaoNFe.ProtocoloSeguranca == "TLS")
                    retorno.CfgServico.ProtocoloDeSeguranca = SecurityProtocolType.Tls12;

                if (_configuracaoDfe.ConfiguracaoNFe.ProtocoloSeguranca == "SSL")
                    retorno.CfgServico.ProtocoloDeSeguranca = SecurityProtocolType.Ssl3;

                retorno.CfgServico.TimeOut = _configuracaoDfe.ConfiguracaoNFe.TimeOut;

                // Every service version is set to 4.00 here. DistribuicaoNFe,
                // ObterNFeEmitidasContraCNPJ and GeraManifestacao change the ones they use to 1.00
                // afterwards.
                retorno.CfgServico.VersaoNFeAutorizacao = VersaoServico.Versao400;
                retorno.CfgServico.VersaoNFeDistribuicaoDFe = VersaoServico.Versao400;
                retorno.CfgServico.VersaoNFeRetAutorizacao = VersaoServico.Versao400;
                retorno.CfgServico.VersaoNfceAministracaoCSC = VersaoServico.Versao400;
                retorno.CfgServico.VersaoNfeConsultaCadastro = VersaoServico.Versao400;
                retorno.CfgServico.VersaoNfeConsultaDest = VersaoServico.Versao400;
                retorno.CfgServico.VersaoNfeConsultaProtocolo = VersaoServico.Versao400;
                retorno.CfgServico.VersaoNfeDownloadNF = VersaoServico.Versao400;
                retorno.CfgServico.VersaoNfeInutilizacao = VersaoServico.Versao400;
                retorno.CfgServico.VersaoNfeRecepcao = VersaoServico.Versao400;
                retorno.CfgServico.VersaoNfeRetRecepcao = VersaoServico.Versao400;
                retorno.CfgServico.VersaoNfeStatusServico = VersaoServico.Versao400;
                retorno.CfgServico.VersaoRecepcaoEventoCceCancelamento = VersaoServico.Versao400;
                retorno.CfgServico.VersaoRecepcaoEventoEpec = VersaoServico.Versao400;
                retorno.CfgServico.VersaoRecepcaoEventoManifestacaoDestinatario = VersaoServico.Versao400;

                retorno.ConfiguracaoCsc.CIdToken = _configuracaoDfe.ConfiguracaoNFCe.IdToken;
                retorno.ConfiguracaoCsc.Csc = _configuracaoDfe.ConfiguracaoNFCe.CSC;

                // The logo is used only when the path exists. It is re-encoded as PNG bytes, and
                // its presence switches the NFC-e QR code layout to Abaixo.
                if (!String.IsNullOrEmpty(_configuracaoDfe.ConfiguracaoNFe.Logo))
                {
                    if (File.Exists(_configuracaoDfe.ConfiguracaoNFe.Logo))
                    {
                        var img = System.Drawing.Image.FromFile(_configuracaoDfe.ConfiguracaoNFe.Logo);
                        retorno.ConfiguracaoDanfeNfce.Logomarca = new byte[] { };
                        using (var ms = new MemoryStream())
                        {
                            img.Save(ms, ImageFormat.Png);
                            // MemoryStream.ToArray still returns the data after Close, so closing
                            // first does not lose the bytes.
                            ms.Close();
                            retorno.ConfiguracaoDanfeNfce.Logomarca = ms.ToArray();
                        }
                        retorno.ConfiguracaoDanfeNfce.NfceLayoutQrCode = NfceLayoutQrCode.Abaixo;
                    }
                        
                }
            }
            catch (Exception ex)
            {
                if (!String.IsNullOrEmpty(ex.Message))
                    Funcoes.Mensagem(ex.Message, "Erro:", MessageBoxButton.OK, MessageBoxImage.None);
            }

            return retorno;
        }

        /// <summary>
        /// Wraps the infNFe built by GetInf in a new document. Being protected virtual, it and
        /// every builder below can be overridden by a subclass.
        /// </summary>
        protected virtual NFe.Classes.NFe GetNf(int numero, ModeloDocumento modelo, NFe.Classes.Servicos.Tipos.VersaoServico versao, bool compartilhaICMS)
        {
            var objNfe = new NFe.Classes.NFe
            {
                infNFe = GetInf(numero, modelo, versao, compartilhaICMS)
            };

            return objNfe;
        }

        /// <summary>
        /// Assembles infNFe. Items are added before GetTotal because the ICMS builders accumulate
        /// the FCP sums that GetTotal copies. Billing is added only for NF-e, and payment last.
        /// </summary>
        protected virtual infNFe GetInf(int numero, ModeloDocumento modelo, NFe.Classes.Servicos.Tipos.VersaoServico versao, bool compartilhaICMS)
        {
            var objInfNfe = new infNFe
            {
                versao = NFe.Utils.Conversao.VersaoServicoParaString(versao),
                ide = GetIdentificacao(numero, modelo, versao),
                emit = GetEmitente(),
                dest = GetDestinatario(versao, modelo),
                entrega = GetEntrega(),
                transp = GetTransporte(),
                infAdic = GetInformacoesAdicionais(),
                infRespTec = GetinfRespTec(),
                exporta = GetExportacao()
            };

            // Each item's ICMS builder is chosen from the emitter's CRT, which GetEmitente already
            // placed in objInfNfe.emit.
            foreach (var detProd in _objNFe.ObtenhaColecaoDetalhe())
            {
                objInfNfe.det.Add(GetDetalhe(detProd, objInfNfe.emit.CRT, modelo, compartilhaICMS));
            }

            // Must stay after the item loop; called earlier, the three FCP totals would still be
            // zero.
            objInfNfe.total = GetTotal(versao);

            // cobr is left out for NFC-e.
            if (objInfNfe.ide.mod == ModeloDocumento.NFe)
                objInfNfe.cobr = GetCobranca();
            
            objInfNfe.pag = GetPagamento();

            return objInfNfe;
        }

        protected virtual NFe.Classes.Informacoes.Identificacao.ide GetIdentificacao(int numero, ModeloDocumento modelo, NFe.Classes.Servicos.Tipos.VersaoServico versao)
        {
            // Fills ide from the input. cNF is generated from the note number by
            // Funcoes.GerarCodigoNumerico, verProc is fixed, and the environment comes from the
            // loaded configuration rather than from the input.
            var objIde = new NFe.Classes.Informacoes.Identificacao.ide
            {
                cUF = (Estado)_objNFe.ide.cUF,
                natOp = _objNFe.ide.natOp,
                mod = modelo,
                serie = _objNFe.ide.serie,
                nNF = numero,
                tpNF = (TipoNFe)_objNFe.ide.tpNF,
                cMunFG = _objNFe.ide.cMunFG,
                tpImp = TipoImpressao.tiRetrato,
                cNF = Funcoes.GerarCodigoNumerico(numero),
                tpAmb = _configuracoes.CfgServico.tpAmb,
                finNFe = (FinalidadeNFe)_objNFe.ide.finNFe,
                verProc = "4.000"
            };

            // Emission is offline only for an NFC-e with ContingenciaOffLine set, taking dhCont
            // and xJust from the configuration. Every other case is normal emission.
            if (objIde.mod == ModeloDocumento.NFCe && _configuracaoDfe.ConfiguracaoNFCe.ContingenciaOffLine)
            {
                objIde.tpEmis = TipoEmissao.teOffLine;
                // DataHoraAtivacaoContigencia is parsed with the current culture and throws if it
                // is empty.
                objIde.dhCont = DateTime.Parse(_configuracaoDfe.ConfiguracaoNFCe.DataHoraAtivacaoContigencia);
                objIde.xJust = _configuracaoDfe.ConfiguracaoNFCe.Justificativa;
            }
            else
            {
                objIde.tpEmis = TipoEmissao.teNormal;
            }

            // For version 2.00, the date-only fields are set to today in addition to dhEmi below.
            if (versao == NFe.Classes.Servicos.Tipos.VersaoServico.Versao200)
            {
                objIde.dEmi = DateTime.Today;
                objIde.dSaiEnt = DateTime.Today;
            }

            objIde.idDest = (DestinoOperacao)_objNFe.ide.idDest;
            objIde.indFinal = (ConsumidorFinal)_objNFe.ide.indFinal;
            objIde.indPres = (PresencaComprador)_objNFe.ide.indPres;
            objIde.dhEmi = _objNFe.ide.dEmi;

            if (objIde.mod == ModeloDocumento.NFe)
            {
                // For NF-e, dhSaiEnt must be a parseable date string. An empty value throws, and
                // GeraNFe reports it as code 500.
                objIde.dhSaiEnt = DateTime.Parse(_objNFe.ide.dhSaiEnt);
            }
            else
            {
                objIde.tpImp = TipoImpressao.tiNFCe;
                objIde.procEmi = ProcessoEmissao.peAplicativoContribuinte;
            }

            // Input values replace the configuration's contingency time and reason set above,
            // because they are applied afterwards.
            if (!string.IsNullOrEmpty(_objNFe.ide.dhCont))
                objIde.dhCont = Convert.ToDateTime(_objNFe.ide.dhCont);

            if (!string.IsNullOrEmpty(_objNFe.ide.xJust))
                objIde.xJust = _objNFe.ide.xJust;

            // null when nothing is referenced, so no NFref element is produced.
            objIde.NFref = GetDocumentoFiscalReferenciado();

            return objIde;
        }

        /// <summary>
        /// Turns each input reference into NFref entries: a paper note (model 01) when the CNPJ
        /// field has 14 characters; a producer note (model "04") when it has 11 and holds a CPF;
        /// comma-separated 44-character NF-e keys; and ECF coupons with nCOO &gt; 0. Returns null
        /// for an empty list.
        /// </summary>
        protected virtual List<NFe.Classes.Informacoes.Identificacao.NFref> GetDocumentoFiscalReferenciado()
        {
            var objRefNFe = new List<NFe.Classes.Informacoes.Identificacao.NFref>();

            foreach (var item in _objNFe.ide.ObtenhaColecaoNFref())
            {
                var objNFref = new NFe.Classes.Informacoes.Identificacao.NFref();

                // Length tells CNPJ from CPF: 14 characters give refNF and 11 give refNFP. Only
                // numbered notes (nNF > 0) qualify.
                if (item.refNF_Interop.nNF > 0 && item.refNF_Interop.CNPJ.Length == 14)
                {
                    objNFref.refNF = new NFe.Classes.Informacoes.Identificacao.refNF();
                    objNFref.refNF.cUF = (Estado)item.refNF_Interop.cUF;
                    objNFref.refNF.AAMM = item.refNF_Interop.AAMM;
                    objNFref.refNF.CNPJ = item.refNF_Interop.CNPJ;
                    objNFref.refNF.mod = NFe.Classes.Informacoes.Identificacao.Tipos.refMod.modelo01;
                    objNFref.refNF.serie = item.refNF_Interop.serie;
                    objNFref.refNF.nNF = item.refNF_Interop.nNF;
                    objRefNFe.Add(objNFref);
                }
                else if (item.refNF_Interop.nNF > 0 && item.refNF_Interop.CNPJ.Length == 11)
                {
                    objNFref.refNFP = new NFe.Classes.Informacoes.Identificacao.refNFP();
                    objNFref.refNFP.cUF = (Estado)item.refNF_Interop.cUF;
                    objNFref.refNFP.AAMM = item.refNF_Interop.AAMM;
                    objNFref.refNFP.CPF = item.refNF_Interop.CNPJ;
                    // The producer's IE is taken from the recipient of the current note, not from
                    // the reference item.
                    objNFref.refNFP.IE = _objNFe.dest.IE;
                    objNFref.refNFP.mod = "04";
                    objNFref.refNFP.serie = item.refNF_Interop.serie;
                    objNFref.refNFP.nNF = item.refNF_Interop.nNF;
                    objRefNFe.Add(objNFref);
                }

                if (!String.IsNullOrEmpty(item.refNFe))
                {
                    // Only strings longer than 40 characters are split. With "K1,K2", where both
                    // parts are 44 characters, two NFref entries are added; parts of any other
                    // length are dropped.
                    if (item.refNFe.Length > 40)
                    {
                        var partes = item.refNFe.Split(',');

                        foreach (var parte in partes)
                        {
                            if (parte.Length == 44)
                            {
                                var objRefe = new NFe.Classes.Informacoes.Identificacao.NFref();
                                objRefe.refNFe = parte;
                                objRefNFe.Add(objRefe);
                            }
                        }
                    }
                }

                // The ECF data goes into the same NFref object used for refNF or refNFP, and that
                // object is added to the list.
                if (item.refECF_Interop.nCOO > 0)
                {
                    objNFref.refECF = new NFe.Classes.Informacoes.Identificacao.refECF();
                    objNFref.refECF.mod = item.refECF_Interop.mod;
                    objNFref.refECF.nECF = item.refECF_Interop.nECF;
                    objNFref.refECF.nCOO = item.refECF_Interop.nCOO;
                    objRefNFe.Add(objNFref);
                }
            }

            // An empty list becomes null so that the reference group is left out entirely.
            if (objRefNFe.Count == 0)
                return null;

            return objRefNFe;
        }

        /// <summary>
        /// Returns the emitter object held in _configuracoes itself, after replacing its address,
        /// so any change here also appears in _configuracoes.
        /// </summary>
        protected virtual NFe.Classes.Informacoes.Emitente.emit GetEmitente()
        {
            var objEmitente = _configuracoes.Emitente;
            objEmitente.enderEmit = GetEnderecoEmitente();
            return objEmitente;
        }

        protected virtual NFe.Classes.Informacoes.Emitente.enderEmit GetEnderecoEmitente()
        {
            var objEndEmite = _configuracoes.Emitente.enderEmit;
            // The country is fixed to code 1058 with name BRASIL, replacing whatever
            // CarregarConfiguracao copied from the input.
            objEndEmite.cPais = 1058;
            objEndEmite.xPais = "BRASIL";
            return objEndEmite;
        }

        /// <summary>
        /// Returns null for an NFC-e without a recipient name, so such a sale carries no dest. For
        /// UF "EX", the CPF field carries the foreign id and CNPJ and CPF are cleared; otherwise
        /// empty CNPJ or CPF become null.
        /// </summary>
        protected virtual NFe.Classes.Informacoes.Destinatario.dest GetDestinatario(NFe.Classes.Servicos.Tipos.VersaoServico versao, ModeloDocumento modelo)
        {
            if (modelo == ModeloDocumento.NFCe && string.IsNullOrEmpty(_objNFe.dest.xNome))
                return null;

            var objDest = new NFe.Classes.Informacoes.Destinatario.dest(versao);

            if (_objNFe.dest.enderDest_Interop.UF == "EX")
            {
                objDest.idEstrangeiro = _objNFe.dest.CPF;
                objDest.CNPJ = null;
                objDest.CPF = null;
            }
            else
            {
                objDest.idEstrangeiro = null;
                objDest.CNPJ = String.IsNullOrEmpty(_objNFe.dest.CNPJ) ? null : _objNFe.dest.CNPJ;
                objDest.CPF = String.IsNullOrEmpty(_objNFe.dest.CPF) ? null : _objNFe.dest.CPF;
            }

            // In homologation the name is replaced by the fixed test text; otherwise it is cut to
            // 60 characters.
            objDest.xNome = _objNFe.ide.tpAmb == TpcnTipoAmbiente.taHomologacao ? "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL" : Funcoes.CortaTexto(_objNFe.dest.xNome, 60);
            objDest.enderDest = GetEnderecoDestinatario();
            objDest.indIEDest = (indIEDest)_objNFe.dest.indIEDest;
            objDest.IE = _objNFe.dest.IE;
            objDest.IM = String.IsNullOrEmpty(_objNFe.dest.IM) ? null : _objNFe.dest.IM;
            objDest.ISUF = String.IsNullOrEmpty(_objNFe.dest.ISUF) ? null : _objNFe.dest.ISUF;
            objDest.email = String.IsNullOrEmpty(_objNFe.dest.email) ? null : _objNFe.dest.email;

            return objDest;
        }

        protected virtual NFe.Classes.Informacoes.entrega GetEntrega()
        {
            // A delivery place is sent only when it has a street and is not abroad (UF "EX");
            // otherwise null is returned and the group is left out.
            if (!string.IsNullOrEmpty(_objNFe.entrega.xLgr) && _objNFe.entrega.UF != "EX")
            {
                var objLocEntrega = new NFe.Classes.Informacoes.entrega();
                objLocEntrega.CNPJ = String.IsNullOrEmpty(_objNFe.entrega.CNPJ) ? null : _objNFe.entrega.CNPJ;
                objLocEntrega.CPF = String.IsNullOrEmpty(_objNFe.entrega.CPF) ? null : _objNFe.entrega.CPF;
                objLocEntrega.xLgr = Funcoes.CortaTexto(_objNFe.entrega.xLgr.Trim(), 60);
                objLocEntrega.nro = _objNFe.entrega.nro;
                objLocEntrega.xCpl = String.IsNullOrEmpty(_objNFe.entrega.xCpl) ? null : _objNFe.entrega.xCpl.Trim();
                objLocEntrega.xBairro = Funcoes.CortaTexto(_objNFe.entrega.xBairro.Trim(), 60);
                objLocEntrega.cMun = _objNFe.entrega.cMun;
                objLocEntrega.xMun = Funcoes.CortaTexto(_objNFe.entrega.xMun.Trim(), 60);
                objLocEntrega.UF = _objNFe.entrega.UF;

                return objLocEntrega;
            }
            return null;
        }

        protected virtual NFe.Classes.Informacoes.Destinatario.enderDest GetEnderecoDestinatario()
        {
            var objEndDest = new NFe.Classes.Informacoes.Destinatario.enderDest();
            // Street, district and city are trimmed before use; street and district are also cut
            // to 60 characters.
            objEndDest.CEP = _objNFe.dest.enderDest_Interop.CEP;
            objEndDest.UF = _objNFe.dest.enderDest_Interop.UF;
            objEndDest.cMun = _objNFe.dest.enderDest_Interop.cMun;
            objEndDest.cPais = _objNFe.dest.enderDest_Interop.cPais;
            objEndDest.nro = _objNFe.dest.enderDest_Interop.nro;
            objEndDest.xBairro = Funcoes.CortaTexto(_objNFe.dest.enderDest_Interop.xBairro.Trim(), 60);
            objEndDest.xCpl = string.IsNullOrEmpty(_objNFe.dest.enderDest_Interop.xCpl) ? null : _objNFe.dest.enderDest_Interop.xCpl.Trim();
            objEndDest.xLgr = Funcoes.CortaTexto(_objNFe.dest.enderDest_Interop.xLgr.Trim(), 60);
            objEndDest.xMun = _objNFe.dest.enderDest_Interop.xMun.Trim();
            objEndDest.xPais = _objNFe.dest.enderDest_Interop.xPais.Trim();


            // The phone is sent only when it is non-empty, parses to a non-zero number and has at
            // least 6 characters. "0" and "12345" are both skipped; a non-numeric value makes
            // Int64.Parse throw.
            if (!string.IsNullOrEmpty(_objNFe.dest.enderDest_Interop.fone) && Int64.Parse(_objNFe.dest.enderDest_Interop.fone) != 0 && _objNFe.dest.enderDest_Interop.fone.Length >= 6)
            {
                objEndDest.fone = Int64.Parse(_objNFe.dest.enderDest_Interop.fone);
            }
            
            return objEndDest;
        }

        /// <summary>
        /// Builds one item: product, and taxes with ICMS chosen by CRT (the CSOSN builder for
        /// Simples Nacional and MEI, the CST builder otherwise), plus ISSQN, IPI, II, PIS, COFINS,
        /// interstate partilha and devolution. Each builder returns null when its tax does not
        /// apply.
        /// </summary>
        protected virtual det GetDetalhe(IDet detProd, CRT crt, ModeloDocumento modelo, bool compartilhaICMS)
        {
            var itemDetalhe = new det
            {
                nItem = detProd.Prod_Interop.nItem,
                prod = GetProduto(detProd.Prod_Interop),
                imposto = new NFe.Classes.Informacoes.Detalhe.Tributacao.imposto
                {
                    vTotTrib = (decimal)detProd.Imposto_Interop.vTotTrib,
                    ICMS = new ICMS
                    {
                        TipoICMS = crt == CRT.SimplesNacional || crt == CRT.SimplesNacionalMei
                            ? InformarCSOSN(detProd)
                            : InformarICMS(detProd)
                    },
                    ISSQN = InformarISSQN(detProd),
                    IPI = InformarIpi(detProd, modelo),
                    II = InformarImpostoImportacao(detProd),
                    PIS = InformarPis(detProd),
                    COFINS = InformarCofins(detProd),
                    ICMSUFDest = InformarPartilhaIcms(detProd, compartilhaICMS)                 
                },
                impostoDevol = InformarImpostoDevol(detProd)
            };

            // An item without an ICMS code gets no ICMS group. The builder has already run by this
            // point, but for an empty code neither ICMS builder adds anything to the FCP sums.
            if (string.IsNullOrEmpty(detProd.Imposto_Interop.ICMS_Interop.CST))
                itemDetalhe.imposto.ICMS = null;

            if (!string.IsNullOrEmpty(detProd.infAdProd))
                itemDetalhe.infAdProd = detProd.infAdProd;

            return itemDetalhe;
        }

        protected virtual prod GetProduto(IProd objProd)
        {
            // Maps the interop product. Optional texts are set only when non-empty and money
            // values only when positive, so zero discount, freight, insurance or other costs are
            // left out. cEAN is checked through Funcoes.ValidacEANGTIN, with the product code as
            // second input.
            var produto = new prod()
            {
                cProd = objProd.cProd,
                cEAN = Funcoes.ValidacEANGTIN(objProd.cEAN, objProd.cProd)
            };

            // cBarra is kept only when it has 3 to 30 characters and differs from both cEAN and
            // cProd.
            if (!string.IsNullOrEmpty(objProd.cBarra) && objProd.cBarra != objProd.cEAN && objProd.cBarra.Length > 2 && objProd.cBarra.Length < 31)
			{
				if(objProd.cProd != objProd.cBarra)
					produto.cBarra = objProd.cBarra;
			}
            produto.xProd = objProd.xProd;
            produto.NCM = objProd.NCM;

            if (!string.IsNullOrEmpty(objProd.CEST))
                produto.CEST = objProd.CEST;

            if (!string.IsNullOrEmpty(objProd.EXTIPI))
                produto.EXTIPI = objProd.EXTIPI;

            if (!string.IsNullOrEmpty(objProd.cBenef))
                produto.cBenef = objProd.cBenef;

            produto.CFOP = Convert.ToInt32(objProd.CFOP);
            produto.uCom = objProd.uCom;
            produto.qCom = (decimal)objProd.qCom;
            produto.vUnCom = (decimal)objProd.vUnCom;
            produto.vProd = (decimal)objProd.vProd;

            if (objProd.vDesc > 0)
                produto.vDesc = (decimal)objProd.vDesc;

            // cEANTrib is derived from cEAN as well, so both codes always come out the same.
            produto.cEANTrib = Funcoes.ValidacEANGTIN(objProd.cEAN, objProd.cProd);

            // cBarraTrib uses the same 3-to-30 length window, compared with cEANTrib from the
            // input.
            if (!string.IsNullOrEmpty(objProd.cBarraTrib) && objProd.cBarraTrib != objProd.cEANTrib && objProd.cBarraTrib.Length > 2 && objProd.cBarraTrib.Length < 31)
                produto.cBarraTrib = objProd.cBarraTrib;

            produto.uTrib = objProd.uTrib;
            produto.qTrib = (decimal)objProd.qTrib;
            produto.vUnTrib = (decimal)objProd.vUnTrib;

            if (objProd.vFrete > 0)
                produto.vFrete = (decimal)objProd.vFrete;

            if (objProd.vDesc > 0)
                produto.vDesc = (decimal)objProd.vDesc;

            if (objProd.vSeg > 0)
                produto.vSeg = (decimal)objProd.vSeg;

            if (objProd.vOutro > 0)
                produto.vOutro = (decimal)objProd.vOutro;

            if (objProd.vFrete > 0)
                produto.vFrete = (decimal)objProd.vFrete;

            if (objProd.vFrete > 0)
                produto.vFrete = (decimal)objProd.vFrete;

            produto.indTot = objProd.indTot;

            produto.DI = GetDocumentoImportacao(objProd);

            if (!string.IsNullOrEmpty(objProd.xPed))
                produto.xPed = objProd.xPed;

            if (!string.IsNullOrEmpty(objProd.nItemPed.ToString()))
                produto.nItemPed = int.Parse(objProd.nItemPed.ToString());

            if (!String.IsNullOrEmpty(objProd.nFCI))
                produto.nFCI = objProd.nFCI;

            // Each medicine entry adds one traceability lot. When it has an ANVISA code, the
            // medicine group becomes ProdutoEspecifico, and a later entry replaces an earlier one.
            foreach (var med in objProd.ObtenhaColecaoMed())
            {
                var objMed = new NFe.Classes.Informacoes.Detalhe.ProdEspecifico.med();
                var objRastro = new rastro();

                objRastro.nLote = med.nLote;
                objRastro.qLote = (decimal)med.qLote;
                objRastro.ProxydVal = med.dVal.ToString();
                objRastro.ProxydFab = med.dFab.ToString();

                produto.rastro.Add(objRastro);

                if (!String.IsNullOrEmpty(med.cProdANVISA))
                {
                    objMed.cProdANVISA = med.cProdANVISA;
                    objMed.vPMC = (decimal)med.vPMC;

                    produto.ProdutoEspecifico = objMed;
                }
            }

            // Fuel (cProdANP > 0) takes precedence over vehicle (non-empty chassi). Either one
            // replaces a medicine group set above.
            if (objProd.comb_Interop.cProdANP > 0)
                produto.ProdutoEspecifico = GetProdutoEspecificoCombustivel(objProd);

            else if (!String.IsNullOrEmpty(objProd.veicProd_Interop.chassi))
                produto.ProdutoEspecifico = GetProdutoEspecificoVeiculo(objProd);

            return produto;
        }

        protected virtual comb GetProdutoEspecificoCombustivel(IProd objProd)
        {
            var combustivel = new comb();
            combustivel.cProdANP = objProd.comb_Interop.cProdANP.ToString();
            combustivel.descANP = objProd.comb_Interop.descANP;
            combustivel.UFCons = objProd.comb_Interop.UFCons;
            combustivel.CODIF = objProd.comb_Interop.CODIF;

            // Temperature-corrected quantity is sent only when positive.
            if (objProd.comb_Interop.qTemp > 0)
                combustivel.qTemp = (decimal)objProd.comb_Interop.qTemp;

            return combustivel;
        }

        protected virtual veicProd GetProdutoEspecificoVeiculo(IProd objProd)
        {
            // Copies the vehicle fields; coded values go through the Obter* mappers below.
            var veiculo = new veicProd();
            veiculo.tpOp = ObterTipoOperacao(objProd.veicProd_Interop.tpOp);
            veiculo.cCorDENATRAN = objProd.veicProd_Interop.cCorDENATRAN.ToString();
            veiculo.cMod = objProd.veicProd_Interop.cMod;
            veiculo.condVeic = ObterCondicaoVeiculo(objProd.veicProd_Interop.condVeic);
            veiculo.VIN = ObterCondicaoVIN(objProd.veicProd_Interop.VIN);
            veiculo.espVeic = objProd.veicProd_Interop.espVeic;
            veiculo.tpVeic = objProd.veicProd_Interop.tpVeic.ToString();
            veiculo.tpPint = objProd.veicProd_Interop.tpPint;
            veiculo.anoFab = objProd.veicProd_Interop.anoFab;
            veiculo.anoMod = objProd.veicProd_Interop.anoMod;
            veiculo.dist = objProd.veicProd_Interop.dist;
            veiculo.lota = objProd.veicProd_Interop.lota;
            // CMT, pesoB and pesoL are parsed with the current culture and throw on empty or
            // non-numeric text.
            veiculo.CMT = Decimal.Parse(objProd.veicProd_Interop.CMT);
            veiculo.tpComb = objProd.veicProd_Interop.tpComb;
            veiculo.nSerie = objProd.veicProd_Interop.nSerie;
            veiculo.pesoB = Decimal.Parse(objProd.veicProd_Interop.pesoB);
            veiculo.pesoL = Decimal.Parse(objProd.veicProd_Interop.pesoL);
            veiculo.cilin = objProd.veicProd_Interop.cilin;
            veiculo.pot = objProd.veicProd_Interop.pot;
            veiculo.xCor = objProd.veicProd_Interop.xCor;
            veiculo.cCor = objProd.veicProd_Interop.cCor;
            veiculo.chassi = objProd.veicProd_Interop.chassi;
            veiculo.nMotor = objProd.veicProd_Interop.nMotor;
            veiculo.tpRest = ObterTipoRestricao(objProd.veicProd_Interop.tpRest);

            return veiculo;
        }

        /// <summary>
        /// Maps "0" to "3"; any other text falls back to the same value as "0".
        /// </summary>
        private TipoOperacao ObterTipoOperacao(string tipo)
        {
            switch (tipo)
            {
                case "0":
                    return TipoOperacao.tovPedidoConcessionaria;
                case "1":
                    return TipoOperacao.tovEnvioConsignacao;
                case "2":
                    return TipoOperacao.tovVendaDireta;
                case "3":
                    return TipoOperacao.tovRetornoConsignacao;
                default:
                    return TipoOperacao.tovPedidoConcessionaria;
            }
        }

        /// <summary>
        /// Maps "1" to "3"; anything else counts as finished (cvAcabado).
        /// </summary>
        private CondicaoVeiculo ObterCondicaoVeiculo(string condicao)
        {
            switch (condicao)
            {
                case "1":
                    return CondicaoVeiculo.cvAcabado;
                case "2":
                    return CondicaoVeiculo.cvInacabado;
                case "3":
                    return CondicaoVeiculo.cvSemielaborado;
                default:
                    return CondicaoVeiculo.cvAcabado;
            }
        }

        /// <summary>
        /// Only "0" gives not remarked; every other value, including empty, gives remarked.
        /// </summary>
        private CondicaoVin ObterCondicaoVIN(string condicao)
        {
            switch (condicao)
            {
                case "0":
                    return CondicaoVin.cvNaoRemarcado;
                case "1":
                    return CondicaoVin.cvRemarcado;
                default:
                    return CondicaoVin.cvRemarcado;
            }
        }

        /// <summary>
        /// 0 to 4 map to specific restrictions; any other number becomes trOUTROS.
        /// </summary>
        private TipoRestricao ObterTipoRestricao(Int32 restricao)
        {
            switch (restricao)
            {
                case 0:
                    return TipoRestricao.trNENHUMA;
                case 1:
                    return TipoRestricao.trALIENACAO;
                case 2:
                    return TipoRestricao.trARRENDAMENTO;
                case 3:
                    return TipoRestricao.trARRENDAMENTOMERCANTIL;
                case 4:
                    return TipoRestricao.trFROTALOCACAO;
                default:
                    return TipoRestricao.trOUTROS;
            }
        }

        /// <summary>
        /// Builds the import declaration list from the first declaration that has a number and
        /// returns at once, so later declarations are not included. Returns null when no
        /// declaration has a number.
        /// </summary>
        protected virtual List<NFe.Classes.Informacoes.Detalhe.DeclaracaoImportacao.DI> GetDocumentoImportacao(IProd objProd)
        {
            var objLista = new List<NFe.Classes.Informacoes.Detalhe.DeclaracaoImportacao.DI>();

            foreach (var di in objProd.ObtenhaColecaoDI())
            {
                if (!string.IsNullOrEmpty(di.nDI))
                {
                    var objDI = new NFe.Classes.Informacoes.Detalhe.DeclaracaoImportacao.DI();
                    objDI.nDI = di.nDI;
                    objDI.dDI = di.dDI;
                    objDI.xLocDesemb = di.xLocDesemb;
                    objDI.UFDesemb = di.UFDesemb;
                    objDI.dDesemb = di.dDesemb;
                    objDI.tpViaTransp = di.tpViaTransp;
                    objDI.vAFRMM = (decimal)di.vAFRMM;
                    objDI.tpIntermedio = di.tpIntermedio;

                    // CNPJ and UFTerceiro of the intermediary are filled only when the import is
                    // not on own account.
                    if (di.tpIntermedio != TpcnTipoIntermedio.tiContaPropria)
                    {
                        objDI.CNPJ = di.CNPJ;
                        objDI.UFTerceiro = di.UFTerceiro;
                    }

                    objDI.cExportador = di.cExportador;
                    objDI.adi = new List<NFe.Classes.Informacoes.Detalhe.DeclaracaoImportacao.adi>();

                    foreach (var adi in di.ObtenhaColecaoAdi())
                    {
                        var objAdi = new NFe.Classes.Informacoes.Detalhe.DeclaracaoImportacao.adi();
                        objAdi.nAdicao = adi.nAdicao;
                        objAdi.nSeqAdic = adi.nSeqAdi;
                        objAdi.cFabricante = adi.cFabricante;

                        // Discount and drawback number are set only when present.
                        if (adi.vDescDI > 0)
                            objAdi.vDescDI = (decimal)adi.vDescDI;

                        if (!string.IsNullOrEmpty(adi.nDraw))
                            objAdi.nDraw = adi.nDraw;

                        objDI.adi.Add(objAdi);
                    }

                    objLista.Add(objDI);
                    return objLista;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the ICMS group for regular-regime emitters from the CST text. Base mode is always
        /// the operation value and the ST base mode always MVA. When pFCPUFDest &gt; 0, the FCP
        /// fields take the item's ICMSUFDest rate and value, and the value is added to the matching
        /// running sum. Example: two CST 10 items with vFCPUFDest 1.50 and 2.00 leave _vFCPST at
        /// 3.50, which GetTotal writes into vFCPST.
        /// </summary>
        protected virtual NFe.Classes.Informacoes.Detalhe.Tributacao.Estadual.Tipos.ICMSBasico InformarICMS(IDet detProd)
        {
            if (detProd.Imposto_Interop.ICMS_Interop.CST == null)
                return null;

            switch (detProd.Imposto_Interop.ICMS_Interop.CST)
            {
                case "00":
                    var objICMS00 = new ICMS00();
                    objICMS00.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    objICMS00.CST = Csticms.Cst00;
                    objICMS00.modBC = DeterminacaoBaseIcms.ValorDaOperacao;
                    objICMS00.vBC = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBC;
                    objICMS00.pICMS = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMS;
                    objICMS00.vICMS = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMS;
                    return objICMS00;
                case "10":
                    var objICMS10 = new ICMS10();
                    objICMS10.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    objICMS10.CST = Csticms.Cst10;
                    objICMS10.modBC = DeterminacaoBaseIcms.ValorDaOperacao;
                    objICMS10.vBC = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBC;
                    objICMS10.pICMS = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMS;
                    objICMS10.vICMS = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMS;
                    objICMS10.modBCST = DeterminacaoBaseIcmsSt.MargemDeValorAgregado;

                    // MVA and ST reduction are sent only when positive; the ST base, rate and
                    // value are always sent.
                    if (detProd.Imposto_Interop.ICMS_Interop.pMVAST > 0)
                        objICMS10.pMVAST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pMVAST;

                    if (detProd.Imposto_Interop.ICMS_Interop.pRedBCST > 0)
                        objICMS10.pRedBCST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pRedBCST;

                    objICMS10.vBCST = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBCST;
                    objICMS10.pICMSST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMSST;
                    objICMS10.vICMSST = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSST;

                    // ST desoneration is always sent as zero with reason 9.
                    objICMS10.vICMSSTDeson = 0;
                    objICMS10.motDesICMSST = 9;

                    if (detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest > 0)
                    {
                        objICMS10.pFCPST = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest;
                        // The FCP-ST base copies the ST base. The FCP value is taken as given and
                        // is not computed from base times rate.
                        objICMS10.vBCFCPST = objICMS10.vBCST;
                        objICMS10.vFCPST = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vFCPUFDest;

                        _vFCPST += objICMS10.vFCPST.Value;
                    }
                    return objICMS10;
                case "20":
                    var objICMS20 = new ICMS20();
                    objICMS20.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    objICMS20.CST = Csticms.Cst20;
                    objICMS20.modBC = DeterminacaoBaseIcms.ValorDaOperacao;
                    objICMS20.pRedBC = (decimal)detProd.Imposto_Interop.ICMS_Interop.pRedBC;
                    objICMS20.vBC = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBC;
                    objICMS20.pICMS = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMS;
                    objICMS20.vICMS = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMS;

                    // The desoneration value and its deduction flag are both sent only when
                    // vICMSDeson > 0; the reason is checked separately against motDesICMS > 0.
                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSDeson > 0)
                        objICMS20.vICMSDeson = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSDeson;

                    if (detProd.Imposto_Interop.ICMS_Interop.motDesICMS > 0)
                        objICMS20.motDesICMS = (MotivoDesoneracaoIcms)detProd.Imposto_Interop.ICMS_Interop.motDesICMS;

                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSDeson > 0)
                        objICMS20.indDeduzDeson = (IndDeduzDeson)detProd.Imposto_Interop.ICMS_Interop.indDeduzDeson;

                    if (detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest > 0)
                    {
                        objICMS20.pFCP = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest;
                        objICMS20.vBCFCP = objICMS20.vBC;
                        objICMS20.vFCP = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vFCPUFDest;

                        _vFCP += objICMS20.vFCP.Value;
                    }

                    return objICMS20;
                case "30":
                    var objICMS30 = new ICMS30();
                    objICMS30.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    objICMS30.CST = Csticms.Cst30;
                    objICMS30.modBCST = DeterminacaoBaseIcmsSt.MargemDeValorAgregado;

                    if (detProd.Imposto_Interop.ICMS_Interop.pMVAST > 0)
                        objICMS30.pMVAST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pMVAST;

                    if (detProd.Imposto_Interop.ICMS_Interop.pRedBCST > 0)
                        objICMS30.pRedBCST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pRedBCST;

                    objICMS30.vBCST = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBCST;
                    objICMS30.pICMSST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMSST;
                    objICMS30.vICMSST = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSST;

                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSDeson > 0)
                        objICMS30.vICMSDeson = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSDeson;

                    if (detProd.Imposto_Interop.ICMS_Interop.motDesICMS > 0)
                        objICMS30.motDesICMS = (MotivoDesoneracaoIcms)detProd.Imposto_Interop.ICMS_Interop.motDesICMS;

                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSDeson > 0)
                        objICMS30.indDeduzDeson = (IndDeduzDeson)detProd.Imposto_Interop.ICMS_Interop.indDeduzDeson;

                    if (detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest > 0)
                    {
                        objICMS30.pFCPST = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest;
                        objICMS30.vBCFCPST = objICMS30.vBCST;
                        objICMS30.vFCPST = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vFCPUFDest;

                        _vFCPST += objICMS30.vFCPST.Value;
                    }
                    return objICMS30;
                case "40":
                    var objICMS40 = new ICMS40();
                    objICMS40.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    objICMS40.CST = Csticms.Cst40;

                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSDeson > 0)
                        objICMS40.vICMSDeson = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSDeson;

                    if (detProd.Imposto_Interop.ICMS_Interop.motDesICMS > 0)
                        objICMS40.motDesICMS = (MotivoDesoneracaoIcms)detProd.Imposto_Interop.ICMS_Interop.motDesICMS;

                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSDeson > 0)
                        objICMS40.indDeduzDeson = (IndDeduzDeson)detProd.Imposto_Interop.ICMS_Interop.indDeduzDeson;
                    return objICMS40;
                case "41":
                    // CST 41 and 50 reuse the ICMS40 class and differ only in the CST value.
                    var objICMS41 = new ICMS40();
                    objICMS41.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    objICMS41.CST = Csticms.Cst41;

                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSDeson > 0)
                        objICMS41.vICMSDeson = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSDeson;

                    if (detProd.Imposto_Interop.ICMS_Interop.motDesICMS > 0)
                        objICMS41.motDesICMS = (MotivoDesoneracaoIcms)detProd.Imposto_Interop.ICMS_Interop.motDesICMS;

                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSDeson > 0)
                        objICMS41.indDeduzDeson = (IndDeduzDeson)detProd.Imposto_Interop.ICMS_Interop.indDeduzDeson;
                    return objICMS41;
                case "50":
                    var objICMS50 = new ICMS40();
                    objICMS50.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    objICMS50.CST = Csticms.Cst50;

                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSDeson > 0)
                        objICMS50.vICMSDeson = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSDeson;

                    if (detProd.Imposto_Interop.ICMS_Interop.motDesICMS > 0)
                        objICMS50.motDesICMS = (MotivoDesoneracaoIcms)detProd.Imposto_Interop.ICMS_Interop.motDesICMS;

                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSDeson > 0)
                        objICMS50.indDeduzDeson = (IndDeduzDeson)detProd.Imposto_Interop.ICMS_Interop.indDeduzDeson;

                    return objICMS50;
                case "51":
                    var objICMS51 = new ICMS51();
                    objICMS51.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    objICMS51.CST = Csticms.Cst51;
                    objICMS51.modBC = DeterminacaoBaseIcms.ValorDaOperacao;
                    objICMS51.pRedBC = (decimal)detProd.Imposto_Interop.ICMS_Interop.pRedBC;
                    objICMS51.vBC = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBC;
                    objICMS51.pICMS = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMS;
                    objICMS51.vICMS = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMS;

                    // The deferred FCP fields are always sent as zero.
                    objICMS51.pFCPDif = 0;
                    objICMS51.vFCPDif = 0;
                    objICMS51.vFCPEfet = 0;

                    if (detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest > 0)
                    {
                        objICMS51.pFCP = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest;
                        objICMS51.vBCFCP = objICMS51.vBC;
                        objICMS51.vFCP = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vFCPUFDest;

                        _vFCP += objICMS51.vFCP.Value;
                    }
                    return objICMS51;
                case "60":
                    var objICMS60 = new ICMS60();
                    objICMS60.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    objICMS60.CST = Csticms.Cst60;
                    // For CST 60, the ST input fields are reused as the retained values: pICMSST
                    // becomes pST, vBCST becomes vBCSTRet and vICMSST becomes vICMSSTRet.
                    objICMS60.pST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMSST;
                    objICMS60.vBCSTRet = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBCST;
                    objICMS60.vICMSSTRet = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSST;

                    if (detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest > 0)
                    {
                        objICMS60.pFCPSTRet = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest;
                        objICMS60.vBCFCPSTRet = objICMS60.vBCSTRet;
                        objICMS60.vFCPSTRet = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vFCPUFDest;

                        _vFCPSTRet += objICMS60.vFCPSTRet.Value;
                    }
                    return objICMS60;
                case "70":
                    var objICMS70 = new ICMS70();
                    objICMS70.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    objICMS70.CST = Csticms.Cst70;
                    objICMS70.modBC = DeterminacaoBaseIcms.ValorDaOperacao;
                    objICMS70.pRedBC = (decimal)detProd.Imposto_Interop.ICMS_Interop.pRedBC;
                    objICMS70.vBC = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBC;
                    objICMS70.pICMS = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMS;
                    objICMS70.vICMS = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMS;
                    objICMS70.modBCST = DeterminacaoBaseIcmsSt.MargemDeValorAgregado;

                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSDeson > 0)
                        objICMS70.vICMSDeson = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSDeson;

                    if (detProd.Imposto_Interop.ICMS_Interop.motDesICMS > 0)
                        objICMS70.motDesICMS = (MotivoDesoneracaoIcms)detProd.Imposto_Interop.ICMS_Interop.motDesICMS;

                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSDeson > 0)
                        objICMS70.indDeduzDeson = (IndDeduzDeson)detProd.Imposto_Interop.ICMS_Interop.indDeduzDeson;

                    if (detProd.Imposto_Interop.ICMS_Interop.pMVAST > 0)
                        objICMS70.pMVAST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pMVAST;

                    if (detProd.Imposto_Interop.ICMS_Interop.pRedBCST > 0)
                        objICMS70.pRedBCST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pRedBCST;

                    objICMS70.vBCST = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBCST;
                    objICMS70.pICMSST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMSST;
                    objICMS70.vICMSST = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSST;

                    if (detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest > 0)
                    {
                        objICMS70.pFCPST = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest;
                        objICMS70.vBCFCPST = objICMS70.vBCST;
                        objICMS70.vFCPST = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vFCPUFDest;

                        _vFCPST += objICMS70.vFCPST.Value;
                    }
                    return objICMS70;
                case "90":
                    var objICMS90 = new ICMS90();
                    objICMS90.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    objICMS90.CST = Csticms.Cst90;
                    objICMS90.modBC = DeterminacaoBaseIcms.ValorDaOperacao;
                    objICMS90.vBC = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBC;
                    objICMS90.pICMS = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMS;
                    objICMS90.vICMS = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMS;
                    objICMS90.modBCST = DeterminacaoBaseIcmsSt.MargemDeValorAgregado;
                    // Unlike CST 10, 30 and 70, CST 90 sends MVA and ST reduction even when they
                    // are zero.
                    objICMS90.pMVAST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pMVAST;
                    objICMS90.pRedBCST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pRedBCST;
                    objICMS90.vBCST = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBCST;
                    objICMS90.pICMSST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMSST;
                    objICMS90.vICMSST = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSST;

                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSDeson > 0)
                        objICMS90.vICMSDeson = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSDeson;

                    if (detProd.Imposto_Interop.ICMS_Interop.motDesICMS > 0)
                        objICMS90.motDesICMS = (MotivoDesoneracaoIcms)detProd.Imposto_Interop.ICMS_Interop.motDesICMS;

                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSDeson > 0)
                        objICMS90.indDeduzDeson = (IndDeduzDeson)detProd.Imposto_Interop.ICMS_Interop.indDeduzDeson;

                    if (detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest > 0)
                    {
                        objICMS90.pFCPST = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest;
                        objICMS90.vBCFCPST = objICMS90.vBCST;
                        objICMS90.vFCPST = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vFCPUFDest;

                        _vFCPST += objICMS90.vFCPST.Value;
                    }
                    return objICMS90;
                default:
                    // An unknown CST yields an empty ICMS10. GetDetalhe discards it only when the
                    // code is empty.
                    return new ICMS10();
            }
        }

        /// <summary>
        /// Builds the Simples Nacional group from the same CST input field, which here holds a
        /// CSOSN. 102, 103, 300 and 400 share the ICMSSN102 class, 202 and 203 share ICMSSN202, and
        /// unknown codes fall back to 102. FCP sums are updated as in InformarICMS.
        /// </summary>
        protected virtual NFe.Classes.Informacoes.Detalhe.Tributacao.Estadual.Tipos.ICMSBasico InformarCSOSN(IDet detProd)
        {
            if (detProd.Imposto_Interop.ICMS_Interop.CST == null)
                return null;

            switch (detProd.Imposto_Interop.ICMS_Interop.CST)
            {
                case "101":
                    var objCCSONST101 = new ICMSSN101();
                    objCCSONST101.CSOSN = Csosnicms.Csosn101;
                    objCCSONST101.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    // For 101, the credit rate and value are copied as given.
                    objCCSONST101.pCredSN = (decimal)detProd.Imposto_Interop.ICMS_Interop.pCredSN;
                    objCCSONST101.vCredICMSSN = (decimal)detProd.Imposto_Interop.ICMS_Interop.vCredICMSSN;
                    return objCCSONST101;
                case "102":
                    return new ICMSSN102() { CSOSN = Csosnicms.Csosn102, orig = detProd.Imposto_Interop.ICMS_Interop.orig };
                case "103":
                    return new ICMSSN102() { CSOSN = Csosnicms.Csosn103, orig = detProd.Imposto_Interop.ICMS_Interop.orig };
                case "300":
                    return new ICMSSN102() { CSOSN = Csosnicms.Csosn300, orig = detProd.Imposto_Interop.ICMS_Interop.orig };
                case "400":
                    return new ICMSSN102() { CSOSN = Csosnicms.Csosn400, orig = detProd.Imposto_Interop.ICMS_Interop.orig };
                case "201":
                    var objCCSONST201 = new ICMSSN201();
                    objCCSONST201.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    objCCSONST201.CSOSN = Csosnicms.Csosn201;
                    objCCSONST201.modBCST = DeterminacaoBaseIcmsSt.MargemDeValorAgregado;

                    if (detProd.Imposto_Interop.ICMS_Interop.pMVAST > 0)
                        objCCSONST201.pMVAST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pMVAST;

                    if (detProd.Imposto_Interop.ICMS_Interop.pRedBCST > 0)
                        objCCSONST201.pRedBCST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pRedBCST;

                    objCCSONST201.vBCST = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBCST;
                    objCCSONST201.pICMSST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMSST;
                    objCCSONST201.vICMSST = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSST;
                    objCCSONST201.pCredSN = (decimal)detProd.Imposto_Interop.ICMS_Interop.pCredSN;
                    objCCSONST201.vCredICMSSN = (decimal)detProd.Imposto_Interop.ICMS_Interop.vCredICMSSN;

                    if (detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest > 0)
                    {
                        objCCSONST201.pFCPST = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest;
                        objCCSONST201.vBCFCPST = objCCSONST201.vBCST;
                        objCCSONST201.vFCPST = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vFCPUFDest;

                        _vFCPST += objCCSONST201.vFCPST.Value;
                    }

                    return objCCSONST201;
                case "202":
                case "203":
                    var objCCSONST202 = new ICMSSN202();
                    objCCSONST202.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    // One class carries both codes; the input text decides which one is written.
                    objCCSONST202.CSOSN = detProd.Imposto_Interop.ICMS_Interop.CST == "203" ? Csosnicms.Csosn203 : Csosnicms.Csosn202;
                    objCCSONST202.modBCST = DeterminacaoBaseIcmsSt.MargemDeValorAgregado;

                    if (detProd.Imposto_Interop.ICMS_Interop.pMVAST > 0)
                        objCCSONST202.pMVAST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pMVAST;

                    if (detProd.Imposto_Interop.ICMS_Interop.pRedBCST > 0)
                        objCCSONST202.pRedBCST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pRedBCST;

                    objCCSONST202.vBCST = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBCST;
                    objCCSONST202.pICMSST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMSST;
                    objCCSONST202.vICMSST = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSST;

                    if (detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest > 0)
                    {
                        objCCSONST202.pFCPST = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest;
                        objCCSONST202.vBCFCPST = objCCSONST202.vBCST;
                        objCCSONST202.vFCPST = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vFCPUFDest;

                        _vFCPST += objCCSONST202.vFCPST.Value;
                    }
                    return objCCSONST202;
                case "500":

                    var objCCSONST500 = new ICMSSN500();
                    objCCSONST500.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    objCCSONST500.CSOSN = Csosnicms.Csosn500;

                    // Retained values are optional and sent only when positive. The FCP-ST
                    // retained base copies vBCSTRet, so it stays null when that value was not set.
                    if (detProd.Imposto_Interop.ICMS_Interop.vBCSTRet > 0)
                        objCCSONST500.vBCSTRet = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBCSTRet;

                    if (detProd.Imposto_Interop.ICMS_Interop.vICMSSTRet > 0)
                        objCCSONST500.vICMSSTRet = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSSTRet;

                    if (detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest > 0)
                    {
                        objCCSONST500.pFCPSTRet = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest;
                        objCCSONST500.vBCFCPSTRet = objCCSONST500.vBCSTRet;
                        objCCSONST500.vFCPSTRet = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vFCPUFDest;

                        _vFCPSTRet += objCCSONST500.vFCPSTRet.Value;
                    }
                    return objCCSONST500;

                case "900":
                    var objCCSONST900 = new ICMSSN900();
                    objCCSONST900.orig = detProd.Imposto_Interop.ICMS_Interop.orig;
                    objCCSONST900.CSOSN = Csosnicms.Csosn900;
                    objCCSONST900.modBC = DeterminacaoBaseIcms.ValorDaOperacao;
                    objCCSONST900.modBCST = DeterminacaoBaseIcmsSt.MargemDeValorAgregado;
                    objCCSONST900.vBC = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBC;
                    objCCSONST900.pRedBC = (decimal)detProd.Imposto_Interop.ICMS_Interop.pRedBC;
                    // For 900 every base, rate and value is copied, including zeros, together with
                    // the Simples credit.
                    objCCSONST900.vBC = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBC;
                    objCCSONST900.pICMS = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMS;
                    objCCSONST900.vICMS = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMS;
                    objCCSONST900.pMVAST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pMVAST;
                    objCCSONST900.pRedBCST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pRedBCST;
                    objCCSONST900.vBCST = (decimal)detProd.Imposto_Interop.ICMS_Interop.vBCST;
                    objCCSONST900.pICMSST = (decimal)detProd.Imposto_Interop.ICMS_Interop.pICMSST;
                    objCCSONST900.vICMSST = (decimal)detProd.Imposto_Interop.ICMS_Interop.vICMSST;
                    objCCSONST900.pCredSN = (decimal)detProd.Imposto_Interop.ICMS_Interop.pCredSN;
                    objCCSONST900.vCredICMSSN = (decimal)detProd.Imposto_Interop.ICMS_Interop.vCredICMSSN;

                    if (detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest > 0)
                    {
                        objCCSONST900.pFCPST = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest;
                        objCCSONST900.vBCFCPST = objCCSONST900.vBCST;
                        objCCSONST900.vFCPST = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vFCPUFDest;

                        _vFCPST += objCCSONST900.vFCPST.Value;
                    }
                    return objCCSONST900;
            }
            return new ICMSSN102() { CSOSN = Csosnicms.Csosn102, orig = detProd.Imposto_Interop.ICMS_Interop.orig };
        }

        /// <summary>
        /// Chooses the COFINS form from the CST text: 01 and 02 percentage, 03 quantity with the
        /// item's qCom as base, 04 to 09 not taxed, and anything else the Outr form with
        /// percentage. A null CST returns null.
        /// </summary>
        protected virtual NFe.Classes.Informacoes.Detalhe.Tributacao.Federal.COFINS InformarCofins(IDet detProd)
        {
            var objCofins = new NFe.Classes.Informacoes.Detalhe.Tributacao.Federal.COFINS();

            if (detProd.Imposto_Interop.COFINS_Interop.CST == null)
                return null;

            // The text is parsed before the switch, so a non-numeric CST throws. Example: "49"
            // parses to 49, matches no case and becomes COFINSOutr with CST 49.
            var cstCofins = (CSTCOFINS)int.Parse(detProd.Imposto_Interop.COFINS_Interop.CST);

            switch (detProd.Imposto_Interop.COFINS_Interop.CST)
            {
                case "01":
                case("02"):
                    var objCofinsAliq = new COFINSAliq();
                    objCofinsAliq.CST = cstCofins;
                    objCofinsAliq.pCOFINS = (decimal)detProd.Imposto_Interop.COFINS_Interop.pCOFINS;
                    objCofinsAliq.vBC = (decimal)detProd.Imposto_Interop.COFINS_Interop.vBC;
                    objCofinsAliq.vCOFINS = (decimal)detProd.Imposto_Interop.COFINS_Interop.vCOFINS;

                    objCofins.TipoCOFINS = objCofinsAliq;

                    return objCofins;
                case ("03"):
                    var objCofinsQtde = new COFINSQtde();
                    objCofinsQtde.CST = cstCofins;
                    objCofinsQtde.vAliqProd = (decimal)detProd.Imposto_Interop.COFINS_Interop.vAliqProd;
                    // The quantity base is the commercial quantity of the item, not qTrib.
                    objCofinsQtde.qBCProd = (decimal)detProd.Prod_Interop.qCom;
                    objCofinsQtde.vCOFINS = (decimal)detProd.Imposto_Interop.COFINS_Interop.vCOFINS;

                    objCofins.TipoCOFINS = objCofinsQtde;

                    return objCofins;
                case ("04"):
                case ("05"):
                case ("06"):
                case ("07"):                   
                case ("08"):
                case ("09"):
                    var objCofinsNT = new COFINSNT();
                    objCofinsNT.CST = cstCofins;

                    objCofins.TipoCOFINS = objCofinsNT;

                    return objCofins;
                default:
                    var objCofinsOutr = new COFINSOutr();
                    objCofinsOutr.CST = cstCofins;
                    objCofinsOutr.pCOFINS = (decimal)detProd.Imposto_Interop.COFINS_Interop.pCOFINS;
                    objCofinsOutr.vBC = (decimal)detProd.Imposto_Interop.COFINS_Interop.vBC;
                    objCofinsOutr.vCOFINS = (decimal)detProd.Imposto_Interop.COFINS_Interop.vCOFINS;

                    objCofins.TipoCOFINS = objCofinsOutr;

                    return objCofins;
            }
        }

        /// <summary>
        /// Same mapping as InformarCofins, applied to the PIS fields: 01 and 02 percentage, 03
        /// quantity, 04 to 09 not taxed, others Outr. A null CST returns null and a non-numeric one
        /// throws.
        /// </summary>
        protected virtual NFe.Classes.Informacoes.Detalhe.Tributacao.Federal.PIS InformarPis(IDet detProd)
        {
            var objPis = new NFe.Classes.Informacoes.Detalhe.Tributacao.Federal.PIS();

            if (detProd.Imposto_Interop.PIS_Interop.CST == null)
                return null;

            var cstPis = (CSTPIS)int.Parse(detProd.Imposto_Interop.PIS_Interop.CST);

            switch (detProd.Imposto_Interop.PIS_Interop.CST)
            {
                case ("01"):
                case ("02"):
                    var objPisAliq = new PISAliq();
                    objPisAliq.CST = cstPis;
                    objPisAliq.pPIS = (decimal)detProd.Imposto_Interop.PIS_Interop.pPIS;
                    objPisAliq.vBC = (decimal)detProd.Imposto_Interop.PIS_Interop.vBC;
                    objPisAliq.vPIS = (decimal)detProd.Imposto_Interop.PIS_Interop.vPIS;

                    objPis.TipoPIS = objPisAliq;

                    return objPis;
                case ("03"):
                    var objPisQtde = new PISQtde();
                    objPisQtde.CST = cstPis;
                    objPisQtde.vAliqProd = (decimal)detProd.Imposto_Interop.PIS_Interop.vAliqProd;
                    objPisQtde.qBCProd = (decimal)detProd.Prod_Interop.qCom;
                    objPisQtde.vPIS = (decimal)detProd.Imposto_Interop.PIS_Interop.vPIS;

                    objPis.TipoPIS = objPisQtde;

                    return objPis;
                case ("04"):
                case ("05"):
                case ("06"):
                case ("07"):
                case ("08"):
                case ("09"):
                    var objPisNT = new PISNT();
                    objPisNT.CST = cstPis;

                    objPis.TipoPIS = objPisNT;

                    return objPis;
                default:
                    var objPisOutr = new PISOutr();
                    objPisOutr.CST = cstPis;
                    objPisOutr.pPIS = (decimal)detProd.Imposto_Interop.PIS_Interop.pPIS;
                    objPisOutr.vBC = (decimal)detProd.Imposto_Interop.PIS_Interop.vBC;
                    objPisOutr.vPIS = (decimal)detProd.Imposto_Interop.PIS_Interop.vPIS;

                    objPis.TipoPIS = objPisOutr;

                    return objPis;
            }
        }

        /// <summary>
        /// Returns an IPI group only for NF-e items with pIPI &gt; 0, or for export notes (UF "EX")
        /// that are not adjustments; otherwise null.
        /// </summary>
        protected virtual IPI InformarIpi(IDet detProd, ModeloDocumento modelo)
        {
            if((modelo == ModeloDocumento.NFe && detProd.Imposto_Interop.IPI_Interop.pIPI > 0) || 
                (_objNFe.dest.enderDest_Interop.UF == "EX" && _objNFe.ide.finNFe != TpcnFinalidadeNFe.fnAjuste)) //Operação de exportação pode emitir IPI com CST de tributação 50,99 e alíquota 0 (Pode ser op. de ajuste)
            {
                var objIpi = new IPI();

                if (!string.IsNullOrEmpty(detProd.Imposto_Interop.IPI_Interop.CNPJProd))
                    objIpi.CNPJProd = detProd.Imposto_Interop.IPI_Interop.CNPJProd;

                objIpi.cSelo = detProd.Imposto_Interop.IPI_Interop.cSelo;
                objIpi.qSelo = detProd.Imposto_Interop.IPI_Interop.qSelo;
                // cEnq must parse as an Int32.
                objIpi.cEnq = Convert.ToInt32(detProd.Imposto_Interop.IPI_Interop.cEnq);

                switch (detProd.Imposto_Interop.IPI_Interop.CST)
                {
                    case ("00"):
                    case ("49"):
                    case ("50"):
                    case ("99"):
                        var objIpiAliq = new IPITrib();

                        if (detProd.Imposto_Interop.IPI_Interop.CST == "00")
                            objIpiAliq.CST = CSTIPI.ipi00;

                        if (detProd.Imposto_Interop.IPI_Interop.CST == "49")
                            objIpiAliq.CST = CSTIPI.ipi49;

                        if (detProd.Imposto_Interop.IPI_Interop.CST == "50")
                            objIpiAliq.CST = CSTIPI.ipi50;

                        if (detProd.Imposto_Interop.IPI_Interop.CST == "99")
                            objIpiAliq.CST = CSTIPI.ipi99;

                        // A positive qUnid selects the per-unit form with quantity and unit value;
                        // otherwise the percentage form with base and rate.
                        if (detProd.Imposto_Interop.IPI_Interop.qUnid > 0)
                        {
                            objIpiAliq.qUnid = (decimal)detProd.Imposto_Interop.IPI_Interop.qUnid;
                            objIpiAliq.vUnid = (decimal)detProd.Imposto_Interop.IPI_Interop.vUnid;
                        }
                        else
                        {
                            objIpiAliq.pIPI = (decimal)detProd.Imposto_Interop.IPI_Interop.pIPI;
                            objIpiAliq.vBC = (decimal)detProd.Imposto_Interop.IPI_Interop.vBC;
                        }

                        objIpiAliq.vIPI = (decimal)detProd.Imposto_Interop.IPI_Interop.vIPI;

                        objIpi.TipoIPI = objIpiAliq;

                        return objIpi;
                    default:
                        var objIpiNT = new IPINT();

                        // Codes 01 to 05 and 51 to 55 are mapped one by one; a code outside this
                        // list leaves CST at its default.
                        if (detProd.Imposto_Interop.IPI_Interop.CST == "01")
                            objIpiNT.CST = CSTIPI.ipi01;

                        if (detProd.Imposto_Interop.IPI_Interop.CST == "02")
                            objIpiNT.CST = CSTIPI.ipi02;

                        if (detProd.Imposto_Interop.IPI_Interop.CST == "03")
                            objIpiNT.CST = CSTIPI.ipi03;

                        if (detProd.Imposto_Interop.IPI_Interop.CST == "04")
                            objIpiNT.CST = CSTIPI.ipi04;

                        if (detProd.Imposto_Interop.IPI_Interop.CST == "05")
                            objIpiNT.CST = CSTIPI.ipi05;

                        if (detProd.Imposto_Interop.IPI_Interop.CST == "51")
                            objIpiNT.CST = CSTIPI.ipi51;

                        if (detProd.Imposto_Interop.IPI_Interop.CST == "52")
                            objIpiNT.CST = CSTIPI.ipi52;

                        if (detProd.Imposto_Interop.IPI_Interop.CST == "53")
                            objIpiNT.CST = CSTIPI.ipi53;

                        if (detProd.Imposto_Interop.IPI_Interop.CST == "54")
                            objIpiNT.CST = CSTIPI.ipi54;

                        if (detProd.Imposto_Interop.IPI_Interop.CST == "55")
                            objIpiNT.CST = CSTIPI.ipi55;

                        objIpi.TipoIPI = objIpiNT;

                        return objIpi;
                }
            }
            return null;
        }

        protected virtual impostoDevol InformarImpostoDevol(IDet detProd)
        {
            var objImpostoDevol = new impostoDevol();

            // pDevol of zero means no devolution, so no impostoDevol group is sent.
            if (detProd.impostoDevol_Interop.pDevol == 0)
                return null;

            objImpostoDevol.pDevol = (decimal)detProd.impostoDevol_Interop.pDevol;
            objImpostoDevol.IPI = new IPIDevolvido();
            objImpostoDevol.IPI.vIPIDevol = (decimal)detProd.impostoDevol_Interop.vIPIDevol;

            return objImpostoDevol;
        }

        protected virtual NFe.Classes.Informacoes.Detalhe.Tributacao.Federal.II InformarImpostoImportacao(IDet detProd)
        {
            // II is added only for CFOPs whose first digit is 3. An empty CFOP makes Substring
            // throw.
            if (detProd.Prod_Interop.CFOP.Substring(0, 1) == "3")
            {
                var objII = new NFe.Classes.Informacoes.Detalhe.Tributacao.Federal.II();

                objII.vBC = (decimal)detProd.Imposto_Interop.II_Interop.vBC;
                objII.vDespAdu = (decimal)detProd.Imposto_Interop.II_Interop.vDespAdu;
                objII.vII = (decimal)detProd.Imposto_Interop.II_Interop.vII;
                objII.vIOF = (decimal)detProd.Imposto_Interop.II_Interop.vIOF;

                return objII;
            }
            return null;
        }
        
        protected virtual ICMSUFDest InformarPartilhaIcms(IDet detProd, bool compartilhaICMS)
        {
            // The interstate partilha group is added only when the caller enabled it and the
            // interstate rate is positive. The FCP base repeats vBCUFDest.
            if (compartilhaICMS && detProd.Imposto_Interop.ICMSufDest_Interop.pICMSInter > 0)
            {
                var objIcms = new ICMSUFDest();
                objIcms.vBCUFDest = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vBCUFDest;
                objIcms.vBCFCPUFDest = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vBCUFDest;
                objIcms.pFCPUFDest = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pFCPUFDest;
                objIcms.pICMSUFDest = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pICMSUFDest;
                objIcms.pICMSInter = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pICMSInter;
                objIcms.pICMSInterPart = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.pICMSInterPart;
                objIcms.vFCPUFDest = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vFCPUFDest;
                objIcms.vICMSUFDest = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vICMSUFDest;
                objIcms.vICMSUFRemet = (decimal)detProd.Imposto_Interop.ICMSufDest_Interop.vICMSUFRemet;

                return objIcms;
            }
            return null;
        }

        protected virtual ISSQN InformarISSQN(IDet detProd)
        {
            // ISSQN is built when cListServ is set. cPais is sent only when cMunFG is 9999999, and
            // the optional values only when positive.
            if (detProd.Imposto_Interop.ISSQN_Interop.cListServ != null)
            {
                var objIssqn = new ISSQN();
                indIncentivo incentivo;

                if (detProd.Imposto_Interop.ISSQN_Interop.indIncentivo)
                    incentivo = indIncentivo.Sim;
                else
                    incentivo = indIncentivo.Nao;

                objIssqn.cListServ = detProd.Imposto_Interop.ISSQN_Interop.cListServ;
                objIssqn.cMun = detProd.Imposto_Interop.ISSQN_Interop.cMun;
                objIssqn.cMunFG = detProd.Imposto_Interop.ISSQN_Interop.cMunFG;

                if(detProd.Imposto_Interop.ISSQN_Interop.cMunFG == 9999999)
                    objIssqn.cPais = detProd.Imposto_Interop.ISSQN_Interop.cPais;

                objIssqn.cServico = detProd.Imposto_Interop.ISSQN_Interop.cServico;
                objIssqn.indIncentivo = incentivo;
                objIssqn.indISS = ObterIndicadorISSZeus(detProd);
                objIssqn.nProcesso = detProd.Imposto_Interop.ISSQN_Interop.nProcesso;
                objIssqn.vAliq = (decimal)detProd.Imposto_Interop.ISSQN_Interop.vAliq;
                objIssqn.vBC = (decimal)detProd.Imposto_Interop.ISSQN_Interop.vBC;
                objIssqn.vISSQN = (decimal)detProd.Imposto_Interop.ISSQN_Interop.vISSQN;

                if (detProd.Imposto_Interop.ISSQN_Interop.vDeducao > 0)
                    objIssqn.vDeducao = (decimal)detProd.Imposto_Interop.ISSQN_Interop.vDeducao;

                if (detProd.Imposto_Interop.ISSQN_Interop.vDescCond > 0)
                    objIssqn.vDescCond = (decimal)detProd.Imposto_Interop.ISSQN_Interop.vDescCond;

                if (detProd.Imposto_Interop.ISSQN_Interop.vDescIncond > 0)
                    objIssqn.vDescIncond = (decimal)detProd.Imposto_Interop.ISSQN_Interop.vDescIncond;

                if(detProd.Imposto_Interop.ISSQN_Interop.vISSRet > 0)
                    objIssqn.vISSRet = (decimal)detProd.Imposto_Interop.ISSQN_Interop.vISSRet;

                if (detProd.Imposto_Interop.ISSQN_Interop.vOutro > 0)
                    objIssqn.vOutro = (decimal)detProd.Imposto_Interop.ISSQN_Interop.vOutro;
                
                return objIssqn;
            }
            return null;
        }

        /// <summary>
        /// Maps the interop ISS indicator through a chain of independent ifs. The last matching one
        /// wins, and an unmatched value stays iiExigivel.
        /// </summary>
        private IndicadorISS ObterIndicadorISSZeus(IDet issqn)
        {
            var retorno = IndicadorISS.iiExigivel;

            if (issqn.Imposto_Interop.ISSQN_Interop.indISS == TpcnindISS.IndisNormal)
                retorno = IndicadorISS.iiExigivel;

            if (issqn.Imposto_Interop.ISSQN_Interop.indISS == TpcnindISS.indisSuspLitigioFiscal)
                retorno = IndicadorISS.iiExigibilidadeSuspensaDecisaoJudicial;

            if (issqn.Imposto_Interop.ISSQN_Interop.indISS == TpcnindISS.indisSuspPorDecisaoJudicial)
                retorno = IndicadorISS.iiExigibilidadeSuspensaProcessoAdministrativo;

            if (issqn.Imposto_Interop.ISSQN_Interop.indISS == TpcnindISS.indisNaoIncidentePorIsencao)
                retorno = IndicadorISS.iiExportacao;

            if (issqn.Imposto_Interop.ISSQN_Interop.indISS == TpcnindISS.indisNaoIncidentePorImunidade)
                retorno = IndicadorISS.iiImunidade;

            if (issqn.Imposto_Interop.ISSQN_Interop.indISS == TpcnindISS.indisNaoIncidenteAliquotaZero)
                retorno = IndicadorISS.iiIsencao;

            if (issqn.Imposto_Interop.ISSQN_Interop.indISS == TpcnindISS.indisNaoIncidenteSubjudice)
                retorno = IndicadorISS.iiNaoIncidencia;

            return retorno;
        }

        /// <summary>
        /// Copies note totals from the input, except vFCP, vFCPST and vFCPSTRet, which come from
        /// the sums accumulated while building the items. retTrib is attached only when at least
        /// one withheld value is positive, and ISSQNtot only when vServ is positive, with dCompet
        /// formatted as yyyy-MM-dd.
        /// </summary>
        protected virtual total GetTotal(NFe.Classes.Servicos.Tipos.VersaoServico versao)         {             var objIcmsTot = new ICMSTot();              objIcmsTot.vBC = (decimal)_objNFe.Total_Interop.ICMSTot.vBC;             objIcmsTot.vICMS = (decimal)_objNFe.Total_Interop.ICMSTot.vICMS;
            objIcmsTot.vICMSDeson = (decimal)_objNFe.Total_Interop.ICMSTot.vICMSDeson;
            
            // The partilha totals are optional and set only when positive.
            if(_objNFe.Total_Interop.ICMSTot.vFCPUFDest > 0)
                objIcmsTot.vFCPUFDest = (decimal)_objNFe.Total_Interop.ICMSTot.vFCPUFDest;
            
            if (_objNFe.Total_Interop.ICMSTot.vICMSUFDest > 0)
                objIcmsTot.vICMSUFDest = (decimal)_objNFe.Total_Interop.ICMSTot.vICMSUFDest;

            if (_objNFe.Total_Interop.ICMSTot.vICMSUFDest > 0)
                objIcmsTot.vICMSUFRemet = (decimal)_objNFe.Total_Interop.ICMSTot.vICMSUFRemet;

            // Example of the retTrib rule: vIRRF 12.00 with every other withheld value at zero
            // sets only vIRRF and retido, so retTrib is sent with that single field.
            objIcmsTot.vBCST = (decimal)_objNFe.Total_Interop.ICMSTot.vBCST;              objIcmsTot.vST = (decimal)_objNFe.Total_Interop.ICMSTot.vST;             objIcmsTot.vFCP = _vFCP;             objIcmsTot.vFCPST = _vFCPST;             objIcmsTot.vFCPSTRet = _vFCPSTRet;             objIcmsTot.vProd = (decimal)_objNFe.Total_Interop.ICMSTot.vProd;             objIcmsTot.vFrete = (decimal)_objNFe.Total_Interop.ICMSTot.vFrete;             objIcmsTot.vSeg = (decimal)_objNFe.Total_Interop.ICMSTot.vSeg;             objIcmsTot.vDesc = (decimal)_objNFe.Total_Interop.ICMSTot.vDesc;             objIcmsTot.vII = (decimal)_objNFe.Total_Interop.ICMSTot.vII;             objIcmsTot.vIPI = (decimal)_objNFe.Total_Interop.ICMSTot.vIPI;             objIcmsTot.vIPIDevol = (decimal)_objNFe.Total_Interop.ICMSTot.vIPIDevol;             objIcmsTot.vPIS = (decimal)_objNFe.Total_Interop.ICMSTot.vPIS;             objIcmsTot.vCOFINS = (decimal)_objNFe.Total_Interop.ICMSTot.vCOFINS;             objIcmsTot.vOutro = (decimal)_objNFe.Total_Interop.ICMSTot.vOutro;             objIcmsTot.vNF = (decimal)_objNFe.Total_Interop.ICMSTot.vNF;             objIcmsTot.vTotTrib = (decimal)_objNFe.Total_Interop.ICMSTot.vTotTrib;              var objRetTrib = new retTrib();             var retido = false;              if ((decimal)_objNFe.Total_Interop.retTrib.vBCIRRF > 0)
            {
                objRetTrib.vBCIRRF = (decimal)_objNFe.Total_Interop.retTrib.vBCIRRF;
                retido = true;
            }              if ((decimal)_objNFe.Total_Interop.retTrib.vIRRF > 0)
            {
                objRetTrib.vIRRF = (decimal)_objNFe.Total_Interop.retTrib.vIRRF;
                retido = true;
            }

            if ((decimal)_objNFe.Total_Interop.retTrib.vBCRetPrev > 0)
            {
                objRetTrib.vBCRetPrev = (decimal)_objNFe.Total_Interop.retTrib.vBCRetPrev;
                retido = true;
            }              if ((decimal)_objNFe.Total_Interop.retTrib.vRetCSLL > 0)
            {
                objRetTrib.vRetCSLL = (decimal)_objNFe.Total_Interop.retTrib.vRetCSLL;
                retido = true;
            }              if ((decimal)_objNFe.Total_Interop.retTrib.vRetPIS > 0)
            {
                objRetTrib.vRetPIS = (decimal)_objNFe.Total_Interop.retTrib.vRetPIS;
                retido = true;
            }              if ((decimal)_objNFe.Total_Interop.retTrib.vRetCOFINS > 0)
            {
                objRetTrib.vRetCOFINS = (decimal)_objNFe.Total_Interop.retTrib.vRetCOFINS;
                retido = true;
            }              var objIssqnTot = new ISSQNtot();              if ((decimal)_objNFe.Total_Interop.ISSQNtot.vBC > 0)
                objIssqnTot.vBC = (decimal)_objNFe.Total_Interop.ISSQNtot.vBC;              if ((decimal)_objNFe.Total_Interop.ISSQNtot.vISS > 0)
                objIssqnTot.vISS = (decimal)_objNFe.Total_Interop.ISSQNtot.vISS;              if ((decimal)_objNFe.Total_Interop.ISSQNtot.vServ > 0)
                objIssqnTot.vServ = (decimal)_objNFe.Total_Interop.ISSQNtot.vServ;              if ((decimal)_objNFe.Total_Interop.ISSQNtot.vServ > 0)
                objIssqnTot.dCompet = _objNFe.Total_Interop.ISSQNtot.dCompet.ToString("yyyy-MM-dd");              if (!objIssqnTot.vServ.HasValue)
                objIssqnTot = null;              var objTotal = new total();             objTotal.ICMSTot = objIcmsTot;             if (objIssqnTot != null)
                objTotal.ISSQNtot = objIssqnTot;             if (retido)
                objTotal.retTrib = objRetTrib;              return objTotal;         }

        /// <summary>
        /// Only NF-e (model 55) with freight gets modFrete from the input, plus carrier, vehicle
        /// and volumes. An NFC-e, or any note without freight, is sent as mfSemFrete with no
        /// further data.
        /// </summary>
        protected virtual NFe.Classes.Informacoes.Transporte.transp GetTransporte()
        {
            var objTransp = new NFe.Classes.Informacoes.Transporte.transp();
			if (_objNFe.ide.mod == 55 && _objNFe.Transp.ModFrete != TpcnModalidadeFrete.mfSemFrete)
			{
				objTransp.modFrete = (NFe.Classes.Informacoes.Transporte.ModalidadeFrete)_objNFe.Transp.ModFrete;

				// The carrier appears only when it has a name; its address and city are trimmed
				// before use.
				if (!String.IsNullOrEmpty(_objNFe.Transp.transporta.xNome))
				{
					objTransp.transporta = new NFe.Classes.Informacoes.Transporte.transporta();
					objTransp.transporta.CNPJ = String.IsNullOrEmpty(_objNFe.Transp.transporta.CNPJ) ? null : _objNFe.Transp.transporta.CNPJ;
					objTransp.transporta.CPF = String.IsNullOrEmpty(_objNFe.Transp.transporta.CPF) ? null : _objNFe.Transp.transporta.CPF;
					objTransp.transporta.xNome = _objNFe.Transp.transporta.xNome.Trim();

					if (!string.IsNullOrEmpty(_objNFe.Transp.transporta.IE))
						objTransp.transporta.IE = _objNFe.Transp.transporta.IE;

					objTransp.transporta.xEnder = _objNFe.Transp.transporta.xEnder.Trim();
					objTransp.transporta.xMun = _objNFe.Transp.transporta.xMun.Trim();
					objTransp.transporta.UF = _objNFe.Transp.transporta.UF;
				}

				// The vehicle appears only when it has a plate; RNTC is left out when empty.
				if (!String.IsNullOrEmpty(_objNFe.Transp.veicTransp.placa))
				{
					objTransp.veicTransp = new NFe.Classes.Informacoes.Transporte.veicTransp();
					objTransp.veicTransp.RNTC = String.IsNullOrEmpty(_objNFe.Transp.veicTransp.RNTC) ? null : _objNFe.Transp.veicTransp.RNTC;
					objTransp.veicTransp.UF = _objNFe.Transp.veicTransp.UF;
					objTransp.veicTransp.placa = _objNFe.Transp.veicTransp.placa.Trim();
				}

				objTransp.vol = GetVolume();
			}
			else
			{
				objTransp.modFrete = NFe.Classes.Informacoes.Transporte.ModalidadeFrete.mfSemFrete;
			}

            return objTransp;
        }

        protected virtual List<NFe.Classes.Informacoes.Transporte.vol> GetVolume()
        {
            var objVol = new List<NFe.Classes.Informacoes.Transporte.vol>();

            // One vol per input volume. Zero quantities and weights and empty texts are left out,
            // and an empty list becomes null.
            foreach (var vol in _objNFe.Transp.ObtenhaColecaoVol())
            {
                var itemVol = new NFe.Classes.Informacoes.Transporte.vol();

                if (vol.qVol > 0)
                    itemVol.qVol = vol.qVol;

                itemVol.marca = String.IsNullOrEmpty(vol.marca) ? null : vol.marca;
                itemVol.esp = String.IsNullOrEmpty(vol.esp) ? null : vol.esp;
                itemVol.nVol = String.IsNullOrEmpty(vol.nVol) ? null : vol.nVol;

                if (vol.pesoL > 0)
                    itemVol.pesoL = (decimal)vol.pesoL;

                if (vol.pesoB > 0)
                    itemVol.pesoB = (decimal)vol.pesoB;

                objVol.Add(itemVol);
            }

            if (objVol.Count == 0)
                return null;

            return objVol;
        }

        protected virtual cobr GetCobranca()
        {
            // Billing is sent only when the invoice has a number and a positive original value.
            // vDesc defaults to 0, and each duplicate is copied as given.
            if (!string.IsNullOrEmpty(_objNFe.Cobr.Fat_Interop.nFat) && _objNFe.Cobr.Fat_Interop.vOrig > 0)
            {
                var objCobr = new cobr();

                var objFat = new fat
                {
                    nFat = _objNFe.Cobr.Fat_Interop.nFat,
                    vDesc = 0,
                    vOrig = (decimal) _objNFe.Cobr.Fat_Interop.vOrig,
                    vLiq = (decimal) _objNFe.Cobr.Fat_Interop.vLiq
                };

                if (_objNFe.Cobr.Fat_Interop.vDesc > 0)
                    objFat.vDesc = (decimal) _objNFe.Cobr.Fat_Interop.vDesc;

                objCobr.fat = objFat;

                objCobr.dup = new List<NFe.Classes.Informacoes.Cobranca.dup>();

                foreach (var item in _objNFe.Cobr.ObtenhaCelecaoDup())
                {
                    var dup = new NFe.Classes.Informacoes.Cobranca.dup
                    {
                        nDup = item.nDup,
                        dVenc = item.dVenc,
                        vDup = (decimal) item.vDup
                    };

                    objCobr.dup.Add(dup);
                }

                return objCobr;
            }
            return null;
        }

        /// <summary>
        /// Turns each payment into a detPag and sums the paid values; any excess over vNF becomes
        /// change. Example: 50.00 in cash and 50.00 by card on a vNF of 92.30 give vTroco 7.70.
        /// </summary>
        protected virtual NFe.Classes.Informacoes.Pagamento.pag GetPagamento()
        {
            var objPag = new NFe.Classes.Informacoes.Pagamento.pag();
            var valorPago = 0m;

            foreach (var pagItem in _objNFe.pag.ObtenhaCelecaoPagItem())
            {
                var detalhePagamento = new detPag();

                detalhePagamento.indPag = pagItem.indPag;

                switch (pagItem.TPag)
                {
                    case (TpcnFormaPagamento.fpDinheiro):
                        detalhePagamento.tPag = FormaPagamento.FPDinheiro;
                        break;
                    case (TpcnFormaPagamento.fpCartaoCredito):
                        detalhePagamento.tPag = FormaPagamento.FPCartaoCredito;
                        // Credit and debit cards also carry card data.
                        detalhePagamento.card = GetDadosCartao(pagItem);
                       break;
                    case (TpcnFormaPagamento.fpCartaoDebito):
                        detalhePagamento.tPag = FormaPagamento.FPCartaoDebito;
                        detalhePagamento.card = GetDadosCartao(pagItem);
                        break;
                    case (TpcnFormaPagamento.fpCheque):
                        detalhePagamento.tPag = FormaPagamento.FPCheque;
                        break;
                    case (TpcnFormaPagamento.fpCreditoLoja):
                        detalhePagamento.tPag = FormaPagamento.FPCreditoLoja;
                        break;
                    case (TpcnFormaPagamento.fpValeAlimentacao):
                        detalhePagamento.tPag = FormaPagamento.FPValeAlimentacao;
                        break;
                    case (TpcnFormaPagamento.fpValeRefeicao):
                        detalhePagamento.tPag = FormaPagamento.FPValeRefeicao;
                        break;
                    case (TpcnFormaPagamento.fpValePresente):
                        detalhePagamento.tPag = FormaPagamento.FPValePresente;
                        break;
                    case (TpcnFormaPagamento.fpValeCombustivel):
                        detalhePagamento.tPag = FormaPagamento.FPValeCombustivel;
                        break;
                    case (TpcnFormaPagamento.fpDuplicataMercantil):
                        detalhePagamento.tPag = FormaPagamento.FPDuplicataMercantil;
                        break;
                    case (TpcnFormaPagamento.fpBoletoBancario):
                        detalhePagamento.tPag = FormaPagamento.FPBoletoBancario;
                        break;
                    case (TpcnFormaPagamento.fpDepositoBancario):
                        detalhePagamento.tPag = FormaPagamento.FPDepositoBancario;
                        break;
                    case (TpcnFormaPagamento.fpPagamentoInstantaneo):
                        detalhePagamento.tPag = FormaPagamento.FPPagamentoInstantaneo;
                        break;
                    case (TpcnFormaPagamento.fpTransfBancario):
                        detalhePagamento.tPag = FormaPagamento.FPTransfBancario;
                        break;
                    case (TpcnFormaPagamento.fpProgramaFidelidade):
                        detalhePagamento.tPag = FormaPagamento.FPProgramaFidelidade;
                        break;
                    case (TpcnFormaPagamento.fpSemPagamento):
                        detalhePagamento.tPag = FormaPagamento.FPSemPagamento;
                        break;
                    case (TpcnFormaPagamento.fpOutro):
                        detalhePagamento.tPag = FormaPagamento.FPOutro;
                        break;
                    // These four input kinds have no mapping, so tPag keeps its default value.
                    case (TpcnFormaPagamento.fpCreditoCliente):
                        break;
                    case (TpcnFormaPagamento.fpEletronico):
                        break;
                    case (TpcnFormaPagamento.fpSemPagamento2):
                        break;
                    case (TpcnFormaPagamento.fpOutro2):
                        break;
                }

                // The description xPag is sent only for Outro.
                if (detalhePagamento.tPag == FormaPagamento.FPOutro)
                {
                    detalhePagamento.xPag = pagItem.XPag;
                }

                // A no-payment entry counts as 0 whatever VPag holds, so it never produces change.
                detalhePagamento.vPag = detalhePagamento.tPag == FormaPagamento.FPSemPagamento ? 0 : (decimal)pagItem.VPag;
                valorPago += detalhePagamento.vPag;
                objPag.detPag.Add(detalhePagamento);
            }

            // Change is set only for overpayment; an exact or short payment leaves vTroco unset.
            if (valorPago > (decimal)_objNFe.Total_Interop.ICMSTot.vNF)
                objPag.vTroco = valorPago - (decimal)_objNFe.Total_Interop.ICMSTot.vNF;

            return objPag;
        }

        /// <summary>
        /// Copies integration type, acquirer CNPJ and authorisation code, then maps the brand. An
        /// unlisted brand leaves tBand at its default.
        /// </summary>
        private card GetDadosCartao(IPagItem pagItem)
        {
            var cartao = new card();
            cartao.tpIntegra = pagItem.Card.TipoIntegracao;
            cartao.CNPJ = pagItem.Card.Cnpj;
            cartao.cAut = pagItem.Card.CAut;

            switch (pagItem.Card.TBand)
            {
                case TpcnBandeiraCartao.bcVisa:
                    cartao.tBand = BandeiraCartao.brVisa;
                    break;
                case TpcnBandeiraCartao.bcMasterCard:
                    cartao.tBand = BandeiraCartao.brMasterCard;
                    break;
                case TpcnBandeiraCartao.bcAmericanExpress:
                    cartao.tBand = BandeiraCartao.brAmericanExpress;
                    break;
                case TpcnBandeiraCartao.bcSorocred:
                    cartao.tBand = BandeiraCartao.brSorocred;
                    break;
                case TpcnBandeiraCartao.bcDinersClub:
                    cartao.tBand = BandeiraCartao.brDinersClub;
                    break;
                case TpcnBandeiraCartao.bcElo:
                    cartao.tBand = BandeiraCartao.brElo;
                    break;
                case TpcnBandeiraCartao.bcHipercard:
                    cartao.tBand = BandeiraCartao.brHipercard;
                    break;
                case TpcnBandeiraCartao.bcAura:
                    cartao.tBand = BandeiraCartao.brAura;
                    break;
                case TpcnBandeiraCartao.bcCabal:
                    cartao.tBand = BandeiraCartao.brCabal;
                    break;
                case TpcnBandeiraCartao.bcAlelo:
                    cartao.tBand = BandeiraCartao.brAlelo;
                    break;
                case TpcnBandeiraCartao.bcBanescard:
                    cartao.tBand = BandeiraCartao.brBanescard;
                    break;
                case TpcnBandeiraCartao.bcCalcard:
                    cartao.tBand = BandeiraCartao.brCalcard;
                    break;
                case TpcnBandeiraCartao.bcCredz:
                    cartao.tBand = BandeiraCartao.brCredz;
                    break;
                case TpcnBandeiraCartao.bcDiscover:
                    cartao.tBand = BandeiraCartao.brDiscover;
                    break;
                case TpcnBandeiraCartao.bcGoodCard:
                    cartao.tBand = BandeiraCartao.brGoodCard;
                    break;
                case TpcnBandeiraCartao.bcGreenCard:
                    cartao.tBand = BandeiraCartao.brGreenCard;
                    break;
                case TpcnBandeiraCartao.bcHiper:
                    cartao.tBand = BandeiraCartao.brHiper;
                    break;
                case TpcnBandeiraCartao.bcJcb:
                    cartao.tBand = BandeiraCartao.brJcb;
                    break;
                case TpcnBandeiraCartao.bcMais:
                    cartao.tBand = BandeiraCartao.brMais;
                    break;
                case TpcnBandeiraCartao.bcMaxvan:
                    cartao.tBand = BandeiraCartao.brMaxvan;
                    break;
                case TpcnBandeiraCartao.bcPolicard:
                    cartao.tBand = BandeiraCartao.brPolicard;
                    break;
                case TpcnBandeiraCartao.bcRedeCompras:
                    cartao.tBand = BandeiraCartao.brRedeCompras;
                    break;
                case TpcnBandeiraCartao.bcSodexo:
                    cartao.tBand = BandeiraCartao.brSodexo;
                    break;
                case TpcnBandeiraCartao.bcValecard:
                    cartao.tBand = BandeiraCartao.brValecard;
                    break;
                case TpcnBandeiraCartao.bcVerocheque:
                    cartao.tBand = BandeiraCartao.brVerocheque;
                    break;
                case TpcnBandeiraCartao.bcVR:
                    cartao.tBand = BandeiraCartao.brVR;
                    break;
                case TpcnBandeiraCartao.bcTicket:
                    cartao.tBand = BandeiraCartao.brTicket;
                    break;
                case TpcnBandeiraCartao.bcOutros:
                    cartao.tBand = BandeiraCartao.brOutros;
                    break;
            }

            return cartao;
        }

        protected virtual infAdic GetInformacoesAdicionais()
        {
            var infAdicionais = new infAdic();

            // Additional information is produced only when infCpl is non-empty; infAdFisco alone
            // does not create the block.
            if (!String.IsNullOrEmpty(_objNFe.InfAdic.infCpl))
            {
                infAdicionais.infCpl = String.IsNullOrEmpty(_objNFe.InfAdic.infCpl) ? null : _objNFe.InfAdic.infCpl;
				infAdicionais.infAdFisco = string.IsNullOrEmpty(_objNFe.InfAdic.infAdFisco) ? null : _objNFe.InfAdic.infAdFisco;
				return infAdicionais;
            }
            return null;
        }

        protected virtual exporta GetExportacao()
        {
            var objExporta = new exporta();

            // Export data is sent when either the exit UF or the shipping place is given.
            // xLocEmbarq goes into xLocExporta.
            if (!string.IsNullOrEmpty(_objNFe.Exporta_Interop.UFSaidaPais) || !string.IsNullOrEmpty(_objNFe.Exporta_Interop.xLocEmbarq))
            {
                objExporta.UFSaidaPais = _objNFe.Exporta_Interop.UFSaidaPais;
                objExporta.xLocExporta = _objNFe.Exporta_Interop.xLocEmbarq;
                objExporta.xLocDespacho = _objNFe.Exporta_Interop.xLocDespacho;
                return objExporta;
            }

            return null;
        }

        protected virtual NFe.Classes.Informacoes.InfRespTec.infRespTec GetinfRespTec()
        {
            NFe.Classes.Informacoes.InfRespTec.infRespTec retorno = null;

            // The technical-responsible block is sent only when RTCNPJ is set. This same setting
            // makes ObtenhaConfiguracaoPadrao use the 1.20 schema folder.
            if (!String.IsNullOrEmpty(_configuracaoDfe.RTCNPJ))
            {
                retorno = new NFe.Classes.Informacoes.InfRespTec.infRespTec
                {
                    CNPJ = _configuracaoDfe.RTCNPJ,
                    email = _configuracaoDfe.RTEmail,
                    xContato = _configuracaoDfe.RTContato,
                    fone = _configuracaoDfe.RTTelefone
                };

                // idCSRT and hashCSRT are added only when a CSRT is configured, and the CSRT text
                // is placed in hashCSRT.
                if (!String.IsNullOrEmpty(_configuracaoDfe.CSRT))
                {
                    retorno.idCSRT = _configuracaoDfe.idCSRT;
                    retorno.hashCSRT = _configuracaoDfe.CSRT;
                }
            }

            return retorno;
        }
        #endregion
    }
    #endregion
}
