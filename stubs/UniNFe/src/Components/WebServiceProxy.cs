// Stand-in for the UniNFe library (not the real library): the addresses of the municipalities'
// NFS-e web services, read from WebServicesNFSe.xml beside the library
// (<Municipio ID="..." Producao="url" Homologacao="url"/>), and the SOAP 1.1 call to one of them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace NFe.Components
{
    public class WebServiceProxy
    {
        public static List<WebServiceProxy> WebServices { get; private set; } = new List<WebServiceProxy>();

        public int CodigoMunicipio { get; set; }
        public string UrlProducao { get; set; }
        public string UrlHomologacao { get; set; }

        /// <summary>Loads the addresses of the registered municipalities.</summary>
        public static void CarregaWebServicesList()
        {
            WebServices = XDocument.Load(Path.Combine(Propriedade.PastaExecutavel, "WebServicesNFSe.xml")).Root.Elements("Municipio")
                .Where(e => Propriedade.Municipios.Exists(m => m.CodigoMunicipio == (int)e.Attribute("ID")))
                .Select(e => new WebServiceProxy { CodigoMunicipio = (int)e.Attribute("ID"), UrlProducao = (string)e.Attribute("Producao"), UrlHomologacao = (string)e.Attribute("Homologacao") })
                .ToList();
        }

        public static WebServiceProxy Obtenha(int codigoMunicipio)
        {
            WebServiceProxy ws = WebServices.Find(w => w.CodigoMunicipio == codigoMunicipio);
            if (ws == null)
                throw new Exception("Nenhum web service cadastrado para o município " + codigoMunicipio + ".");
            return ws;
        }

        /// <summary>
        /// Sends the XML to the schema's method (production when tpAmb is 1) and returns the XML
        /// the service answers in the method's Result element.
        /// </summary>
        public string Invoque(int tpAmb, InfSchema schema, string xml)
        {
            HttpWebRequest pedido = (HttpWebRequest)WebRequest.Create(tpAmb == 1 ? UrlProducao : UrlHomologacao);
            pedido.Method = "POST";
            pedido.Proxy = null;
            pedido.ContentType = "text/xml; charset=utf-8";
            pedido.Headers.Add("SOAPAction", "\"" + schema.NamespaceWS + schema.Metodo + "\"");
            byte[] corpo = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
                + schema.Metodo + " xmlns=\"" + schema.NamespaceWS + "\"><ArquivoXML>" + SecurityElement.Escape(xml) + "</ArquivoXML></" + schema.Metodo + "></soap:Body></soap:Envelope>");
            using (Stream s = pedido.GetRequestStream())
                s.Write(corpo, 0, corpo.Length);

            XmlDocument resposta = new XmlDocument();
            using (WebResponse r = pedido.GetResponse())
                resposta.Load(r.GetResponseStream());
            XmlNode resultado = resposta.GetElementsByTagName(schema.Metodo + "Result", schema.NamespaceWS)[0];
            if (resultado == null)
                throw new Exception("Resposta do web service sem " + schema.Metodo + "Result.");
            return resultado.InnerText;
        }
    }
}
