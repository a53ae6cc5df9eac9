/*
 * Contract for a SPED document that is started from a layout name, then filled, and that exposes
 * two read-only long record counters.
 */
using BRIREVAN.InterfacesNegocio;
using SabreFramework.Enumeradores;

namespace SPED.PrototipoCriador.Interfaces.DominioProblema {
    public interface IDocumentoSPED : IDocumento, IInformacaoDigital {
        void Iniciar (string layout);
        void Preencher ();
        long RegistrosProcessados { get; }
        long NumeroRegistrosProcessar { get; }
    }
}
