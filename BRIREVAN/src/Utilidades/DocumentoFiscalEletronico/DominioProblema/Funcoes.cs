using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows;
using DFe.Classes.Flags;

namespace BRIREVAN.Utilidades.DocumentoFiscalEletronico.DominioProblema
{
    /// <summary>
    /// The folders of the fiscal documents' files, under the setting "DiretorioDFe" (environment, then
    /// the application settings; by default "DFe" beside the program). Each ends with a separator.
    /// </summary>
    public static class Constantes
    {
        public static string pathPrincipal
        {
            get
            {
                var pasta = Environment.GetEnvironmentVariable("DiretorioDFe") ?? ConfigurationManager.AppSettings["DiretorioDFe"]
                            ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DFe");
                return pasta.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            }
        }

        public static string pathSchemas { get { return Pasta("Schemas"); } }
        public static string pathPrincipalGerados { get { return Pasta("Gerados"); } }
        public static string pathPrincipalProcNFe { get { return Pasta("ProcNFe"); } }
        public static string pathPrincipalDanfe { get { return Pasta("Danfe"); } }
        public static string pathPrincipalCCe { get { return Pasta("CCe"); } }
        public static string pathPrincipalEvento { get { return Pasta("Eventos"); } }
        public static string pathPrincalManifesto { get { return Pasta("Manifesto"); } }
        public static string pathPrincipalDistribuicaoDFe { get { return Pasta("DistribuicaoDFe"); } }

        static string Pasta(string nome)
        {
            return pathPrincipal + nome + Path.DirectorySeparatorChar;
        }
    }

    public static class Funcoes
    {
        public static void Mensagem(string texto, string titulo, MessageBoxButton botoes, MessageBoxImage imagem)
        {
            MessageBox.Show(texto, titulo, botoes, imagem);
        }

        /// <summary>The text cut to the size (null stays null).</summary>
        public static string CortaTexto(string texto, int tamanho)
        {
            return texto == null || texto.Length <= tamanho ? texto : texto.Substring(0, tamanho);
        }

        /// <summary>
        /// The document's numeric code, eight digits drawn from its number and never the number itself:
        /// the same number always gives the same code, so a document sent again keeps its access key.
        /// </summary>
        public static string GerarCodigoNumerico(int numero)
        {
            long codigo = (numero * 48271L + 12345679L) % 100000000L;
            return (codigo == numero ? (codigo + 1) % 100000000L : codigo).ToString("D8");
        }

        /// <summary>
        /// The barcode when it is a GTIN (8, 12, 13 or 14 digits with a right check digit) other than
        /// the product's own code; otherwise "SEM GTIN".
        /// </summary>
        public static string ValidacEANGTIN(string cEAN, string cProd)
        {
            if (string.IsNullOrEmpty(cEAN) || cEAN == cProd || !new[] { 8, 12, 13, 14 }.Contains(cEAN.Length) || !cEAN.All(char.IsDigit))
                return "SEM GTIN";
            int soma = 0;
            for (int i = cEAN.Length - 2, peso = 3; i >= 0; i--, peso = 4 - peso)
                soma += (cEAN[i] - '0') * peso;
            return (10 - soma % 10) % 10 == cEAN[cEAN.Length - 1] - '0' ? cEAN : "SEM GTIN";
        }

        public static string ObtenhaNomeArquivoXmlGerados(string numero, ModeloDocumento modelo)
        {
            return Arquivo(Constantes.pathPrincipalGerados, modelo + "-" + numero + ".xml");
        }

        public static string ObtenhaNomeArquivoXmlProcNFe(string chave)
        {
            return Arquivo(Constantes.pathPrincipalProcNFe, chave + "-procNFe.xml");
        }

        public static string ObtenhaNomeArquivoDanfePdf(string chave)
        {
            return Arquivo(Constantes.pathPrincipalDanfe, chave + ".pdf");
        }

        /// <summary>The month's subfolder (yyyyMM and a separator).</summary>
        public static string ObtenhaPeriodoPasta()
        {
            return DateTime.Now.ToString("yyyyMM") + Path.DirectorySeparatorChar;
        }

        static string Arquivo(string pasta, string nome)
        {
            Directory.CreateDirectory(pasta);
            return pasta + nome;
        }
    }
}
