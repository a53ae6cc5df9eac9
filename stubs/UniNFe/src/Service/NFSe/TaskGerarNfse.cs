// Stand-in for the UniNFe library (not the real library): sends a GerarNfse request file. The
// company is the one configured with the provider's CNPJ, the municipality the one registered in
// its state; the file is signed with the company's certificate, sent to the municipality's web
// service (production or homologation by tpAmb), and the answer is written to PastaRetorno as
// <file>-ret.xml. The signed request is kept in PastaEnviado\<day> when accepted, else in PastaErro.
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using NFe.Components;
using NFe.Settings;

namespace NFe.Service.NFSe
{
    public class TaskGerarNfse : TaskAbst
    {
        /// <summary>IBGE state codes and their abbreviations, four characters each.</summary>
        private const string UFs = "11RO12AC13AM14RR15PA16AP17TO21MA22PI23CE24RN25PB26PE27AL28SE29BA31MG32ES33RJ35SP41PR42SC43RS50MS51MT52GO53DF";

        public override void Execute()
        {
            XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
            doc.Load(NomeArquivoXML);

            XmlNode cnpj = doc.SelectSingleNode("//*[local-name()='InfDeclaracaoPrestacaoServico']/*[local-name()='Prestador']/*[local-name()='CpfCnpj']/*");
            Empresa emp = Empresa.Configuracoes.Find(e => cnpj != null && e.CNPJ == cnpj.InnerText);
            if (emp == null)
                throw new Exception("Nenhuma empresa configurada para o prestador do arquivo " + NomeArquivoXML + ".");
            if (emp.X509Certificado == null)
                throw new Exception("A empresa " + emp.CNPJ + " não tem certificado digital.");

            string uf = null;
            for (int i = 0; i < UFs.Length; i += 4)
                if (UFs.Substring(i, 2) == emp.UFCod.ToString()) uf = UFs.Substring(i + 2, 2);
            Municipio municipio = Propriedade.Municipios.Find(m => m.UF == uf);
            if (municipio == null)
                throw new Exception("Nenhum município cadastrado na UF " + emp.UFCod + ".");

            InfSchema schema = SchemaXMLNFSe.Obtenha(municipio.Padrao, doc.DocumentElement.LocalName);
            Assine(doc, schema.TagAssinatura, emp.X509Certificado);

            vStrXmlRetorno = WebServiceProxy.Obtenha(municipio.CodigoMunicipio).Invoque(emp.tpAmb, schema, doc.DocumentElement.OuterXml);

            string nome = Path.GetFileNameWithoutExtension(NomeArquivoXML);
            File.WriteAllText(Path.Combine(emp.PastaRetorno, nome + "-ret.xml"), vStrXmlRetorno);
            string pasta = vStrXmlRetorno.Contains("MensagemRetorno") ? emp.PastaErro : Path.Combine(emp.PastaEnviado, emp.DiretorioSalvarComo.ToString(DateTime.Now));
            Directory.CreateDirectory(pasta);
            doc.Save(Path.Combine(pasta, Path.GetFileName(NomeArquivoXML)));
        }

        /// <summary>
        /// Enveloped XML-DSig (RSA-SHA1, C14N) of the whole document, placed in the parent of the
        /// element named tag, with the certificate in KeyInfo.
        /// </summary>
        private static void Assine(XmlDocument doc, string tag, X509Certificate2 certificado)
        {
            XmlNode alvo = doc.GetElementsByTagName(tag)[0];
            if (alvo == null)
                throw new Exception("Elemento " + tag + " não encontrado para assinar.");

            SignedXml assinatura = new SignedXml(doc) { SigningKey = certificado.PrivateKey };
            assinatura.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
            Reference referencia = new Reference("") { DigestMethod = SignedXml.XmlDsigSHA1Url };
            referencia.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            referencia.AddTransform(new XmlDsigC14NTransform());
            assinatura.AddReference(referencia);
            assinatura.KeyInfo = new KeyInfo();
            assinatura.KeyInfo.AddClause(new KeyInfoX509Data(certificado));
            assinatura.ComputeSignature();
            alvo.ParentNode.AppendChild(doc.ImportNode(assinatura.GetXml(), true));
        }
    }
}
