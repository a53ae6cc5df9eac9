/*
 * Serializes any object with XmlSerializer into an indented string with no XML declaration. When
 * removeNamespaces is true the soapenv and sch prefixes are passed in, so elements in those two
 * namespaces are written with these prefixes; otherwise the serializer chooses its own prefixes
 * and namespace declarations.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace MivoZa.Controle.Utilitarios
{
    public static class UtilitarioXML
    {
        /// <summary>
        /// Utilizar quando for gerar um Soap request para requisição WebService
        /// </summary>
        public static string EscreveSoapBoletoOnlineBB<T>(this T item, bool removeNamespaces = true)
        {
            var lockObj = new object();
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");

            ns.Add("sch", "http://www.tibco.com/schemas/bws_registro_cbr/Recursos/XSD/Schema.xsd");

            // Built from the static type T, so the object is serialized as declared at the call
            // site rather than by its runtime type.
            var serializer = new XmlSerializer(typeof(T));
            XmlWriterSettings wSettings = new XmlWriterSettings();
            wSettings.Indent = true;
            // Não gera a declaração do XML:
            wSettings.OmitXmlDeclaration = true;
            lock (lockObj)
            {
                var sb = new StringBuilder();
                using (var sw = new StringWriter(sb))
                using (var xmlWriter = XmlWriter.Create(sw, wSettings))
                {
                    if (removeNamespaces)
                    {
                        serializer.Serialize(xmlWriter, item, ns);
                        return sb.ToString();
                    }
                    else
                    {
                        serializer.Serialize(xmlWriter, item);
                        return sb.ToString();
                    }
                }
            }
        }

        
    }
}
