/*
 * Has the same members as IDocumentoSPED but is a distinct interface, so an object of one type
 * cannot be passed where the other is expected.
 */
using BRIREVAN.InterfacesNegocio;
using SabreFramework.Enumeradores;

namespace SPED.PrototipoCriador.Interfaces.DominioProblema {
    public interface ISPEDContabil : IDocumento, IInformacaoDigital {
        void Iniciar (string layout);
        void Preencher ();
        long RegistrosProcessados { get; }
        long NumeroRegistrosProcessar { get; }
    }
}
