using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using NFe.Components;
using NfseStandIn;

namespace ExemploNFSe
{
    /// <summary>
    /// Prepares this machine as the installer and the user do: the workstation's configuration
    /// folder (SABRE_CONFIG, where the NFS-e folders go), a test certificate ("CN=NFSE TESTE") in
    /// the personal store and as a PFX file, and the municipality's stand-in on a free loopback
    /// port, which UniNFe's web service list (production included) points at.
    /// </summary>
    public class AmbienteNfse : IDisposable
    {
        public const string SenhaPfx = "nfse";
        public readonly string Pasta;
        public readonly string ArquivoPfx;
        public readonly X509Certificate2 Certificado;
        readonly ServidorNfse municipio;

        public AmbienteNfse(string pasta)
        {
            Pasta = pasta;
            Directory.CreateDirectory(Pasta);
            Environment.SetEnvironmentVariable("SABRE_CONFIG", Pasta);

            ArquivoPfx = Path.Combine(Pasta, "certificado.pfx");
            Executa("openssl", "req -x509 -newkey rsa:2048 -nodes -days 365 -subj \"/CN=NFSE TESTE\" -keyout chave.pem -out cert.pem");
            // PKCS#12 with SHA1 and 3DES: the form Mono reads.
            Executa("openssl", "pkcs12 -export -inkey chave.pem -in cert.pem -out certificado.pfx -passout pass:" + SenhaPfx + " -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
            Certificado = CertificadoDoRepositorio() ?? ImporteCertificado();

            TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            municipio = new ServidorNfse(porta);

            string url = "http://127.0.0.1:" + porta + "/nfse";
            new XDocument(new XElement("WebServicesNFSe", new XElement("Municipio", new XAttribute("ID", 25300), new XAttribute("Producao", url), new XAttribute("Homologacao", url))))
                .Save(Path.Combine(Propriedade.PastaExecutavel, "WebServicesNFSe.xml"));
        }

        public void Dispose()
        {
            municipio.Dispose();
        }

        /// <summary>A valid "CN=NFSE TESTE" of the personal store, with its key, or null.</summary>
        static X509Certificate2 CertificadoDoRepositorio()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                foreach (X509Certificate2 c in store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, "CN=NFSE TESTE", false))
                    if (c.HasPrivateKey && c.NotAfter > DateTime.Now.AddDays(30))
                        return c;
                return null;
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>Imports the PFX with its key into the personal store (Mono's certmgr).</summary>
        X509Certificate2 ImporteCertificado()
        {
            Executa("certmgr", "-add -c -p " + SenhaPfx + " My certificado.pfx");
            return CertificadoDoRepositorio();
        }

        void Executa(string programa, string argumentos)
        {
            ProcessStartInfo psi = new ProcessStartInfo(programa, argumentos) { WorkingDirectory = Pasta, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                string saida = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(programa + " " + argumentos + "\r\n" + saida);
            }
        }
    }
}
