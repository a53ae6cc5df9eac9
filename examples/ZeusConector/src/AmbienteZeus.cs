using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Exemplos.Comum;
using SefazStandIn;

namespace ExemploZeusConector
{
    /// <summary>
    /// Prepares this machine as the host's installation does: the documents' folder (setting
    /// "DiretorioDFe"), a test certificate in the personal store, the tax authority's stand-in on a
    /// free loopback port that the setting "UrlServicosSefaz" points at, and Debian's SMTP server on
    /// another (PortaSmtp), where the company's e-mail account is.
    /// </summary>
    public class AmbienteZeus : IDisposable
    {
        public readonly string Pasta;
        public readonly X509Certificate2 Certificado;
        public readonly string UrlSefaz;
        public readonly int PortaSmtp;
        /// <summary>The Maildir where the SMTP server keeps what it receives (files under new/).</summary>
        public readonly string PastaCorreio;
        readonly ServidorSefaz sefaz;
        readonly Process smtp;

        public AmbienteZeus(string pasta)
        {
            // The host runs on Brazilian Windows: dates are handed over as text in that culture.
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");

            Pasta = pasta;
            Directory.CreateDirectory(Pasta);
            Environment.SetEnvironmentVariable("DiretorioDFe", Pasta);
            Certificado = MaquinaDeTeste.CertificadoDeTeste("ZEUS");
            sefaz = MaquinaDeTeste.IniciaSefaz(out UrlSefaz);
            Environment.SetEnvironmentVariable("UrlServicosSefaz", UrlSefaz);
            PastaCorreio = Path.Combine(Pasta, "correio");
            smtp = MaquinaDeTeste.IniciaSmtp(PastaCorreio, out PortaSmtp);
        }

        public void Dispose()
        {
            smtp.Kill();
            smtp.WaitForExit();
            sefaz.Dispose();
            Environment.SetEnvironmentVariable("UrlServicosSefaz", null);
            Environment.SetEnvironmentVariable("DiretorioDFe", null);
        }
    }
}
