using System.Security.Cryptography.X509Certificates;
using System.IO;
using NFe.Settings;
using SabreFramework.Utilitarios.Parametrizacao;

namespace GalraRex.NFSe.Service {
    /// <summary>
    /// Static state shared by the whole process, so a set here is seen by every later reader.
    /// </summary>
    public static class ContextoNFse {
        /// <summary>
        /// The value is a full file path, not a folder: in the workstation's configuration folder.
        /// </summary>
        public static string DIRETORIO_DESTINO_ARQUIVO_XML
        {
            get { return Path.Combine(GerenteParametrizacao.DiretorioConfiguracao, "ped-gerarnfsenevio-12345678910.xml"); }
        }

        public static string ResultadoValidacaoXml { get; set; }
        public static Empresa Empresa { get; set; }
        public static X509Certificate2 Certificado { get; set; }
        public static string ArquivoXml { get; set; }
    }
}
