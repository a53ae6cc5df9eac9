// Stand-in for the UniNFe library (not the real library): the configuration of an issuing
// company (folders, environment, certificate) and the list of the companies configured.
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using NFe.Components;

namespace NFe.Settings
{
    public class Empresa
    {
        public static List<Empresa> Configuracoes { get; } = new List<Empresa>();

        public string CNPJ { get; set; }
        public string Nome { get; set; }
        public TipoAplicativo Servico { get; set; }
        public int UFCod { get; set; }
        public int tpAmb { get; set; }
        public int tpEmis { get; set; }
        public string NomeArquivoConfig { get; set; }
        public bool CriaPastasAutomaticamente { get; set; }
        public int DiasLimpeza { get; set; }
        public DiretorioSalvarComo DiretorioSalvarComo { get; set; }
        public bool GravarEventosCancelamentoNaPastaEnviadosNFe { get; set; }
        public bool GravarEventosDeTerceiros { get; set; }

        public string PastaBackup { get; set; }
        public string PastaConfigUniDanfe { get; set; }
        public string PastaDanfeMon { get; set; }
        public string PastaDownloadNFeDest { get; set; }
        public string PastaEmpresa { get; set; }
        public string PastaEnvio { get; set; }
        public string PastaEnvioEmLote { get; set; }
        public string PastaEnviado { get; set; }
        public string PastaErro { get; set; }
        public string PastaExeUniDanfe { get; set; }
        public string PastaRetorno { get; set; }
        public string PastaValidar { get; set; }

        public X509Certificate2 X509Certificado { get; set; }
        public string Certificado { get; set; }
        public string CertificadoArquivo { get; set; }
        public string CertificadoSenha { get; set; }

        public bool FTPAtivo { get; set; }
        public string FTPNomeDoServidor { get; set; }
        public string FTPNomeDoUsuario { get; set; }
        public string FTPPastaAutorizados { get; set; }
        public string FTPPastaRetornos { get; set; }
        public string FTPSenha { get; set; }
        public int FTPPorta { get; set; }
    }
}
