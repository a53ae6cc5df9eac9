using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using SefazStandIn;

namespace Exemplos.Comum
{
    /// <summary>
    /// What the examples that sign fiscal documents (nfec, ZeusConector) prepare alike, compiled into
    /// each: a test certificate in the personal store, the tax authority's stand-in and an SMTP server
    /// on loopback.
    /// </summary>
    internal static class MaquinaDeTeste
    {
        /// <summary>
        /// The test certificate ("CN=&lt;nome&gt; TESTE") from the personal store; when there is none valid,
        /// one is made with openssl and imported with its key by Mono's certmgr.
        /// </summary>
        public static X509Certificate2 CertificadoDeTeste(string nome)
        {
            string assunto = "CN=" + nome + " TESTE", senha = nome.ToLowerInvariant();
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            var achados = store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, assunto, false);
            store.Close();
            foreach (X509Certificate2 c in achados)
                if (c.HasPrivateKey && c.NotAfter > DateTime.Now.AddDays(60))
                    return c;

            string pasta = Path.Combine(Path.GetTempPath(), senha + "-cert-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            try
            {
                Executa("openssl", "req -x509 -newkey rsa:2048 -nodes -days 365 -subj \"/" + assunto + "\" -keyout chave.pem -out cert.pem", pasta);
                // PKCS#12 with SHA1 and 3DES: the form Mono reads.
                Executa("openssl", "pkcs12 -export -inkey chave.pem -in cert.pem -out cert.pfx -passout pass:" + senha + " -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1", pasta);
                Executa("certmgr", "-add -c -p " + senha + " My cert.pfx", pasta);
                return new X509Certificate2(Path.Combine(pasta, "cert.pem"));
            }
            finally
            {
                Directory.Delete(pasta, true);
            }
        }

        /// <summary>The tax authority's stand-in on a free loopback port; url is its address.</summary>
        public static ServidorSefaz IniciaSefaz(out string url)
        {
            int porta = PortaLivre();
            url = "http://127.0.0.1:" + porta + "/";
            return new ServidorSefaz(porta);
        }

        /// <summary>
        /// Debian's SMTP server (python3-aiosmtpd) on a free loopback port, keeping each message it
        /// receives as a file under pasta/new (a Maildir it creates); porta is its port.
        /// </summary>
        public static Process IniciaSmtp(string pasta, out int porta)
        {
            porta = PortaLivre();
            var servidor = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + porta + " -c aiosmtpd.handlers.Mailbox \"" + pasta + "\"") { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", porta)) return servidor; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            servidor.Kill();
            throw new Exception("O servidor SMTP nao respondeu em 127.0.0.1:" + porta);
        }

        static int PortaLivre()
        {
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            return porta;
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
