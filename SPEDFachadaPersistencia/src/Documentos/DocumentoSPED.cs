using BRIREVAN.Enumeradores;
using BRIREVAN.Negocios.Documentos;
using SabreFramework.Anotadores.Criacao;
using SPED.PrototipoCriador.Criadores.DominioProblema;
using SPED.PrototipoCriador.Interfaces.DominioProblema;
using SPED.PrototipoCriador.Interfaces.Fachada;

namespace SPED.FachadaPersistencia.Documentos
{
    /// <summary>
    /// A SPED file: Iniciar loads its layout, Preencher asks the data service (created afresh for each
    /// file, so it reads the current context and starts its block E totals at zero) for every record.
    /// </summary>
    public abstract class DocumentoSPED : Documento, IDocumentoSPED
    {
        protected DocumentoSPED(string grupo, string descricao, EnumeradorTipoDocumento tipoDocumento, string layout)
            : base(grupo, descricao, tipoDocumento, layout, new FabricaConcretaDocumentoSPED())
        {
        }

        public void Iniciar(string layout)
        {
            CarregueLayout(layout);
        }

        public void Preencher()
        {
            FabricaDeConceitosSPED.LibereServicoObtencaoDadosSPED<IServicoDeObtencaoDadosSPEDICMS>();
            Preencha(FabricaDeConceitosSPED.CrieServicoObtecaoDadosSPED<IServicoDeObtencaoDadosSPEDICMS>());
        }
    }

    [InterfaceReferencia(typeof(ISPED_ICMS))]
    public class SPEDICMS : DocumentoSPED, ISPED_ICMS
    {
        public SPEDICMS(string grupo, string descricao, EnumeradorTipoDocumento tipoDocumento, string layout)
            : base(grupo, descricao, tipoDocumento, layout)
        {
        }
    }

    [InterfaceReferencia(typeof(ISPED_PISCOFINS))]
    public class SPEDPisCofins : DocumentoSPED, ISPED_PISCOFINS
    {
        public SPEDPisCofins(string grupo, string descricao, EnumeradorTipoDocumento tipoDocumento, string layout)
            : base(grupo, descricao, tipoDocumento, layout)
        {
        }
    }
}
