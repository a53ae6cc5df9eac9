/*
 * Loads a layout into a SPED document and fills it. The fiscal and PIS/COFINS facades share this
 * behavior and keep the last document passed, so the progress counters can be read while it fills
 * or after. The accounting facade only forwards both calls to ISPEDContabil and keeps no document.
 */
using BRIREVAN.InterfacesNegocio;
using SabreFramework.Anotadores.Criacao;
using SPED.PrototipoCriador.Interfaces.DominioProblema;
using SPED.PrototipoCriador.Interfaces.Fachada;

namespace SPED.FachadaPersistencia.Fachadas
{
    /// <summary>Loads the layout of a SPED document and fills it; the counters follow the last document filled.</summary>
    public abstract class FachadaSPED : IFachadaSPED
    {
        /// <summary>
        /// Replaced by each CarregarLayout or PopularDados call, and null until the first one.
        /// </summary>
        private IDocumentoSPED documento;

        public void CarregarLayout(string layout, IDocumento documento)
        {
            // The cast requires an IDocumentoSPED; any other IDocumento throws
            // InvalidCastException.
            this.documento = (IDocumentoSPED)documento;
            this.documento.Iniciar(layout);
        }

        public void PopularDados(IDocumento documento)
        {
            this.documento = (IDocumentoSPED)documento;
            this.documento.Preencher();
        }

        public long RegistrosProcessados
        {
            // Zero before any document has been given.
            get { return documento != null ? documento.RegistrosProcessados : 0; }
        }

        public long NumeroRegistrosProcessados
        {
            get { return documento != null ? documento.NumeroRegistrosProcessar : 0; }
        }
    }

    [InterfaceReferencia(typeof(IFachadaSPEDFiscal))]
    public class FachadaSPEDFiscal : FachadaSPED, IFachadaSPEDFiscal
    {
    }

    [InterfaceReferencia(typeof(IFachadaSPEDFiscalPisCofins))]
    public class FachadaSPEDFiscalPisCofins : FachadaSPED, IFachadaSPEDFiscalPisCofins
    {
    }

    [InterfaceReferencia(typeof(IFachadaSPEDContabil))]
    public class FachadaSPEDContabil : IFachadaSPEDContabil
    {
        /// <summary>
        /// Keeps no reference, so this facade has no progress counters.
        /// </summary>
        public void CarregarLayout(string layout, IDocumento documento)
        {
            ((ISPEDContabil)documento).Iniciar(layout);
        }

        public void PopularDados(IDocumento documento)
        {
            ((ISPEDContabil)documento).Preencher();
        }
    }
}
