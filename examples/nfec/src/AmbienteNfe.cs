using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Exemplos.Comum;
using Microsoft.Win32;
using SefazStandIn;

namespace ExemploNfec
{
    /// <summary>
    /// Prepares this machine as the installer and the user do on the host's Windows: the folders
    /// under PathPrincipal, the DANFE files the registry check looks for, a test certificate in the
    /// personal store, the HKCU\nfe settings, the SEFAZ stand-in on a free loopback port that the
    /// service addresses point at, and Debian's SMTP server on another that the e-mail settings point
    /// at. VigiaDeDialogos plays the user in front of the component's message boxes (Dialogos).
    /// </summary>
    public class AmbienteNfe : IDisposable
    {
        public readonly string PathPrincipal;
        public readonly X509Certificate2 Certificado;
        /// <summary>The Maildir where the SMTP server keeps what it receives (files under new/).</summary>
        public readonly string PastaCorreio;
        public List<string> Dialogos => vigia.Dialogos;
        readonly ServidorSefaz sefaz;
        readonly Process smtp;
        readonly VigiaDeDialogos vigia;

        public AmbienteNfe(string pathPrincipal)
        {
            // The host runs on Brazilian Windows: the component reads and writes values in that culture.
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");

            PathPrincipal = pathPrincipal;
            foreach (string pasta in new[] { "arquivos/assinado/cancelamento", "arquivos/assinado/inutilizacao", "arquivos/assinado/ConfRecebto", "arquivos/gerados", "arquivos/procNFe", "arquivos/CCe", "arquivos/DownloadNFe", "lotes/transmitidos", "retornos", "schemas" })
                Directory.CreateDirectory(Path.Combine(PathPrincipal, "nfe", pasta));
            File.WriteAllText(Path.Combine(PathPrincipal, "logo.bmp"), string.Empty);
            File.WriteAllText(Path.Combine(PathPrincipal, "danfe.xtr"), "<datapacket>\r\n  <campo nome=\"xTexto\"/>\r\n</datapacket>\r\n");

            Certificado = MaquinaDeTeste.CertificadoDeTeste("NFEC");
            string url;
            sefaz = MaquinaDeTeste.IniciaSefaz(out url);
            int portaSmtp;
            PastaCorreio = Path.Combine(PathPrincipal, "correio");
            smtp = MaquinaDeTeste.IniciaSmtp(PastaCorreio, out portaSmtp);

            GravaRegistro(url, portaSmtp);
            vigia = new VigiaDeDialogos();
        }

        /// <summary>A file under PathPrincipal\nfe, named as the component names it.</summary>
        public string Arquivo(string caminho)
        {
            return PathPrincipal + @"\nfe\" + caminho;
        }

        public void Dispose()
        {
            vigia.Dispose();
            smtp.Kill();
            smtp.WaitForExit();
            sefaz.Dispose();
            Registry.CurrentUser.DeleteSubKeyTree("nfe", false);
        }

        void GravaRegistro(string sefaz, int portaSmtp)
        {
            // Windows matches value names in any case; Mono's registry does not, and the component
            // reads some in two spellings (Ambiente/ambiente, VerProc/verProc, Serie/serie).
            string[,] valores =
            {
                { "PathPrincipal", PathPrincipal }, { "NoSerieCertificado", Certificado.SerialNumber }, { "AvisoExpiraCertificado", "30" },
                { "Ambiente", "2" }, { "ambiente", "2" }, { "VerProc", "3.10" }, { "verProc", "3.10" }, { "Serie", "1" }, { "serie", "1" }, { "modelo", "55" },
                { "UnidadeFederada", "SP" }, { "UnidadeFederadaCodigo", "35" }, { "CNPJ", "11222333000181" }, { "IE", "111111111111" },
                { "AtivaTrace", "0" }, { "Val-ASS", "1" }, { "TipoDanfe", "1" }, { "TotalizarCfop", "0" }, { "DanfeCanhoto", "1" }, { "DanfeTpDesc", "0" },
                { "DanfeLogo", Path.Combine(PathPrincipal, "logo.bmp") }, { "DataPacket", Path.Combine(PathPrincipal, "danfe.xtr") }, { "DataPacketFormSeg", Path.Combine(PathPrincipal, "danfe.xtr") },
                { "NfeStatusServico", sefaz + "NfeStatusServico2" }, { "NfeAutorizacao", sefaz + "NfeAutorizacao" }, { "NfeRetAutorizacao", sefaz + "NfeRetAutorizacao" },
                { "NfeConsultaProtocolo", sefaz + "NfeConsulta2" }, { "NfeInutilizacao", sefaz + "NfeInutilizacao2" }, { "NfeCancelamento", sefaz + "NfeCancelamento2" },
                { "NFeRecepcaoEvento", sefaz + "RecepcaoEvento" }, { "NFeManifestacao", sefaz + "RecepcaoEvento" }, { "NfeConsultaDest", sefaz + "NFeConsultaDest" },
                { "NfeDownloadNF", sefaz + "NfeDownloadNF" }, { "NfeRecepcaoDPEC", sefaz + "SCERecepcaoRFB" }, { "NfeConsultaDPEC", sefaz + "SCEConsultaRFB" },
                { "CadConsultaCadastroSP", sefaz + "CadConsultaCadastro2" }, { "ScanProducao", sefaz + "SCAN" }, { "ScanHomologacao", sefaz + "SCAN" },
            };
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("nfe"))
                for (int i = 0; i < valores.GetLength(0); i++)
                    key.SetValue(valores[i, 0], valores[i, 1]);

            // No proxy; the e-mail account on the SMTP server on loopback.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"nfe\proxy"))
                foreach (string nome in new[] { "Host", "Porta", "Usuario", "Senha" })
                    key.SetValue(nome, string.Empty);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"nfe\eMail"))
            {
                key.SetValue("ServidorSMTP", "127.0.0.1"); key.SetValue("Porta", portaSmtp.ToString()); key.SetValue("SSL", "0");
                key.SetValue("eMail", "nfe@empresateste.com.br"); key.SetValue("Senha", "senha"); key.SetValue("NomeExibicao", "Empresa Teste");
            }
        }
    }
}
