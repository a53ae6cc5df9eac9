using System;
using System.IO;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using ExemploNFSe;
using GalraRex.NFSe.Service;
using NFe.Components;

namespace NFSe.Tests
{
    /// <summary>
    /// The machine as the example prepares it, in a folder of its own, with the municipality's
    /// stand-in; UniNFe is configured once for the example's company, as the host does at start-up.
    /// </summary>
    public class AmbienteDeTeste : IDisposable
    {
        public readonly AmbienteNfse Ambiente;

        public AmbienteDeTeste()
        {
            Ambiente = new AmbienteNfse(Path.Combine(Path.GetTempPath(), "nfse-testes-" + Guid.NewGuid().ToString("N")));
            foreach (string arquivo in new[] { "UniNfeConfig.xml", "UniNfeEmpresa.xml" })
                File.Delete(Path.Combine(Propriedade.PastaExecutavel, arquivo));

            ContextoNFse.Certificado = Ambiente.Certificado;
            AdapterSabreUninfse.CriarConfiguracoes(new VendaDeServicos(1, "33009911002506", EIncidenciaTributaria.RegimeNormal).Venda.Empresa, ContextoNFse.Certificado);
        }

        public void Dispose()
        {
            Ambiente.Dispose();
            Directory.Delete(Ambiente.Pasta, true);
        }
    }
}
