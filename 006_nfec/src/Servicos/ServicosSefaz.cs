// SOAP clients of the tax authority's NF-e web services, written from the calls in util.cs and
// nfecsharp.cs (in place of the ones generated from the published WSDL): each has the address (Url),
// the proxy, the client certificates, the SOAP version and the one method the component calls.
// Version 2: the message goes as the only child of nfeDadosMsg, with the SOAP header nfeCabecMsg
// (sceCabecMsg for DPEC); the reply is the element inside <method>Result (retConsStatServ, ...).
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace nfec.NfeAutorizacao2
{
    /// <summary>
    /// WebServiceBinding ties the class to the service namespace. The method below is described by
    /// attributes only, and SoapHttpClientProtocol builds the request from them at call time, so
    /// attribute text that disagrees with the service breaks the call.
    /// </summary>
    [WebServiceBinding(Namespace = NfeAutorizacao.Ns)]
    public class NfeAutorizacao : SoapHttpClientProtocol
    {
        /// <summary>
        /// This one constant feeds the binding, the SOAPAction, and the namespaces of the
        /// parameter, the result and the header. It must stay a const because attribute arguments
        /// must be compile-time constants.
        /// </summary>
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeAutorizacao";
        /// <summary>
        /// Read at call time as the SOAP header, so cUF and versaoDados are taken from whatever
        /// this field holds when nfeAutorizacaoLote runs.
        /// </summary>
        public nfeCabecMsg nfeCabecMsgValue;

        /// <summary>
        /// The string names the field above and is resolved by reflection, so renaming the field
        /// alone breaks the proxy. The first argument is the SOAPAction, Ns plus the operation.
        /// With Bare style, the parameter is sent as the body element itself, with no wrapper.
        /// </summary>
        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Ns + "/nfeAutorizacaoLote", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeAutorizacaoLoteResult", Namespace = Ns)]
        public XmlNode nfeAutorizacaoLote([XmlElement(Namespace = Ns)] XmlNode nfeDadosMsg)
        {
            // The name passed to Invoke must equal this method's own name, because the proxy finds
            // the method's SOAP description by it. Element 0 of the result array is the return
            // value.
            return (XmlNode)Invoke("nfeAutorizacaoLote", new object[] { nfeDadosMsg })[0];
        }
    }

    /// <summary>
    /// Each service gets its own header class because XmlRoot fixes the header's namespace to that
    /// service's Ns; one shared class would send headers in the wrong namespace. The fields become
    /// child elements named cUF and versaoDados.
    /// </summary>
    [XmlRoot(Namespace = NfeAutorizacao.Ns)]
    public class nfeCabecMsg : SoapHeader { public string cUF; public string versaoDados; }
}

namespace nfec.NfeRetAutorizacao2
{
    /// <summary>
    /// Same shape as NfeAutorizacao, with its own namespace, action and result name. Its header
    /// type is this namespace's nfeCabecMsg, not the one above.
    /// </summary>
    [WebServiceBinding(Namespace = NfeRetAutorizacao.Ns)]
    public class NfeRetAutorizacao : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeRetAutorizacao";
        public nfeCabecMsg nfeCabecMsgValue;

        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Ns + "/nfeRetAutorizacaoLote", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeRetAutorizacaoLoteResult", Namespace = Ns)]
        public XmlNode nfeRetAutorizacaoLote([XmlElement(Namespace = Ns)] XmlNode nfeDadosMsg)
        {
            return (XmlNode)Invoke("nfeRetAutorizacaoLote", new object[] { nfeDadosMsg })[0];
        }
    }

    [XmlRoot(Namespace = NfeRetAutorizacao.Ns)]
    public class nfeCabecMsg : SoapHeader { public string cUF; public string versaoDados; }
}

namespace nfec.NFeStatusServico2
{
    /// <summary>
    /// The operation names here end in NF2, so the SOAPAction is Ns plus /nfeStatusServicoNF2 and
    /// the reply element is nfeStatusServicoNF2Result. Both must match the service's own names.
    /// </summary>
    [WebServiceBinding(Namespace = NfeStatusServico2.Ns)]
    public class NfeStatusServico2 : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico2";
        public nfeCabecMsg nfeCabecMsgValue;

        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Ns + "/nfeStatusServicoNF2", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeStatusServicoNF2Result", Namespace = Ns)]
        public XmlNode nfeStatusServicoNF2([XmlElement(Namespace = Ns)] XmlNode nfeDadosMsg)
        {
            return (XmlNode)Invoke("nfeStatusServicoNF2", new object[] { nfeDadosMsg })[0];
        }
    }

    /// <summary>
    /// The rule of the header classes above holds here: its XmlRoot namespace must stay
    /// NfeStatusServico2.Ns.
    /// </summary>
    [XmlRoot(Namespace = NfeStatusServico2.Ns)]
    public class nfeCabecMsg : SoapHeader { public string cUF; public string versaoDados; }
}

namespace nfec.NFeConsulta2
{
    /// <summary>
    /// Same pattern. The attributes and the Invoke string carry nfeConsultaNF2 and must change
    /// together.
    /// </summary>
    [WebServiceBinding(Namespace = NfeConsulta2.Ns)]
    public class NfeConsulta2 : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeConsulta2";
        public nfeCabecMsg nfeCabecMsgValue;

        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Ns + "/nfeConsultaNF2", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeConsultaNF2Result", Namespace = Ns)]
        public XmlNode nfeConsultaNF2([XmlElement(Namespace = Ns)] XmlNode nfeDadosMsg)
        {
            return (XmlNode)Invoke("nfeConsultaNF2", new object[] { nfeDadosMsg })[0];
        }
    }

    [XmlRoot(Namespace = NfeConsulta2.Ns)]
    public class nfeCabecMsg : SoapHeader { public string cUF; public string versaoDados; }
}

namespace nfec.NFeInutilizacao2
{
    /// <summary>
    /// Each client keeps its own nfeCabecMsg type, so a header object built for one service cannot
    /// be assigned to another service's field; the types differ even though their fields match.
    /// </summary>
    [WebServiceBinding(Namespace = NfeInutilizacao2.Ns)]
    public class NfeInutilizacao2 : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeInutilizacao2";
        public nfeCabecMsg nfeCabecMsgValue;

        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Ns + "/nfeInutilizacaoNF2", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeInutilizacaoNF2Result", Namespace = Ns)]
        public XmlNode nfeInutilizacaoNF2([XmlElement(Namespace = Ns)] XmlNode nfeDadosMsg)
        {
            return (XmlNode)Invoke("nfeInutilizacaoNF2", new object[] { nfeDadosMsg })[0];
        }
    }

    [XmlRoot(Namespace = NfeInutilizacao2.Ns)]
    public class nfeCabecMsg : SoapHeader { public string cUF; public string versaoDados; }
}

namespace nfec.NFeCancelamento2
{
    [WebServiceBinding(Namespace = NfeCancelamento2.Ns)]
    public class NfeCancelamento2 : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeCancelamento2";
        public nfeCabecMsg nfeCabecMsgValue;

        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Ns + "/nfeCancelamentoNF2", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeCancelamentoNF2Result", Namespace = Ns)]
        public XmlNode nfeCancelamentoNF2([XmlElement(Namespace = Ns)] XmlNode nfeDadosMsg)
        {
            return (XmlNode)Invoke("nfeCancelamentoNF2", new object[] { nfeDadosMsg })[0];
        }
    }

    [XmlRoot(Namespace = NfeCancelamento2.Ns)]
    public class nfeCabecMsg : SoapHeader { public string cUF; public string versaoDados; }
}

namespace nfec.NFeCadastro2
{
    /// <summary>
    /// Here the operation name lacks the nfe prefix: the SOAPAction ends in /consultaCadastro2 and
    /// the reply element is consultaCadastro2Result, though the parameter element is still
    /// nfeDadosMsg.
    /// </summary>
    [WebServiceBinding(Namespace = CadConsultaCadastro2.Ns)]
    public class CadConsultaCadastro2 : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/CadConsultaCadastro2";
        public nfeCabecMsg nfeCabecMsgValue;

        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Ns + "/consultaCadastro2", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("consultaCadastro2Result", Namespace = Ns)]
        public XmlNode consultaCadastro2([XmlElement(Namespace = Ns)] XmlNode nfeDadosMsg)
        {
            return (XmlNode)Invoke("consultaCadastro2", new object[] { nfeDadosMsg })[0];
        }
    }

    [XmlRoot(Namespace = CadConsultaCadastro2.Ns)]
    public class nfeCabecMsg : SoapHeader { public string cUF; public string versaoDados; }
}

namespace nfec.nfeRecepEvento
{
    [WebServiceBinding(Namespace = RecepcaoEvento.Ns)]
    public class RecepcaoEvento : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/RecepcaoEvento";
        public nfeCabecMsg nfeCabecMsgValue;

        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Ns + "/nfeRecepcaoEvento", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeRecepcaoEventoResult", Namespace = Ns)]
        public XmlNode nfeRecepcaoEvento([XmlElement(Namespace = Ns)] XmlNode nfeDadosMsg)
        {
            return (XmlNode)Invoke("nfeRecepcaoEvento", new object[] { nfeDadosMsg })[0];
        }
    }

    [XmlRoot(Namespace = RecepcaoEvento.Ns)]
    public class nfeCabecMsg : SoapHeader { public string cUF; public string versaoDados; }
}

namespace nfec.ManifestacaoEvento
{
    /// <summary>
    /// Identical on the wire to the RecepcaoEvento of nfec.nfeRecepEvento: same namespace, action,
    /// header and elements. Only the Url and certificates the caller sets on an instance can make
    /// its calls differ.
    /// </summary>
    [WebServiceBinding(Namespace = RecepcaoEvento.Ns)]
    public class RecepcaoEvento : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/RecepcaoEvento";
        public nfeCabecMsg nfeCabecMsgValue;

        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Ns + "/nfeRecepcaoEvento", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeRecepcaoEventoResult", Namespace = Ns)]
        public XmlNode nfeRecepcaoEvento([XmlElement(Namespace = Ns)] XmlNode nfeDadosMsg)
        {
            return (XmlNode)Invoke("nfeRecepcaoEvento", new object[] { nfeDadosMsg })[0];
        }
    }

    /// <summary>
    /// Still a type of its own, so its header objects are not interchangeable with those of
    /// nfec.nfeRecepEvento.
    /// </summary>
    [XmlRoot(Namespace = RecepcaoEvento.Ns)]
    public class nfeCabecMsg : SoapHeader { public string cUF; public string versaoDados; }
}

namespace nfec.NfeConsultaDest
{
    /// <summary>
    /// The operation is nfeConsultaNFDest in the namespace NFeConsultaDest. Each string must keep
    /// its own casing, because XML names and SOAPAction values are compared case-sensitively.
    /// </summary>
    [WebServiceBinding(Namespace = NFeConsultaDest.Ns)]
    public class NFeConsultaDest : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeConsultaDest";
        public nfeCabecMsg nfeCabecMsgValue;

        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Ns + "/nfeConsultaNFDest", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeConsultaNFDestResult", Namespace = Ns)]
        public XmlNode nfeConsultaNFDest([XmlElement(Namespace = Ns)] XmlNode nfeDadosMsg)
        {
            return (XmlNode)Invoke("nfeConsultaNFDest", new object[] { nfeDadosMsg })[0];
        }
    }

    [XmlRoot(Namespace = NFeConsultaDest.Ns)]
    public class nfeCabecMsg : SoapHeader { public string cUF; public string versaoDados; }
}

namespace nfec.NfeDownloadNF
{
    /// <summary>
    /// Same pattern with nfeDownloadNF: the method, the action suffix and the Invoke string all
    /// share that one name.
    /// </summary>
    [WebServiceBinding(Namespace = NfeDownloadNF.Ns)]
    public class NfeDownloadNF : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeDownloadNF";
        public nfeCabecMsg nfeCabecMsgValue;

        [SoapHeader("nfeCabecMsgValue")]
        [SoapDocumentMethod(Ns + "/nfeDownloadNF", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("nfeDownloadNFResult", Namespace = Ns)]
        public XmlNode nfeDownloadNF([XmlElement(Namespace = Ns)] XmlNode nfeDadosMsg)
        {
            return (XmlNode)Invoke("nfeDownloadNF", new object[] { nfeDadosMsg })[0];
        }
    }

    [XmlRoot(Namespace = NfeDownloadNF.Ns)]
    public class nfeCabecMsg : SoapHeader { public string cUF; public string versaoDados; }
}

namespace nfec.servicoDPEC
{
    /// <summary>
    /// The header here is sceCabecMsg, sent through sceCabecMsgValue. It has no cUF, so only
    /// versaoDados goes in it.
    /// </summary>
    [WebServiceBinding(Namespace = SCERecepcaoRFB.Ns)]
    public class SCERecepcaoRFB : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/SCERecepcaoRFB";
        public sceCabecMsg sceCabecMsgValue;

        /// <summary>
        /// The body parameter keeps the element name nfeDadosMsg, even though the action and the
        /// result carry the sce prefix.
        /// </summary>
        [SoapHeader("sceCabecMsgValue")]
        [SoapDocumentMethod(Ns + "/sceRecepcaoDPEC", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("sceRecepcaoDPECResult", Namespace = Ns)]
        public XmlNode sceRecepcaoDPEC([XmlElement(Namespace = Ns)] XmlNode nfeDadosMsg)
        {
            return (XmlNode)Invoke("sceRecepcaoDPEC", new object[] { nfeDadosMsg })[0];
        }
    }

    [XmlRoot(Namespace = SCERecepcaoRFB.Ns)]
    public class sceCabecMsg : SoapHeader { public string versaoDados; }
}

namespace nfec.servicoConsultaDPEC
{
    /// <summary>
    /// Same form as SCERecepcaoRFB, with its own namespace and header class; here too only
    /// versaoDados goes in the header.
    /// </summary>
    [WebServiceBinding(Namespace = SCEConsultaRFB.Ns)]
    public class SCEConsultaRFB : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/SCEConsultaRFB";
        public sceCabecMsg sceCabecMsgValue;

        [SoapHeader("sceCabecMsgValue")]
        [SoapDocumentMethod(Ns + "/sceConsultaDPEC", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("sceConsultaDPECResult", Namespace = Ns)]
        public XmlNode sceConsultaDPEC([XmlElement(Namespace = Ns)] XmlNode nfeDadosMsg)
        {
            return (XmlNode)Invoke("sceConsultaDPEC", new object[] { nfeDadosMsg })[0];
        }
    }

    [XmlRoot(Namespace = SCEConsultaRFB.Ns)]
    public class sceCabecMsg : SoapHeader { public string versaoDados; }
}

namespace nfec.sefazNfeStatusServico
{
    // Version 1: header and message both go as text.
    [WebServiceBinding(Namespace = NfeStatusServico.Ns)]
    public class NfeStatusServico : SoapHttpClientProtocol
    {
        /// <summary>
        /// Unlike the version 2 namespaces, this one has no 2 suffix. Since no header field or
        /// SoapHeader attribute exists, nothing is written into the SOAP Header element.
        /// </summary>
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeStatusServico";

        /// <summary>
        /// Wrapped style: the body is one element named after the method in Ns, holding elements
        /// named after the parameters, nfeCabecMsg then nfeDadosMsg. The reply is read from
        /// nfeStatusServicoNFResult inside a wrapper named after the method plus Response. Renaming
        /// a parameter renames its element.
        /// </summary>
        [SoapDocumentMethod(Ns + "/nfeStatusServicoNF", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("nfeStatusServicoNFResult")]
        public string nfeStatusServicoNF(string nfeCabecMsg, string nfeDadosMsg)
        {
            // Both arguments are strings, so XML passed in is escaped as text inside its element
            // rather than sent as markup. The reply likewise arrives as one string that the caller
            // must parse.
            return (string)Invoke("nfeStatusServicoNF", new object[] { nfeCabecMsg, nfeDadosMsg })[0];
        }
    }
}

namespace nfec.sefazNfeConsulta
{
    // Version 1: header and message both go as text.
    [WebServiceBinding(Namespace = NfeConsulta.Ns)]
    public class NfeConsulta : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeConsulta";

        [SoapDocumentMethod(Ns + "/nfeConsultaNF", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("nfeConsultaNFResult")]
        public string nfeConsultaNF(string nfeCabecMsg, string nfeDadosMsg)
        {
            // Invoke's array must follow the parameter order, header text first, because the proxy
            // maps values to elements by position.
            return (string)Invoke("nfeConsultaNF", new object[] { nfeCabecMsg, nfeDadosMsg })[0];
        }
    }
}

namespace nfec.sefazNfeInutilizacaoNF
{
    // Version 1: header and message both go as text.
    [WebServiceBinding(Namespace = NfeInutilizacao.Ns)]
    public class NfeInutilizacao : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeInutilizacao";

        /// <summary>
        /// Same wrapped form as the two clients above; the action and the result name come from
        /// nfeInutilizacaoNF.
        /// </summary>
        [SoapDocumentMethod(Ns + "/nfeInutilizacaoNF", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("nfeInutilizacaoNFResult")]
        public string nfeInutilizacaoNF(string nfeCabecMsg, string nfeDadosMsg)
        {
            return (string)Invoke("nfeInutilizacaoNF", new object[] { nfeCabecMsg, nfeDadosMsg })[0];
        }
    }
}

namespace nfec.sefazNfeCancelamento
{
    // Version 1: header and message both go as text.
    [WebServiceBinding(Namespace = NfeCancelamento.Ns)]
    public class NfeCancelamento : SoapHttpClientProtocol
    {
        public const string Ns = "http://www.portalfiscal.inf.br/nfe/wsdl/NfeCancelamento";

        [SoapDocumentMethod(Ns + "/nfeCancelamentoNF", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("nfeCancelamentoNFResult")]
        public string nfeCancelamentoNF(string nfeCabecMsg, string nfeDadosMsg)
        {
            // Element 0 of Invoke's array is the value read from nfeCancelamentoNFResult, cast
            // here to string.
            return (string)Invoke("nfeCancelamentoNF", new object[] { nfeCabecMsg, nfeDadosMsg })[0];
        }
    }
}
