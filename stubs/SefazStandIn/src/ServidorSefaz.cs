// Stand-in for the tax authority's NF-e web services (SEFAZ), layout 3.10: not the real service.
// An HttpListener on 127.0.0.1 takes any SOAP 1.1 or 1.2 request, reads the message inside
// nfeDadosMsg and answers it from its content: service status, lot authorisation (receipt, then
// one protocol per NF-e), receipt query, consultation, events (cancellation, correction letter)
// and number voiding. It keeps the lots and the authorised keys in memory while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace SefazStandIn
{
    public partial class ServidorSefaz : IDisposable
    {
        const string NsNfe = "http://www.portalfiscal.inf.br/nfe";
        const string VerAplic = "SEFAZ-STANDIN";

        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, string> lotes = new Dictionary<string, string>();        // nRec -> protNFe of the lot
        readonly Dictionary<string, string> autorizadas = new Dictionary<string, string>();  // chNFe -> protNFe
        readonly HashSet<string> canceladas = new HashSet<string>();
        long sequencia;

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

        void Atender()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }   // listener closed
                Responder(ctx);
            }
        }

        void Responder(HttpListenerContext ctx)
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
                XmlElement msg = null;
                foreach (XmlNode n in dados.ChildNodes)
                    if (n is XmlElement) { msg = (XmlElement)n; break; }
                string metodo = acao.Substring(acao.LastIndexOf('/') + 1);
                corpo = "<" + metodo + "Result xmlns=\"" + acao.Substring(0, acao.LastIndexOf('/')) + "\">" + (Processar400(msg) ?? Processar(msg)) + "</" + metodo + "Result>";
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

        string Processar(XmlElement msg)
        {
            string versao = msg.GetAttribute("versao");
            switch (msg.LocalName)
            {
                case "consStatServ":
                    return Ret("retConsStatServ", versao, E("tpAmb", V(msg, "tpAmb")) + E("verAplic", VerAplic) + E("cStat", "107") + E("xMotivo", "Servico em Operacao")
                        + E("cUF", V(msg, "cUF")) + E("dhRecbto", Agora()) + E("tMed", "1"));

                case "enviNFe":
                    return AutorizarLote(msg, versao);

                case "consReciNFe":
                {
                    string nRec = V(msg, "nRec");
                    bool achou = lotes.ContainsKey(nRec);
                    return Ret("retConsReciNFe", versao, E("tpAmb", V(msg, "tpAmb")) + E("verAplic", VerAplic) + E("nRec", nRec)
                        + (achou ? E("cStat", "104") + E("xMotivo", "Lote processado") : E("cStat", "106") + E("xMotivo", "Lote nao localizado"))
                        + E("cUF", nRec.Substring(0, 2)) + E("dhRecbto", Agora()) + (achou ? lotes[nRec] : string.Empty));
                }

                case "consSitNFe":
                {
                    string chNFe = V(msg, "chNFe");
                    string situacao = !autorizadas.ContainsKey(chNFe) ? E("cStat", "217") + E("xMotivo", "Rejeicao: NF-e nao consta na base de dados da SEFAZ")
                        : canceladas.Contains(chNFe) ? E("cStat", "101") + E("xMotivo", "Cancelamento de NF-e homologado")
                        : E("cStat", "100") + E("xMotivo", "Autorizado o uso da NF-e");
                    return Ret("retConsSitNFe", versao, E("tpAmb", V(msg, "tpAmb")) + E("verAplic", VerAplic) + situacao + E("cUF", chNFe.Substring(0, 2))
                        + E("dhRecbto", Agora()) + E("chNFe", chNFe) + (autorizadas.ContainsKey(chNFe) ? autorizadas[chNFe] : string.Empty));
                }

                case "envEvento":
                    return RegistrarEventos(msg, versao);

                case "inutNFe":
                {
                    string campos = string.Empty;
                    foreach (string tag in new[] { "cUF", "ano", "CNPJ", "mod", "serie", "nNFIni", "nNFFin" })
                        campos += E(tag, V(msg, tag));
                    return Ret("retInutNFe", versao, "<infInut>" + E("tpAmb", V(msg, "tpAmb")) + E("verAplic", VerAplic) + E("cStat", "102")
                        + E("xMotivo", "Inutilizacao de numero homologado") + campos + E("dhRecbto", Agora()) + E("nProt", Numero(V(msg, "cUF"))) + "</infInut>");
                }

                default:
                    throw new Exception("Mensagem " + msg.LocalName + " nao atendida por este servico.");
            }
        }

        /// <summary>
        /// Takes the lot, gives it a receipt number and authorises each NF-e in it: the protocol
        /// carries the key (infNFe Id without "NFe") and the digest of its signature.
        /// </summary>
        string AutorizarLote(XmlElement msg, string versao)
        {
            string cUF = V(msg, "cUF"), tpAmb = V(msg, "tpAmb"), protocolos = string.Empty;
            foreach (XmlElement infNFe in msg.GetElementsByTagName("infNFe", NsNfe))
            {
                string chNFe = infNFe.GetAttribute("Id").Substring(3);
                string prot = "<protNFe versao=\"" + versao + "\"><infProt>" + E("tpAmb", tpAmb) + E("verAplic", VerAplic) + E("chNFe", chNFe) + E("dhRecbto", Agora())
                    + E("nProt", Numero(cUF)) + E("digVal", V((XmlElement)infNFe.ParentNode, "DigestValue")) + E("cStat", "100") + E("xMotivo", "Autorizado o uso da NF-e")
                    + "</infProt></protNFe>";
                autorizadas[chNFe] = prot;
                protocolos += prot;
            }
            string nRec = Numero(cUF);
            lotes[nRec] = protocolos;
            return Ret("retEnviNFe", versao, E("tpAmb", tpAmb) + E("verAplic", VerAplic) + E("cStat", "103") + E("xMotivo", "Lote recebido com sucesso")
                + E("cUF", cUF) + E("dhRecbto", Agora()) + "<infRec>" + E("nRec", nRec) + E("tMed", "1") + "</infRec>");
        }

        /// <summary>
        /// Registers each event of the lot on an authorised NF-e (a cancellation, 110111, makes it
        /// cancelled); an event on a key this service never authorised is refused.
        /// </summary>
        string RegistrarEventos(XmlElement msg, string versao)
        {
            string retornos = string.Empty, cOrgao = string.Empty, tpAmb = string.Empty;
            foreach (XmlElement ev in msg.GetElementsByTagName("infEvento", NsNfe))
            {
                string chNFe = V(ev, "chNFe"), tpEvento = V(ev, "tpEvento");
                cOrgao = V(ev, "cOrgao");
                tpAmb = V(ev, "tpAmb");
                bool registrado = autorizadas.ContainsKey(chNFe);
                if (registrado && tpEvento == "110111") canceladas.Add(chNFe);
                retornos += "<retEvento versao=\"" + versao + "\"><infEvento>" + E("tpAmb", tpAmb) + E("verAplic", VerAplic) + E("cOrgao", cOrgao)
                    + (registrado ? E("cStat", "135") + E("xMotivo", "Evento registrado e vinculado a NF-e") : E("cStat", "217") + E("xMotivo", "Rejeicao: NF-e nao consta na base de dados da SEFAZ"))
                    + E("chNFe", chNFe) + E("tpEvento", tpEvento) + E("xEvento", V(ev, "descEvento")) + E("nSeqEvento", V(ev, "nSeqEvento"))
                    + E("dhRegEvento", Agora()) + (registrado ? E("nProt", Numero(chNFe.Substring(0, 2))) : string.Empty) + "</infEvento></retEvento>";
            }
            return Ret("retEnvEvento", versao, E("idLote", V(msg, "idLote")) + E("tpAmb", tpAmb) + E("verAplic", VerAplic) + E("cOrgao", cOrgao)
                + E("cStat", "128") + E("xMotivo", "Lote de Evento Processado") + retornos);
        }

        /// <summary>A receipt or protocol number: the state code and 13 digits of a sequence.</summary>
        string Numero(string cUF)
        {
            return cUF.PadLeft(2, '0') + (++sequencia).ToString("D13");
        }

        static string Ret(string nome, string versao, string conteudo)
        {
            return "<" + nome + " versao=\"" + versao + "\" xmlns=\"" + NsNfe + "\">" + conteudo + "</" + nome + ">";
        }

        static string E(string nome, string valor)
        {
            return "<" + nome + ">" + SecurityElement.Escape(valor) + "</" + nome + ">";
        }

        /// <summary>Text of the first element with that name under e (empty when there is none).</summary>
        static string V(XmlElement e, string nome)
        {
            XmlNodeList lista = e.GetElementsByTagName(nome, "*");
            return lista.Count > 0 ? lista[0].InnerText : string.Empty;
        }

        static string Agora()
        {
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");
        }
    }
}
