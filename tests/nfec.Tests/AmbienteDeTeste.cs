using System;
using System.Collections.Generic;
using System.IO;
using ExemploNfec;

namespace nfec.Tests
{
    /// <summary>
    /// The machine as the example prepares it, in a folder of its own, with the SEFAZ stand-in and
    /// the SMTP server. Every dialog the component opens is recorded and closed (Dialogos), so a test
    /// that expects none fails instead of waiting for a click.
    /// </summary>
    public class AmbienteDeTeste : IDisposable
    {
        public readonly AmbienteNfe Ambiente;

        public AmbienteDeTeste()
        {
            Ambiente = new AmbienteNfe(Path.Combine(Path.GetTempPath(), "nfec-testes-" + Guid.NewGuid().ToString("N")));
        }

        public List<string> Dialogos => Ambiente.Dialogos;

        public void Dispose()
        {
            Ambiente.Dispose();
            Directory.Delete(Ambiente.PathPrincipal, true);
        }
    }
}
