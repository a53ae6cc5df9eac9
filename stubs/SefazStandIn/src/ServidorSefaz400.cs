// Stand-in for the tax authority's NF-e web services (SEFAZ), the layout 4.00 operations: not the real
// service. A lot of version 4.00 is checked NF-e by NF-e (signature against the certificate it carries,
// products' total against the items) and answered at once (indSinc 1) or by receipt; each NF-e
// authorised is kept for the distribution of documents to the recipient's CNPJ/CPF (distDFeInt), whose
// NSU is its order of authorisation. The other 4.00 messages are answered as those of 3.10.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace SefazStandIn
{
    public partial class ServidorSefaz
    {
        readonly List<string> distribuidas = new List<string>();                          // chNFe by NSU - 1
        readonly Dictionary<string, string> documentos = new Dictionary<string, string>();  // chNFe -> nfeProc

        /// <summary>The messages this file answers; null for the others.</summary>
        string Processar400(XmlElement msg)
        {
            if (msg.LocalName == "enviNFe" && msg.GetAttribute("versao") == "4.00")
                return AutorizarLote400(msg);
            if (msg.LocalName == "distDFeInt")
                return Distribuir(msg);
            return null;
        }

        string AutorizarLote400(XmlElement msg)
        {
            string versao = msg.GetAttribute("versao"), cUF = V(msg, "cUF"), tpAmb = V(msg, "tpAmb"), protocolos = string.Empty;
            foreach (XmlElement nfe in msg.GetElementsByTagName("NFe", NsNfe))
            {
                var infNFe = (XmlElement)nfe.GetElementsByTagName("infNFe", NsNfe)[0];
                string chNFe = infNFe.GetAttribute("Id").Substring(3), digVal = V(nfe, "DigestValue");
                string rejeicao = !AssinaturaConfere(nfe) ? E("cStat", "297") + E("xMotivo", "Rejeicao: Assinatura difere do calculado")
                    : !TotalConfere(infNFe) ? E("cStat", "564") + E("xMotivo", "Rejeicao: Total do Produto / Servico difere do somatorio dos itens")
                    : null;
                string prot = "<protNFe versao=\"" + versao + "\"><infProt>" + E("tpAmb", tpAmb) + E("verAplic", VerAplic) + E("chNFe", chNFe) + E("dhRecbto", Agora())
                    + (rejeicao ?? E("nProt", Numero(cUF)) + E("digVal", digVal) + E("cStat", "100") + E("xMotivo", "Autorizado o uso da NF-e")) + "</infProt></protNFe>";
                if (rejeicao == null)
                {
                    autorizadas[chNFe] = prot;
                    documentos[chNFe] = "<nfeProc versao=\"" + versao + "\" xmlns=\"" + NsNfe + "\">" + nfe.OuterXml + prot + "</nfeProc>";
                    distribuidas.Add(chNFe);
                }
                protocolos += prot;
            }
            if (V(msg, "indSinc") == "1")
                return Ret("retEnviNFe", versao, E("tpAmb", tpAmb) + E("verAplic", VerAplic) + E("cStat", "104") + E("xMotivo", "Lote processado")
                    + E("cUF", cUF) + E("dhRecbto", Agora()) + protocolos);
            string nRec = Numero(cUF);
            lotes[nRec] = protocolos;
            return Ret("retEnviNFe", versao, E("tpAmb", tpAmb) + E("verAplic", VerAplic) + E("cStat", "103") + E("xMotivo", "Lote recebido com sucesso")
                + E("cUF", cUF) + E("dhRecbto", Agora()) + "<infRec>" + E("nRec", nRec) + E("tMed", "1") + "</infRec>");
        }

        /// <summary>The NF-e's signature checked against the certificate in its KeyInfo.</summary>
        static bool AssinaturaConfere(XmlElement nfe)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(nfe.OuterXml);
            var assinatura = (XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
            var certificado = (XmlElement)doc.GetElementsByTagName("X509Certificate", SignedXml.XmlDsigNamespaceUrl)[0];
            if (assinatura == null || certificado == null)
                return false;
            var signedXml = new SignedXml(doc);
            signedXml.LoadXml(assinatura);
            return signedXml.CheckSignature(new X509Certificate2(Convert.FromBase64String(certificado.InnerText)), true);
        }

        /// <summary>The products' total equals the sum of the items that make it up (indTot 1).</summary>
        static bool TotalConfere(XmlElement infNFe)
        {
            decimal soma = infNFe.GetElementsByTagName("prod", NsNfe).Cast<XmlElement>().Where(p => V(p, "indTot") == "1").Sum(p => Valor(V(p, "vProd")));
            return soma == Valor(V((XmlElement)infNFe.GetElementsByTagName("ICMSTot", NsNfe)[0], "vProd"));
        }

        static decimal Valor(string texto)
        {
            return decimal.Parse(texto, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Documents of which the asking CNPJ/CPF is the recipient: the one of the key (consChNFe),
        /// the one of an NSU (consNSU) or those after the last NSU received (distNSU), gzip in base 64.
        /// </summary>
        string Distribuir(XmlElement msg)
        {
            string interessado = V(msg, "CNPJ") + V(msg, "CPF"), chNFe = V(msg, "chNFe"), nsu = V(msg, "NSU"), ultNSU = V(msg, "ultNSU"), lote = string.Empty;
            long ultimo = ultNSU.Length > 0 ? long.Parse(ultNSU) : 0, maximo = 0;
            for (int i = 0; i < distribuidas.Count; i++)
            {
                var proc = new XmlDocument();
                proc.LoadXml(documentos[distribuidas[i]]);
                var dest = (XmlElement)proc.GetElementsByTagName("dest", NsNfe)[0];
                if (dest == null || V(dest, "CNPJ") + V(dest, "CPF") != interessado)
                    continue;
                long numero = i + 1;
                maximo = numero;
                if (chNFe.Length > 0 ? distribuidas[i] == chNFe : nsu.Length > 0 ? numero == long.Parse(nsu) : numero > long.Parse(ultNSU))
                {
                    lote += "<docZip NSU=\"" + numero.ToString("D15") + "\" schema=\"procNFe_v4.00.xsd\">" + Compactar(documentos[distribuidas[i]]) + "</docZip>";
                    ultimo = Math.Max(ultimo, numero);
                }
            }
            return Ret("retDistDFeInt", msg.GetAttribute("versao"), E("tpAmb", V(msg, "tpAmb")) + E("verAplic", VerAplic)
                + (lote.Length > 0 ? E("cStat", "138") + E("xMotivo", "Documento localizado") : E("cStat", "137") + E("xMotivo", "Nenhum documento localizado"))
                + E("dhResp", Agora()) + E("ultNSU", ultimo.ToString("D15")) + E("maxNSU", maximo.ToString("D15"))
                + (lote.Length > 0 ? "<loteDistDFeInt>" + lote + "</loteDistDFeInt>" : string.Empty));
        }

        static string Compactar(string xml)
        {
            var saida = new MemoryStream();
            using (var gzip = new GZipStream(saida, CompressionMode.Compress))
            {
                var bytes = Encoding.UTF8.GetBytes(xml);
                gzip.Write(bytes, 0, bytes.Length);
            }
            return Convert.ToBase64String(saida.ToArray());
        }
    }
}
