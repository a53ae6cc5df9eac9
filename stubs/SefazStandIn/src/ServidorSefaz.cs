// Stand-in for the tax authority's NF-e web services (SEFAZ), layouts 3.10 and 4.00: not the real
// service. An HttpListener on 127.0.0.1 takes any SOAP 1.1 or 1.2 request, reads the message inside
// nfeDadosMsg and answers it from its content: service status, lot authorisation (each NF-e checked:
// signature against the certificate it carries, totals against the items), receipt query,
// consultation, events (cancellation, correction letter, manifestation) and number voiding; the
// other messages are answered in ServidorSefaz310.cs and ServidorSefaz400.cs. It keeps the lots, the
// authorised NF-e, the cancellations and the manifestations in memory while it runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace SefazStandIn
{
    public partial class ServidorSefaz : IDisposable
    {
        private const string NsNfe = "http://www.portalfiscal.inf.br/nfe";
        private const string VerAplic = "SEFAZ-STANDIN";

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> lotes = new Dictionary<string, string>();          // nRec -> protNFe of the lot
        private readonly Dictionary<string, string> autorizadas = new Dictionary<string, string>();    // chNFe -> protNFe
        private readonly Dictionary<string, string> documentos = new Dictionary<string, string>();     // chNFe -> nfeProc
        private readonly List<string> distribuidas = new List<string>();                               // chNFe by NSU - 1
        private readonly HashSet<string> canceladas = new HashSet<string>();
        private readonly Dictionary<string, string> manifestacoes = new Dictionary<string, string>();  // chNFe -> tpEvento of the recipient's last manifestation
        private long sequencia;

        public ServidorSefaz(int porta)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + porta + "/");
            listener.Start();
            new Thread(Atender) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Atender()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }   // listener closed
                Responder(ctx);
            }
        }

        private void Responder(HttpListenerContext ctx)
        {
            // SOAP 1.2 carries the action in the content type, SOAP 1.1 in the SOAPAction header:
            // ".../wsdl/NfeStatusServico2/nfeStatusServicoNF2" answers in nfeStatusServicoNF2Result.
            string tipo = ctx.Request.ContentType ?? string.Empty;
            bool soap12 = tipo.StartsWith("application/soap+xml");
            string acao = soap12 ? Regex.Match(tipo, "action=\"?([^\";]*)").Groups[1].Value : (ctx.Request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
            string nsEnvelope = soap12 ? "http://www.w3.org/2003/05/soap-envelope" : "http://schemas.xmlsoap.org/soap/envelope/";

            string corpo;
            try
            {
                XmlDocument envelope = new XmlDocument();
                envelope.Load(ctx.Request.InputStream);
                XmlElement dados = (XmlElement)envelope.GetElementsByTagName("nfeDadosMsg", acao.Substring(0, acao.LastIndexOf('/')))[0];
                XmlElement msg = dados.ChildNodes.OfType<XmlElement>().First();
                string metodo = acao.Substring(acao.LastIndexOf('/') + 1);
                corpo = "<" + metodo + "Result xmlns=\"" + acao.Substring(0, acao.LastIndexOf('/')) + "\">" + Processar(msg) + "</" + metodo + "Result>";
                ctx.Response.StatusCode = 200;
            }
            catch (Exception e)
            {
                string codigo = soap12 ? "<soap:Code><soap:Value>soap:Receiver</soap:Value></soap:Code><soap:Reason><soap:Text xml:lang=\"pt-BR\">{0}</soap:Text></soap:Reason>" : "<faultcode>soap:Server</faultcode><faultstring>{0}</faultstring>";
                corpo = "<soap:Fault>" + string.Format(codigo, SecurityElement.Escape(e.Message)) + "</soap:Fault>";
                ctx.Response.StatusCode = 500;
            }

            byte[] resposta = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + nsEnvelope + "\"><soap:Body>" + corpo + "</soap:Body></soap:Envelope>");
            ctx.Response.ContentType = (soap12 ? "application/soap+xml" : "text/xml") + "; charset=utf-8";
            ctx.Response.OutputStream.Write(resposta, 0, resposta.Length);
            ctx.Response.Close();
        }

        private string Processar(XmlElement msg)
        {
            string versao = msg.GetAttribute("versao");
            switch (msg.LocalName)
            {
                case "consStatServ":
                    return Resposta("retConsStatServ", versao, Elemento("tpAmb", Texto(msg, "tpAmb")) + Elemento("verAplic", VerAplic) + Elemento("cStat", "107") + Elemento("xMotivo", "Servico em Operacao")
                        + Elemento("cUF", Texto(msg, "cUF")) + Elemento("dhRecbto", Agora()) + Elemento("tMed", "1"));

                case "enviNFe":
                    return AutorizarLote(msg, versao);

                case "consReciNFe":
                {
                    string nRec = Texto(msg, "nRec");
                    bool achou = lotes.ContainsKey(nRec);
                    return Resposta("retConsReciNFe", versao, Elemento("tpAmb", Texto(msg, "tpAmb")) + Elemento("verAplic", VerAplic) + Elemento("nRec", nRec)
                        + (achou ? Situacao("104", "Lote processado") : Situacao("106", "Lote nao localizado"))
                        + Elemento("cUF", nRec.Substring(0, 2)) + Elemento("dhRecbto", Agora()) + (achou ? lotes[nRec] : string.Empty));
                }

                case "consSitNFe":
                {
                    string chNFe = Texto(msg, "chNFe");
                    string situacao = !autorizadas.ContainsKey(chNFe) ? Situacao("217", "Rejeicao: NF-e nao consta na base de dados da SEFAZ")
                        : canceladas.Contains(chNFe) ? Situacao("101", "Cancelamento de NF-e homologado")
                        : Situacao("100", "Autorizado o uso da NF-e");
                    return Resposta("retConsSitNFe", versao, Elemento("tpAmb", Texto(msg, "tpAmb")) + Elemento("verAplic", VerAplic) + situacao + Elemento("cUF", chNFe.Substring(0, 2))
                        + Elemento("dhRecbto", Agora()) + Elemento("chNFe", chNFe) + (autorizadas.ContainsKey(chNFe) ? autorizadas[chNFe] : string.Empty));
                }

                case "envEvento":
                    return RegistrarEventos(msg, versao);

                case "inutNFe":
                    return Inutilizar(msg, versao);

                case "ConsCad":
                    return ConsultarCadastro(msg, versao);

                case "cancNFe":
                    return Cancelar(msg, versao);

                case "consNFeDest":
                    return ConsultarDestinadas(msg, versao);

                case "downloadNFe":
                    return Baixar(msg, versao);

                case "envDPEC":
                    return RegistrarDpec(msg, versao);

                case "consDPEC":
                    return ConsultarDpec(msg, versao);

                case "distDFeInt":
                    return Distribuir(msg);

                default:
                    throw new Exception("Mensagem " + msg.LocalName + " nao atendida por este servico.");
            }
        }

        /// <summary>
        /// Takes the lot and checks each NF-e in it; one that passes is authorised (the protocol carries
        /// the key, infNFe Id without "NFe", and the digest of its signature) and kept for consultation,
        /// download and distribution. Answered at once (indSinc 1) or by receipt.
        /// </summary>
        private string AutorizarLote(XmlElement msg, string versao)
        {
            string cUF = Texto(msg, "cUF"), tpAmb = Texto(msg, "tpAmb"), protocolos = string.Empty;
            foreach (XmlElement nfe in msg.GetElementsByTagName("NFe", NsNfe))
            {
                var infNFe = (XmlElement)nfe.GetElementsByTagName("infNFe", NsNfe)[0];
                string chNFe = infNFe.GetAttribute("Id").Substring(3), rejeicao = Rejeicao(nfe, infNFe);
                string prot = "<protNFe versao=\"" + versao + "\"><infProt>" + Elemento("tpAmb", tpAmb) + Elemento("verAplic", VerAplic) + Elemento("chNFe", chNFe) + Elemento("dhRecbto", Agora())
                    + (rejeicao ?? Elemento("nProt", Numero(cUF)) + Elemento("digVal", Texto(nfe, "DigestValue")) + Situacao("100", "Autorizado o uso da NF-e")) + "</infProt></protNFe>";
                if (rejeicao == null)
                {
                    autorizadas[chNFe] = prot;
                    documentos[chNFe] = "<nfeProc versao=\"" + versao + "\" xmlns=\"" + NsNfe + "\">" + nfe.OuterXml + prot + "</nfeProc>";
                    distribuidas.Add(chNFe);
                }
                protocolos += prot;
            }
            if (Texto(msg, "indSinc") == "1")
                return Resposta("retEnviNFe", versao, Elemento("tpAmb", tpAmb) + Elemento("verAplic", VerAplic) + Situacao("104", "Lote processado")
                    + Elemento("cUF", cUF) + Elemento("dhRecbto", Agora()) + protocolos);
            string nRec = Numero(cUF);
            lotes[nRec] = protocolos;
            return Resposta("retEnviNFe", versao, Elemento("tpAmb", tpAmb) + Elemento("verAplic", VerAplic) + Situacao("103", "Lote recebido com sucesso")
                + Elemento("cUF", cUF) + Elemento("dhRecbto", Agora()) + "<infRec>" + Elemento("nRec", nRec) + Elemento("tMed", "1") + "</infRec>");
        }

        /// <summary>
        /// Why the NF-e is refused (cStat and xMotivo), or null: a signature that doesn't match, a products'
        /// total other than the sum of the items that make it up (indTot 1), or a note's total other than
        /// the products' total less the discount plus ST, freight, insurance, other costs, II and IPI.
        /// </summary>
        private static string Rejeicao(XmlElement nfe, XmlElement infNFe)
        {
            var totais = (XmlElement)infNFe.GetElementsByTagName("ICMSTot", NsNfe)[0];
            decimal itens = infNFe.GetElementsByTagName("prod", NsNfe).Cast<XmlElement>().Where(p => Texto(p, "indTot") == "1").Sum(p => ValorDecimal(Texto(p, "vProd")));
            decimal totalNota = new[] { "vProd", "vST", "vFCPST", "vFrete", "vSeg", "vOutro", "vII", "vIPI", "vIPIDevol" }.Sum(v => ValorDecimal(Texto(totais, v))) - ValorDecimal(Texto(totais, "vDesc"));
            if (!AssinaturaConfere(nfe))
                return Situacao("297", "Rejeicao: Assinatura difere do calculado");
            if (itens != ValorDecimal(Texto(totais, "vProd")))
                return Situacao("564", "Rejeicao: Total do Produto / Servico difere do somatorio dos itens");
            if (totalNota != ValorDecimal(Texto(totais, "vNF")))
                return Situacao("610", "Rejeicao: Total da NF difere do somatorio dos Valores compoe o valor Total da NF");
            return null;
        }

        /// <summary>The signature of the element checked against the certificate in its KeyInfo.</summary>
        private static bool AssinaturaConfere(XmlElement assinado)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(assinado.OuterXml);
            var assinatura = (XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
            var certificado = (XmlElement)doc.GetElementsByTagName("X509Certificate", SignedXml.XmlDsigNamespaceUrl)[0];
            if (assinatura == null || certificado == null)
                return false;
            var signedXml = new SignedXml(doc);
            signedXml.LoadXml(assinatura);
            return signedXml.CheckSignature(new X509Certificate2(Convert.FromBase64String(certificado.InnerText)), true);
        }

        /// <summary>
        /// Registers each event of the lot on an authorised NF-e: a cancellation (110111) makes it
        /// cancelled, a recipient's manifestation (2102xx) is kept for the recipient's query and download.
        /// An event on a key this service never authorised is refused, and so is a cancellation that
        /// Cancelamento refuses.
        /// </summary>
        private string RegistrarEventos(XmlElement msg, string versao)
        {
            string retornos = string.Empty, cOrgao = string.Empty, tpAmb = string.Empty;
            foreach (XmlElement evento in msg.GetElementsByTagName("infEvento", NsNfe))
            {
                string chNFe = Texto(evento, "chNFe"), tpEvento = Texto(evento, "tpEvento");
                cOrgao = Texto(evento, "cOrgao");
                tpAmb = Texto(evento, "tpAmb");
                string recusa = tpEvento == "110111" ? RecusaDeCancelamento(chNFe, Texto(evento, "nProt"))
                    : !autorizadas.ContainsKey(chNFe) ? Situacao("217", "Rejeicao: NF-e nao consta na base de dados da SEFAZ") : null;
                if (recusa == null && tpEvento == "110111") canceladas.Add(chNFe);
                if (recusa == null && tpEvento.StartsWith("2102")) manifestacoes[chNFe] = tpEvento;
                retornos += "<retEvento versao=\"" + versao + "\"><infEvento>" + Elemento("tpAmb", tpAmb) + Elemento("verAplic", VerAplic) + Elemento("cOrgao", cOrgao)
                    + (recusa ?? Situacao("135", "Evento registrado e vinculado a NF-e"))
                    + Elemento("chNFe", chNFe) + Elemento("tpEvento", tpEvento) + Elemento("xEvento", Texto(evento, "descEvento")) + Elemento("nSeqEvento", Texto(evento, "nSeqEvento"))
                    + Elemento("dhRegEvento", Agora()) + (recusa == null ? Elemento("nProt", Numero(chNFe.Substring(0, 2))) : string.Empty) + "</infEvento></retEvento>";
            }
            return Resposta("retEnvEvento", versao, Elemento("idLote", Texto(msg, "idLote")) + Elemento("tpAmb", tpAmb) + Elemento("verAplic", VerAplic) + Elemento("cOrgao", cOrgao)
                + Situacao("128", "Lote de Evento Processado") + retornos);
        }

        /// <summary>
        /// Why a cancellation of the key under protocol nProt is refused (cStat and xMotivo), or null:
        /// a key never authorised, one already cancelled, or a protocol that isn't the note's.
        /// </summary>
        private string RecusaDeCancelamento(string chNFe, string nProt)
        {
            if (!autorizadas.ContainsKey(chNFe))
                return Situacao("217", "Rejeicao: NF-e nao consta na base de dados da SEFAZ");
            if (canceladas.Contains(chNFe))
                return Situacao("218", "Rejeicao: NF-e ja esta cancelada na base de dados da SEFAZ");
            if (Texto(Documento(autorizadas[chNFe]), "nProt") != nProt)
                return Situacao("222", "Rejeicao: Protocolo de Autorizacao de Uso difere do cadastrado");
            return null;
        }

        /// <summary>
        /// Voids the range of numbers of the issuer's series and model in that year, unless its first
        /// number is above the last or an NF-e of the range was authorised (the key holds year, CNPJ,
        /// model, series and number at 2, 6, 20, 22 and 25).
        /// </summary>
        private string Inutilizar(XmlElement msg, string versao)
        {
            long inicial = long.Parse(Texto(msg, "nNFIni")), final = long.Parse(Texto(msg, "nNFFin"));
            string chave = Texto(msg, "ano").PadLeft(2, '0') + "|" + Texto(msg, "CNPJ") + "|" + Texto(msg, "mod") + "|" + Texto(msg, "serie").PadLeft(3, '0');
            bool utilizado = autorizadas.Keys.Any(ch => ch.Substring(2, 2) + "|" + ch.Substring(6, 14) + "|" + ch.Substring(20, 2) + "|" + ch.Substring(22, 3) == chave
                && long.Parse(ch.Substring(25, 9)) >= inicial && long.Parse(ch.Substring(25, 9)) <= final);
            string situacao = inicial > final ? Situacao("224", "Rejeicao: A faixa inicial e maior que a faixa final")
                : utilizado ? Situacao("241", "Rejeicao: Um numero da faixa ja foi utilizado")
                : Situacao("102", "Inutilizacao de numero homologado");
            string campos = string.Empty;
            foreach (string tag in new[] { "cUF", "ano", "CNPJ", "mod", "serie", "nNFIni", "nNFFin" })
                campos += Elemento(tag, Texto(msg, tag));
            return Resposta("retInutNFe", versao, "<infInut>" + Elemento("tpAmb", Texto(msg, "tpAmb")) + Elemento("verAplic", VerAplic) + situacao
                + campos + Elemento("dhRecbto", Agora()) + (situacao.Contains(">102<") ? Elemento("nProt", Numero(Texto(msg, "cUF"))) : string.Empty) + "</infInut>");
        }

        /// <summary>A receipt or protocol number: the state code and 13 digits of a sequence.</summary>
        private string Numero(string cUF)
        {
            return cUF.PadLeft(2, '0') + (++sequencia).ToString("D13");
        }

        /// <summary>The answer's root element, the namespace written on it only.</summary>
        private static string Resposta(string nome, string versao, string conteudo)
        {
            return "<" + nome + " versao=\"" + versao + "\" xmlns=\"" + NsNfe + "\">" + conteudo + "</" + nome + ">";
        }

        private static string Elemento(string nome, string valor)
        {
            return "<" + nome + ">" + SecurityElement.Escape(valor) + "</" + nome + ">";
        }

        private static string Situacao(string cStat, string xMotivo)
        {
            return Elemento("cStat", cStat) + Elemento("xMotivo", xMotivo);
        }

        /// <summary>Text of the first element with that name under e (empty when there is none).</summary>
        private static string Texto(XmlElement e, string nome)
        {
            XmlNodeList lista = e.GetElementsByTagName(nome, "*");
            return lista.Count > 0 ? lista[0].InnerText : string.Empty;
        }

        private static XmlElement Documento(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        private static decimal ValorDecimal(string texto)
        {
            return texto.Length == 0 ? 0 : decimal.Parse(texto, CultureInfo.InvariantCulture);
        }

        private static string Agora()
        {
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");
        }
    }
}
