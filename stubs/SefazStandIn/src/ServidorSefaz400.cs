// Stand-in for the tax authority's NF-e web services (SEFAZ), the distribution of documents of layout
// 4.00 (distDFeInt): not the real service. Each NF-e authorised (ServidorSefaz.cs) is distributed to
// its recipient's CNPJ/CPF; its NSU is its order of authorisation.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;

namespace SefazStandIn
{
    public partial class ServidorSefaz
    {
        /// <summary>
        /// Documents of which the asking CNPJ/CPF is the recipient: the one of the key (consChNFe),
        /// the one of an NSU (consNSU) or those after the last NSU received (distNSU), gzip in base 64.
        /// </summary>
        private string Distribuir(XmlElement msg)
        {
            string interessado = Texto(msg, "CNPJ") + Texto(msg, "CPF"), chNFe = Texto(msg, "chNFe"), nsu = Texto(msg, "NSU"), ultNSU = Texto(msg, "ultNSU"), lote = string.Empty;
            long ultimo = ultNSU.Length > 0 ? long.Parse(ultNSU) : 0, maximo = 0;
            for (int i = 0; i < distribuidas.Count; i++)
            {
                var proc = Documento(documentos[distribuidas[i]]);
                if (Destinatario(proc) != interessado)
                    continue;
                long numero = i + 1;
                maximo = numero;
                if (chNFe.Length > 0 ? distribuidas[i] == chNFe : nsu.Length > 0 ? numero == long.Parse(nsu) : numero > long.Parse(ultNSU))
                {
                    lote += "<docZip NSU=\"" + numero.ToString("D15") + "\" schema=\"procNFe_v" + proc.GetAttribute("versao") + ".xsd\">" + Compactar(documentos[distribuidas[i]]) + "</docZip>";
                    ultimo = Math.Max(ultimo, numero);
                }
            }
            return Resposta("retDistDFeInt", msg.GetAttribute("versao"), Elemento("tpAmb", Texto(msg, "tpAmb")) + Elemento("verAplic", VerAplic)
                + (lote.Length > 0 ? Situacao("138", "Documento localizado") : Situacao("137", "Nenhum documento localizado"))
                + Elemento("dhResp", Agora()) + Elemento("ultNSU", ultimo.ToString("D15")) + Elemento("maxNSU", maximo.ToString("D15"))
                + (lote.Length > 0 ? "<loteDistDFeInt>" + lote + "</loteDistDFeInt>" : string.Empty));
        }

        private static string Compactar(string xml)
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
