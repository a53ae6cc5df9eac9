using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Microsoft.Win32;
using SefazStandIn;

namespace ExemploNfec
{
    /// <summary>
    /// Prepares this machine as the installer and the user do on the host's Windows: the folders
    /// under PathPrincipal, the DANFE files the registry check looks for, a test certificate in the
    /// personal store, the HKCU\nfe settings, and the SEFAZ stand-in on a free loopback port that
    /// the service addresses point at.
    /// </summary>
    public class AmbienteNfe : IDisposable
    {
        public readonly string PathPrincipal;
        public readonly X509Certificate2 Certificado;
        readonly ServidorSefaz sefaz;

        public AmbienteNfe(string pathPrincipal)
        {
            // The host runs on Brazilian Windows: the component reads and writes values in that culture.
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");

            PathPrincipal = pathPrincipal;
            foreach (string pasta in new[] { "arquivos/assinado/cancelamento", "arquivos/assinado/inutilizacao", "arquivos/gerados", "arquivos/procNFe", "arquivos/CCe", "lotes/transmitidos", "retornos", "schemas" })
                Directory.CreateDirectory(Path.Combine(PathPrincipal, "nfe", pasta));
            File.WriteAllText(Path.Combine(PathPrincipal, "logo.bmp"), string.Empty);
            File.WriteAllText(Path.Combine(PathPrincipal, "danfe.xtr"), "<datapacket>\r\n  <campo nome=\"xTexto\"/>\r\n</datapacket>\r\n");

            Certificado = CertificadoDeTeste();

            TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            sefaz = new ServidorSefaz(porta);

            GravaRegistro("http://127.0.0.1:" + porta + "/");
        }

        /// <summary>A file under PathPrincipal\nfe, named as the component names it.</summary>
        public string Arquivo(string caminho)
        {
            return PathPrincipal + @"\nfe\" + caminho;
        }

        public void Dispose()
        {
            sefaz.Dispose();
            Registry.CurrentUser.DeleteSubKeyTree("nfe", false);
        }

        /// <summary>
        /// The test certificate ("CN=NFEC TESTE") from the personal store; when there is none valid,
        /// one is made with openssl and imported with its key by Mono's certmgr.
        /// </summary>
        static X509Certificate2 CertificadoDeTeste()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection achados = store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, "CN=NFEC TESTE", false);
            store.Close();
            foreach (X509Certificate2 c in achados)
                if (c.HasPrivateKey && c.NotAfter > DateTime.Now.AddDays(60))
                    return c;

            string pasta = Path.Combine(Path.GetTempPath(), "nfec-cert-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            try
            {
                Executa("openssl", "req -x509 -newkey rsa:2048 -nodes -days 365 -subj \"/CN=NFEC TESTE\" -keyout chave.pem -out cert.pem", pasta);
                // PKCS#12 with SHA1 and 3DES: the form Mono reads.
                Executa("openssl", "pkcs12 -export -inkey chave.pem -in cert.pem -out cert.pfx -passout pass:nfec -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1", pasta);
                Executa("certmgr", "-add -c -p nfec My cert.pfx", pasta);
                return new X509Certificate2(Path.Combine(pasta, "cert.pem"));
            }
            finally
            {
                Directory.Delete(pasta, true);
            }
        }

        static void Executa(string programa, string argumentos, string pasta)
        {
            ProcessStartInfo psi = new ProcessStartInfo(programa, argumentos) { WorkingDirectory = pasta, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                string saida = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(programa + " " + argumentos + "\r\n" + saida);
            }
        }

        void GravaRegistro(string sefaz)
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

            // No proxy and no e-mail server.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"nfe\proxy"))
                foreach (string nome in new[] { "Host", "Porta", "Usuario", "Senha" })
                    key.SetValue(nome, string.Empty);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"nfe\Email"))
                foreach (string nome in new[] { "ServidorSMTP", "Porta", "SSL" })
                    key.SetValue(nome, string.Empty);
        }
    }
}
