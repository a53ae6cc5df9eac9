using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using SefazStandIn;

namespace ExemploZeusConector
{
    /// <summary>
    /// Prepares this machine as the host's installation does: the documents' folder (setting
    /// "DiretorioDFe"), a test certificate in the personal store, and the tax authority's stand-in on a
    /// free loopback port that the setting "UrlServicosSefaz" points at.
    /// </summary>
    public class AmbienteZeus : IDisposable
    {
        public readonly string Pasta;
        public readonly X509Certificate2 Certificado;
        public readonly string UrlSefaz;
        readonly ServidorSefaz sefaz;

        public AmbienteZeus(string pasta)
        {
            // The host runs on Brazilian Windows: dates are handed over as text in that culture.
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");

            Pasta = pasta;
            Directory.CreateDirectory(Pasta);
            Environment.SetEnvironmentVariable("DiretorioDFe", Pasta);
            Certificado = CertificadoDeTeste();

            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            sefaz = new ServidorSefaz(porta);
            UrlSefaz = "http://127.0.0.1:" + porta + "/";
            Environment.SetEnvironmentVariable("UrlServicosSefaz", UrlSefaz);
        }

        public void Dispose()
        {
            sefaz.Dispose();
            Environment.SetEnvironmentVariable("UrlServicosSefaz", null);
            Environment.SetEnvironmentVariable("DiretorioDFe", null);
        }

        /// <summary>
        /// The test certificate ("CN=ZEUS TESTE") from the personal store; when there is none valid,
        /// one is made with openssl and imported with its key by Mono's certmgr.
        /// </summary>
        static X509Certificate2 CertificadoDeTeste()
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            var achados = store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, "CN=ZEUS TESTE", false);
            store.Close();
            foreach (X509Certificate2 c in achados)
                if (c.HasPrivateKey && c.NotAfter > DateTime.Now.AddDays(60))
                    return c;

            string pasta = Path.Combine(Path.GetTempPath(), "zeus-cert-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            try
            {
                Executa("openssl", "req -x509 -newkey rsa:2048 -nodes -days 365 -subj \"/CN=ZEUS TESTE\" -keyout chave.pem -out cert.pem", pasta);
                // PKCS#12 with SHA1 and 3DES: the form Mono reads.
                Executa("openssl", "pkcs12 -export -inkey chave.pem -in cert.pem -out cert.pfx -passout pass:zeus -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1", pasta);
                Executa("certmgr", "-add -c -p zeus My cert.pfx", pasta);
                return new X509Certificate2(Path.Combine(pasta, "cert.pem"));
            }
            finally
            {
                Directory.Delete(pasta, true);
            }
        }

        static void Executa(string programa, string argumentos, string pasta)
        {
            var psi = new ProcessStartInfo(programa, argumentos) { WorkingDirectory = pasta, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                string saida = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new Exception(programa + " " + argumentos + "\r\n" + saida);
            }
        }
    }
}
