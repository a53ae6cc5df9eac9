// Stand-in for the outside NF-e library (NFe.Utils.* namespaces), written for this suite from the calls
// of part 025: the service settings, the document's key and signature, its XML files and the NFC-e's
// QR code.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using DFe.Classes.Entidades;
using DFe.Classes.Flags;
using DFe.Utils;
using NFe.Classes;
using NFe.Classes.Informacoes.Identificacao.Tipos;
using NFe.Classes.Servicos.Tipos;

namespace NFe.Utils
{
    public class ConfiguracaoServico
    {
        static ConfiguracaoServico instancia;

        public static ConfiguracaoServico Instancia { get { return instancia ?? (instancia = new ConfiguracaoServico()); } }

        /// <summary>
        /// The address of the tax authority's services, setting "UrlServicosSefaz" (environment, then
        /// the application settings); by default the stand-in's on this machine.
        /// </summary>
        public static string UrlServicos
        {
            get
            {
                var url = Environment.GetEnvironmentVariable("UrlServicosSefaz") ?? ConfigurationManager.AppSettings["UrlServicosSefaz"] ?? "http://127.0.0.1:8089/";
                return url.EndsWith("/") ? url : url + "/";
            }
        }

        public ConfiguracaoCertificado Certificado = new ConfiguracaoCertificado();
        public Estado cUF;
        public TipoAmbiente tpAmb;
        public TipoEmissao tpEmis;
        public ModeloDocumento ModeloDocumento;
        /// <summary>Folder of the layout's schemas (this stand-in validates nothing against them).</summary>
        public string DiretorioSchemas;
        public SecurityProtocolType ProtocoloDeSeguranca;
        /// <summary>Milliseconds a call may take.</summary>
        public int TimeOut;
        /// <summary>Keeps each message sent and each answer in DiretorioSalvarXml.</summary>
        public bool SalvarXmlServicos;
        public string DiretorioSalvarXml;

        public VersaoServico VersaoNFeAutorizacao, VersaoNFeRetAutorizacao, VersaoNFeDistribuicaoDFe, VersaoNfceAministracaoCSC, VersaoNfeConsultaCadastro,
            VersaoNfeConsultaDest, VersaoNfeConsultaProtocolo, VersaoNfeDownloadNF, VersaoNfeInutilizacao, VersaoNfeRecepcao, VersaoNfeRetRecepcao,
            VersaoNfeStatusServico, VersaoRecepcaoEventoCceCancelamento, VersaoRecepcaoEventoEpec, VersaoRecepcaoEventoManifestacaoDestinatario;
    }

    public static class Conversao
    {
        public static string VersaoServicoParaString(VersaoServico versao)
        {
            switch (versao)
            {
                case VersaoServico.Versao100: return "1.00";
                case VersaoServico.Versao200: return "2.00";
                default: return "4.00";
            }
        }

        /// <summary>Check digit of a key (modulo 11, weights 2 to 9 from the right).</summary>
        internal static int DigitoModulo11(string numero)
        {
            int soma = 0, peso = 2;
            for (int i = numero.Length - 1; i >= 0; i--, peso = peso == 9 ? 2 : peso + 1)
                soma += (numero[i] - '0') * peso;
            int resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }

        internal static string Hexadecimal(byte[] bytes)
        {
            return string.Concat(bytes.Select(b => b.ToString("X2")));
        }
    }
}

namespace NFe.Utils.Excecoes
{
    /// <summary>The tax authority's service could not be reached or did not answer.</summary>
    public class ComunicacaoException : Exception
    {
        public ComunicacaoException(string mensagem, Exception causa = null) : base(mensagem, causa) { }
    }

    /// <summary>A message does not follow the layout's schema.</summary>
    public class ValidacaoSchemaException : Exception
    {
        public ValidacaoSchemaException(string mensagem) : base(mensagem) { }
    }
}

namespace NFe.Utils.NFe
{
    public static class ExtNFe
    {
        /// <summary>
        /// Gives the document its access key (state, year and month, issuer, model, series, number,
        /// kind of issue, numeric code, check digit) and signs its infNFe with the certificate of the
        /// settings (the service's own when none are given).
        /// </summary>
        public static Classes.NFe Assina(this Classes.NFe nfe, ConfiguracaoServico cfg = null)
        {
            cfg = cfg ?? ConfiguracaoServico.Instancia;
            var ide = nfe.infNFe.ide;
            var chave = ((int)ide.cUF).ToString("D2") + ide.dhEmi.ToString("yyMM") + nfe.infNFe.emit.CNPJ.PadLeft(14, '0') + ((int)ide.mod).ToString("D2")
                        + ide.serie.ToString("D3") + ide.nNF.ToString("D9") + (int)ide.tpEmis + ide.cNF.PadLeft(8, '0');
            ide.cDV = Conversao.DigitoModulo11(chave);
            nfe.infNFe.Id = "NFe" + chave + ide.cDV;
            nfe.Signature = null;

            var doc = SerializadorXml.Documento(nfe, "NFe");
            nfe.Signature = Assinador.Assinar(doc.DocumentElement["infNFe", SerializadorXml.NsNfe], cfg.Certificado.Obter());
            return nfe;
        }

        public static string ObterXmlString(this Classes.NFe nfe)
        {
            return SerializadorXml.Documento(nfe, "NFe").OuterXml;
        }

        public static void SalvarArquivoXml(this Classes.NFe nfe, string arquivo)
        {
            Arquivo.Salvar(arquivo, nfe.ObterXmlString());
        }

        public static Classes.NFe CarregarDeArquivoXml(this Classes.NFe nfe, string arquivo)
        {
            return SerializadorXml.Ler<Classes.NFe>(Arquivo.Ler(arquivo));
        }
    }

    public static class ExtNfeProc
    {
        public static void SalvarArquivoXml(this nfeProc proc, string arquivo)
        {
            Arquivo.Salvar(arquivo, SerializadorXml.Documento(proc, "nfeProc").OuterXml);
        }

        public static nfeProc CarregarDeArquivoXml(this nfeProc proc, string arquivo)
        {
            return SerializadorXml.Ler<nfeProc>(Arquivo.Ler(arquivo));
        }
    }

    static class Arquivo
    {
        internal static void Salvar(string arquivo, string xml)
        {
            File.WriteAllText(arquivo, "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + xml, new UTF8Encoding(false));
        }

        internal static XmlElement Ler(string arquivo)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.Load(arquivo);
            return doc.DocumentElement;
        }
    }
}

namespace NFe.Utils.InformacoesSuplementares
{
    using Classes.Informacoes.Identificacao.Tipos;

    public enum TipoUrlConsultaPublica { UrlQrCode, UrlConsulta }

    public static class ExtinfNFeSupl
    {
        /// <summary>The NFC-e's QR code or public consultation address of the state and environment, under the services' address.</summary>
        public static string ObterUrl(this infNFeSupl supl, TipoAmbiente tpAmb, Estado cUF, TipoUrlConsultaPublica tipo, VersaoServico versao)
        {
            return ConfiguracaoServico.UrlServicos + "nfce/" + cUF + "/" + (tpAmb == TipoAmbiente.taProducao ? "producao" : "homologacao")
                   + (tipo == TipoUrlConsultaPublica.UrlQrCode ? "/qrcode" : "/consulta");
        }

        /// <summary>
        /// The QR code (version 2) of a signed NFC-e: key, version, environment and CSC id, and for
        /// an NFC-e issued offline also the day of issue, the total and the signature's digest in
        /// hexadecimal; then the SHA-1, in hexadecimal, of those parameters followed by the CSC.
        /// </summary>
        public static string ObterUrlQrCode(this infNFeSupl supl, Classes.NFe nfe, string cIdToken, string csc, VersaoServico versao)
        {
            var ide = nfe.infNFe.ide;
            var token = (cIdToken ?? string.Empty).TrimStart('0');
            var parametros = nfe.infNFe.Id.Substring(3) + "|2|" + (int)ide.tpAmb + "|";
            if (ide.tpEmis == TipoEmissao.teOffLine)
            {
                var digest = nfe.Signature.GetElementsByTagName("DigestValue", "http://www.w3.org/2000/09/xmldsig#")[0].InnerText;
                parametros += ide.dhEmi.ToString("dd") + "|" + nfe.infNFe.total.ICMSTot.vNF.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)
                              + "|" + Conversao.Hexadecimal(Encoding.UTF8.GetBytes(digest)) + "|";
            }
            parametros += token;
            string hash;
            using (var sha1 = SHA1.Create())
                hash = Conversao.Hexadecimal(sha1.ComputeHash(Encoding.UTF8.GetBytes(parametros + csc)));
            return supl.ObterUrl(ide.tpAmb, ide.cUF, TipoUrlConsultaPublica.UrlQrCode, versao) + "?p=" + parametros + "|" + hash;
        }
    }
}
