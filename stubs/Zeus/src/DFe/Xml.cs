// Stand-in for the outside NF-e library, written for this suite: turns the NF-e model classes into the
// layout's XML and back, and signs an element of a document with the certificate (XML-DSig).
// The element names are the public fields' names, in their order (base class first); a field whose
// type is abstract holds one of its subclasses, written under the subclass's name (ICMS00, PISAliq,
// comb...); lists repeat their element; null fields and empty texts are left out; [XmlAttribute]
// fields are attributes and an XmlElement field (the signature) is copied as it is.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Xml.Serialization;

namespace DFe.Utils
{
    internal static class SerializadorXml
    {
        internal const string NsNfe = "http://www.portalfiscal.inf.br/nfe";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static IEnumerable<FieldInfo> Campos(Type tipo)
        {
            var tipos = new List<Type>();
            for (var t = tipo; t != null && t != typeof(object); t = t.BaseType)
                tipos.Insert(0, t);
            return tipos.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(f => !f.IsDefined(typeof(XmlIgnoreAttribute), false)).OrderBy(f => f.MetadataToken));
        }

        static bool Simples(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime);
        }

        static bool Lista(Type t)
        {
            return t.IsGenericType && typeof(IList).IsAssignableFrom(t);
        }

        internal static XmlDocument Documento(object obj, string raiz)
        {
            var doc = new XmlDocument();
            doc.AppendChild(Elemento(doc, raiz, obj));
            return doc;
        }

        internal static XmlElement Elemento(XmlDocument doc, string nome, object obj)
        {
            var e = doc.CreateElement(nome, NsNfe);
            foreach (var f in Campos(obj.GetType()))
            {
                var valor = f.GetValue(obj);
                if (valor == null)
                    continue;
                if (f.IsDefined(typeof(XmlAttributeAttribute), false))
                {
                    e.SetAttribute(f.Name, Texto(f.Name, valor));
                    continue;
                }
                if (valor is XmlElement)
                {
                    e.AppendChild(doc.ImportNode((XmlElement)valor, true));
                    continue;
                }
                var declarado = Lista(f.FieldType) ? f.FieldType.GetGenericArguments()[0] : f.FieldType;
                foreach (var item in Lista(f.FieldType) ? ((IList)valor).Cast<object>() : new[] { valor })
                {
                    if (item == null)
                        continue;
                    if (!Simples(item.GetType()))
                        e.AppendChild(Elemento(doc, declarado.IsAbstract ? item.GetType().Name : f.Name, item));
                    else
                    {
                        var texto = Texto(f.Name, item);
                        // An empty string writes no element here, where XmlSerializer writes an
                        // empty one.
                        if (texto.Length > 0)
                            e.AppendChild(doc.CreateElement(f.Name, NsNfe)).InnerText = texto;
                    }
                }
            }
            return e;
        }

        /// <summary>Values as the layout writes them: dates "dh..." with time and offset, other dates alone, decimals with a point.</summary>
        static string Texto(string nome, object valor)
        {
            // A field named dh... is written with time and offset (yyyy-MM-ddTHH:mm:sszzz) and any
            // other with the date alone, where XmlSerializer writes date and time whatever the
            // field's name.
            if (valor is DateTime)
                return ((DateTime)valor).ToString(nome.StartsWith("dh") ? "yyyy-MM-ddTHH:mm:sszzz" : "yyyy-MM-dd", Inv);
            // 10m gives 10.00 and 1.23456m gives 1.23456 (two to twelve places), where
            // XmlSerializer keeps the value's own scale and writes 10m as 10.
            if (valor is decimal)
                return ((decimal)valor).ToString("0.00##########", Inv);
            if (valor is Enum)
            {
                var membro = valor.GetType().GetField(valor.ToString());
                var xmlEnum = membro == null ? null : (XmlEnumAttribute)membro.GetCustomAttributes(typeof(XmlEnumAttribute), false).FirstOrDefault();
                // An enum member without XmlEnum is written as its number (Estado.SP as 35), where
                // XmlSerializer writes the member's name (SP).
                return xmlEnum != null ? xmlEnum.Name : Convert.ToInt64(valor).ToString(Inv);
            }
            return Convert.ToString(valor, Inv);
        }

        internal static T Ler<T>(XmlElement e)
        {
            return (T)Ler(typeof(T), e);
        }

        static object Ler(Type tipo, XmlElement e)
        {
            var obj = Activator.CreateInstance(tipo, true);
            var campos = Campos(tipo).ToList();
            foreach (var f in campos)
            {
                if (f.IsDefined(typeof(XmlAttributeAttribute), false) && e.HasAttribute(f.Name))
                    f.SetValue(obj, Valor(f.FieldType, f.Name, e.GetAttribute(f.Name)));
                else if (f.IsDefined(typeof(XmlTextAttribute), false))
                    f.SetValue(obj, Valor(f.FieldType, f.Name, e.InnerText));
            }
            foreach (var filho in e.ChildNodes.OfType<XmlElement>())
            {
                var f = campos.FirstOrDefault(c => c.Name == filho.LocalName && !c.IsDefined(typeof(XmlAttributeAttribute), false))
                        ?? campos.FirstOrDefault(c => Subtipo(Item(c.FieldType), filho.LocalName) != null);
                if (f == null)
                    continue;
                if (f.FieldType == typeof(XmlElement))
                {
                    f.SetValue(obj, filho);
                    continue;
                }
                var tipoItem = Item(f.FieldType);
                if (tipoItem.IsAbstract)
                    tipoItem = Subtipo(tipoItem, filho.LocalName);
                var valor = Simples(tipoItem) ? Valor(tipoItem, f.Name, filho.InnerText) : Ler(tipoItem, filho);
                if (!Lista(f.FieldType))
                {
                    f.SetValue(obj, valor);
                    continue;
                }
                var lista = (IList)f.GetValue(obj);
                if (lista == null)
                    f.SetValue(obj, lista = (IList)Activator.CreateInstance(f.FieldType));
                lista.Add(valor);
            }
            return obj;
        }

        static Type Item(Type t)
        {
            return Lista(t) ? t.GetGenericArguments()[0] : t;
        }

        static Type Subtipo(Type baseAbstrata, string nome)
        {
            return !baseAbstrata.IsAbstract ? null
                : baseAbstrata.Assembly.GetTypes().FirstOrDefault(t => t.Name == nome && !t.IsAbstract && baseAbstrata.IsAssignableFrom(t));
        }

        static object Valor(Type tipo, string nome, string texto)
        {
            tipo = Nullable.GetUnderlyingType(tipo) ?? tipo;
            if (tipo == typeof(string))
                return texto;
            if (tipo == typeof(DateTime))
                return DateTimeOffset.Parse(texto, Inv).DateTime;
            if (tipo == typeof(decimal))
                return decimal.Parse(texto, NumberStyles.Number, Inv);
            if (tipo.IsEnum)
            {
                var membro = tipo.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .FirstOrDefault(m => m.GetCustomAttributes(typeof(XmlEnumAttribute), false).Cast<XmlEnumAttribute>().Any(a => a.Name == texto));
                return membro != null ? membro.GetValue(null) : Enum.ToObject(tipo, long.Parse(texto, Inv));
            }
            return Convert.ChangeType(texto, tipo, Inv);
        }
    }

    internal static class Assinador
    {
        /// <summary>
        /// Signs the element by its Id as the layout asks (enveloped, C14N, RSA-SHA1, the certificate in
        /// KeyInfo) and appends the signature to the element's parent; returns the signature.
        /// </summary>
        internal static XmlElement Assinar(XmlElement elemento, X509Certificate2 certificado)
        {
            var assinatura = new SignedXml(elemento.OwnerDocument) { SigningKey = certificado.PrivateKey };
            assinatura.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
            var referencia = new Reference("#" + elemento.GetAttribute("Id")) { DigestMethod = SignedXml.XmlDsigSHA1Url };
            referencia.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            referencia.AddTransform(new XmlDsigC14NTransform());
            assinatura.AddReference(referencia);
            assinatura.KeyInfo = new KeyInfo();
            assinatura.KeyInfo.AddClause(new KeyInfoX509Data(certificado));
            assinatura.ComputeSignature();
            return (XmlElement)elemento.ParentNode.AppendChild(elemento.OwnerDocument.ImportNode(assinatura.GetXml(), true));
        }
    }
}
