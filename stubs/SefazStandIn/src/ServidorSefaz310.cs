// Stand-in for the tax authority's NF-e web services (SEFAZ): not the real service. The other services
// the NF-e component of layout 3.10 (006) calls, answered from what ServidorSefaz.cs kept: the
// taxpayers' register (ConsCad), cancellation by protocol (cancNFe), the NF-e issued to a recipient
// (consNFeDest) and their download (downloadNFe), and the registration of a DPEC in contingency
// (envDPEC) and its consultation (consDPEC).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace SefazStandIn
{
    public partial class ServidorSefaz
    {
        private readonly Dictionary<string, string> dpecs = new Dictionary<string, string>();   // nRegDPEC -> envDPEC and retDPEC

        /// <summary>
        /// The taxpayers this service knows from the NF-e it authorised (issuers and recipients with
        /// their IE, name and address), looked up by the CNPJ and UF asked; the last note gives the data.
        /// </summary>
        private string ConsultarCadastro(XmlElement msg, string versao)
        {
            string uf = Texto(msg, "UF"), cnpj = Texto(msg, "CNPJ");
            var pessoas = documentos.Values.Select(Documento).SelectMany(proc => new[] { "emit", "dest" }.Select(papel => (XmlElement)proc.GetElementsByTagName(papel, NsNfe)[0]))
                .Where(p => p != null && Texto(p, "CNPJ") == cnpj && Texto(p, "UF") == uf && Texto(p, "IE").Length > 0).ToList();
            string cadastro = string.Empty;
            if (pessoas.Count > 0)
            {
                XmlElement pessoa = pessoas.Last();
                cadastro = Elemento("cUF", Texto(pessoa, "cMun").Substring(0, 2)) + "<infCad>" + Elemento("IE", Texto(pessoa, "IE")) + Elemento("CNPJ", cnpj) + Elemento("UF", uf)
                    + Elemento("cSit", "1") + Elemento("indCredNFe", pessoas.Any(p => p.LocalName == "emit") ? "1" : "0") + Elemento("indCredCTe", "0") + Elemento("xNome", Texto(pessoa, "xNome")) + "<ender>"
                    + string.Concat(new[] { "xLgr", "nro", "xBairro", "cMun", "xMun", "CEP" }.Select(tag => Elemento(tag, Texto(pessoa, tag)))) + "</ender></infCad>";
            }
            return Resposta("retConsCad", versao, "<infCons>" + Elemento("verAplic", VerAplic)
                + (pessoas.Count > 0 ? Situacao("111", "Consulta cadastro com uma ocorrencia") : Situacao("259", "Rejeicao: CNPJ da consulta nao cadastrado como contribuinte na UF"))
                + Elemento("UF", uf) + Elemento("CNPJ", cnpj) + Elemento("dhCons", Agora()) + cadastro + "</infCons>");
        }

        /// <summary>The signed cancellation of an authorised NF-e by its protocol, refused as the cancellation event is.</summary>
        private string Cancelar(XmlElement msg, string versao)
        {
            string chNFe = Texto(msg, "chNFe");
            string recusa = !AssinaturaConfere(msg) ? Situacao("297", "Rejeicao: Assinatura difere do calculado") : RecusaDeCancelamento(chNFe, Texto(msg, "nProt"));
            if (recusa == null) canceladas.Add(chNFe);
            return Resposta("retCancNFe", versao, "<infCanc>" + Elemento("tpAmb", Texto(msg, "tpAmb")) + Elemento("verAplic", VerAplic) + (recusa ?? Situacao("101", "Cancelamento de NF-e homologado"))
                + Elemento("cUF", chNFe.Substring(0, 2)) + Elemento("chNFe", chNFe) + Elemento("dhRecbto", Agora()) + (recusa == null ? Elemento("nProt", Numero(chNFe.Substring(0, 2))) : string.Empty) + "</infCanc>");
        }

        /// <summary>
        /// Summaries of the NF-e authorised to the CNPJ asked after the last NSU it received (the NSU is
        /// the order of authorisation): all (indNFe 0), those the recipient has neither confirmed, refused
        /// nor declared not done (1), or those without any manifestation (2); indEmi 1 leaves out the
        /// issuers of the same CNPJ root.
        /// </summary>
        private string ConsultarDestinadas(XmlElement msg, string versao)
        {
            string cnpj = Texto(msg, "CNPJ"), indNFe = Texto(msg, "indNFe"), resumos = string.Empty;
            int ultimo = int.Parse(Texto(msg, "ultNSU"));
            for (int i = ultimo; i < distribuidas.Count; i++)
            {
                string chNFe = distribuidas[i], manifestacao;
                XmlElement proc = Documento(documentos[chNFe]), emit = (XmlElement)proc.GetElementsByTagName("emit", NsNfe)[0];
                manifestacoes.TryGetValue(chNFe, out manifestacao);
                if (Destinatario(proc) != cnpj || indNFe == "1" && manifestacao != null && manifestacao != "210210" || indNFe == "2" && manifestacao != null
                    || Texto(msg, "indEmi") == "1" && Texto(emit, "CNPJ").Substring(0, 8) == cnpj.Substring(0, 8))
                    continue;
                resumos += "<ret><resNFe NSU=\"" + (i + 1) + "\">" + Elemento("chNFe", chNFe) + Elemento("CNPJ", Texto(emit, "CNPJ")) + Elemento("xNome", Texto(emit, "xNome"))
                    + Elemento("IE", Texto(emit, "IE")) + Elemento("dEmi", (Texto(proc, "dhEmi") + Texto(proc, "dEmi")).Substring(0, 10)) + Elemento("tpNF", Texto(proc, "tpNF"))
                    + Elemento("vNF", Texto(proc, "vNF")) + Elemento("digVal", Texto(proc, "digVal")) + Elemento("dhRecbto", Texto(proc, "dhRecbto"))
                    + Elemento("cSitNFe", canceladas.Contains(chNFe) ? "3" : "1")
                    + Elemento("cSitConf", manifestacao == "210200" ? "1" : manifestacao == "210220" ? "2" : manifestacao == "210240" ? "3" : manifestacao == "210210" ? "4" : "0") + "</resNFe></ret>";
            }
            return Resposta("retConsNFeDest", versao, Elemento("tpAmb", Texto(msg, "tpAmb")) + Elemento("verAplic", VerAplic)
                + (resumos.Length > 0 ? Situacao("138", "Documento localizado para o Destinatario") : Situacao("137", "Nenhum documento localizado para o Destinatario"))
                + Elemento("dhResp", Agora()) + Elemento("indCont", "0") + Elemento("ultNSU", Math.Max(ultimo, distribuidas.Count).ToString()) + resumos);
        }

        /// <summary>
        /// The NF-e of the key with its protocol (nfeProc), for its recipient once it has confirmed the
        /// operation or acknowledged it (manifestation 210200 or 210210).
        /// </summary>
        private string Baixar(XmlElement msg, string versao)
        {
            string chNFe = Texto(msg, "chNFe"), manifestacao, retorno;
            manifestacoes.TryGetValue(chNFe, out manifestacao);
            if (!documentos.ContainsKey(chNFe) || Destinatario(Documento(documentos[chNFe])) != Texto(msg, "CNPJ"))
                retorno = Situacao("217", "Rejeicao: NF-e nao consta na base de dados da SEFAZ");
            else if (manifestacao != "210200" && manifestacao != "210210")
                retorno = Situacao("633", "Rejeicao: NF-e indisponivel para download devido a ausencia de Manifestacao do Destinatario");
            else
                retorno = Situacao("140", "Download disponibilizado") + "<procNFe schema=\"procNFe_v" + Documento(documentos[chNFe]).GetAttribute("versao") + ".xsd\">" + documentos[chNFe] + "</procNFe>";
            return Resposta("retDownloadNFe", versao, Elemento("tpAmb", Texto(msg, "tpAmb")) + Elemento("verAplic", VerAplic) + Situacao("139", "Pedido de download processado")
                + Elemento("dhResp", Agora()) + "<retNFe>" + Elemento("chNFe", chNFe) + retorno + "</retNFe>");
        }

        /// <summary>
        /// Registers the issuer's signed DPEC: its summarised NF-e (resNFe) are kept under the
        /// registration number, by which or by one of whose keys the consultation finds it.
        /// </summary>
        private string RegistrarDpec(XmlElement msg, string versao)
        {
            string tpAmb = Texto(msg, "tpAmb"), nRegDPEC = AssinaturaConfere(msg) ? Numero(Texto(msg, "cUF")) : null;
            string retorno = "<retDPEC versao=\"" + versao + "\" xmlns=\"" + NsNfe + "\"><infDPECReg>" + Elemento("tpAmb", tpAmb) + Elemento("verAplic", VerAplic)
                + (nRegDPEC != null ? Situacao("124", "DPEC recebido pelo Sistema de Contingencia Eletronica") : Situacao("297", "Rejeicao: Assinatura difere do calculado"))
                + Elemento("dhRegDPEC", Agora()) + (nRegDPEC != null ? Elemento("nRegDPEC", nRegDPEC) : string.Empty) + "</infDPECReg></retDPEC>";
            if (nRegDPEC != null)
                dpecs[nRegDPEC] = msg.OuterXml + retorno;
            return retorno;
        }

        private string ConsultarDpec(XmlElement msg, string versao)
        {
            string nRegDPEC = Texto(msg, "nRegDPEC"), chNFe = Texto(msg, "chNFe");
            string registro = dpecs.Where(d => nRegDPEC.Length > 0 ? d.Key == nRegDPEC : d.Value.Contains("<chNFe>" + chNFe + "</chNFe>")).Select(d => d.Value).FirstOrDefault();
            string situacao = registro != null ? Situacao("125", "DPEC localizado")
                : nRegDPEC.Length > 0 ? Situacao("126", "Rejeicao: Inexiste DPEC para o numero de registro de DPEC informado")
                : Situacao("127", "Rejeicao: Inexiste DPEC para a chave de acesso da NF-e informada");
            return Resposta("retConsDPEC", versao, Elemento("tpAmb", Texto(msg, "tpAmb")) + Elemento("verAplic", VerAplic) + situacao + registro);
        }

        /// <summary>The CNPJ or CPF of the recipient of the nfeProc (empty when it has none).</summary>
        private static string Destinatario(XmlElement proc)
        {
            var dest = (XmlElement)proc.GetElementsByTagName("dest", NsNfe)[0];
            return dest == null ? string.Empty : Texto(dest, "CNPJ") + Texto(dest, "CPF");
        }
    }
}
