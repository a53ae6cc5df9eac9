using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace nfec
{
    /// <summary>
    /// Signs an NF-e document (XML-DSig, enveloped, RSA-SHA1 as the layout asks): the signature
    /// refers to the Id of the tagged element and is appended to that element's parent.
    /// </summary>
    class AssinaturaDigital
    {
        /// <summary>The signed document on one line, with the declaration the input had.</summary>
        public string XMLStringAssinado;

        /// <summary>Callers look for "sucesso" in it.</summary>
        public string mensagemResultado;

        /// <summary>
        /// Returns 0 when signed; 1 when the text is not XML; 2 when the tag is missing or appears
        /// more than once; 3 when the certificate cannot sign (no private key).
        /// </summary>
        public int Assinar(string XMLString, string RefUri, X509Certificate2 X509Cert)
        {
            // Whitespace is dropped so that the signed text is a single line: callers cut the
            // declaration off each line of the signed file.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(XMLString);
            }
            catch (XmlException e)
            {
                mensagemResultado = "XML mal formado.\r\n" + e.Message;
                return 1;
            }

            XmlNodeList tags = doc.GetElementsByTagName(RefUri);
            if (tags.Count != 1)
            {
                mensagemResultado = "A tag de assinatura '" + RefUri + "' não existe ou não é única.";
                return 2;
            }

            XmlElement elemento = (XmlElement)tags[0];
            try
            {
                SignedXml signedXml = new SignedXml(doc);
                signedXml.SigningKey = X509Cert.PrivateKey;
                signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;

                Reference reference = new Reference("#" + elemento.GetAttribute("Id"));
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                reference.AddTransform(new XmlDsigC14NTransform());
                reference.DigestMethod = SignedXml.XmlDsigSHA1Url;
                signedXml.AddReference(reference);

                KeyInfo keyInfo = new KeyInfo();
                keyInfo.AddClause(new KeyInfoX509Data(X509Cert));
                signedXml.KeyInfo = keyInfo;

                signedXml.ComputeSignature();
                elemento.ParentNode.AppendChild(doc.ImportNode(signedXml.GetXml(), true));
            }
            catch (Exception e)
            {
                mensagemResultado = "Não foi possível assinar com o certificado " + X509Cert.Subject + ".\r\n" + e.Message;
                return 3;
            }

            XMLStringAssinado = doc.OuterXml;
            mensagemResultado = "Assinatura realizada com sucesso.";
            return 0;
        }
    }
}
