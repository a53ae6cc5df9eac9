/*
 * Shapes a SOAP 1.1 envelope for XmlSerializer: an empty Header and a Body whose BoletoOnlineBB
 * request is written as a requisicao element in its own schema namespace. TokenRest carries a
 * token response's fields plus a Retorno for the outcome.
 */
using MivoZa.DominioProblema.RegistroOnline;
using System.Xml.Serialization;

namespace MivoZa.Controle.RegistroOnline
{
        [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public class Envelope
        {
            [XmlElement(ElementName = "Header")]
            public Header Header { get; set; }

            [XmlElement(ElementName = "Body")]
            public Body Body { get; set; }
        }

        [XmlRoot(ElementName = "Header")]
        public class Header
        {
        }

    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class Body
    {
        [XmlElement(ElementName = "requisicao", Namespace = "http://www.tibco.com/schemas/bws_registro_cbr/Recursos/XSD/Schema.xsd")]	
        public BoletoOnlineBB BoletoOnlineBB { get; set; }
       
    }

    public class TokenRest
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
     

        public SabreFramework.DominioProblema.Retorno retorno { get; set; }

        /// <summary>
        /// Creates the Retorno up front so a new instance never has a null retorno.
        /// </summary>
        public TokenRest()
        {
            retorno = new SabreFramework.DominioProblema.Retorno();
        }
    }


}
