/*
 * Static entry points that build SPED documents and data services through the inherited
 * CriadorAbstrato Crie, and release them by type through Libere; the class holds no state of its
 * own.
 */
using SabreFramework.Utilitarios.Criadores;
using BRIREVAN.Enumeradores;
using SPED.PrototipoCriador.Interfaces.DominioProblema;

namespace SPED.PrototipoCriador.Criadores.DominioProblema
{
    public class FabricaDeConceitosSPED : CriadorAbstrato
    {

        public static T CrieServicoObtecaoDadosSPED<T>()
        {
            return Crie<T>();
        }

        public static void LibereServicoObtencaoDadosSPED<T>()
        {
            Libere<T>();
        }

        public static ISPED_ICMS CrieSPEDFiscal()
        {
            // The four arguments are a fixed name, a description, the document type and a layout
            // file whose name equals LayoutsDocumentos.SPED_FISCAL_ICMS, so renaming that layout
            // means changing both places.
            return Crie<ISPED_ICMS>(
                "SPED",
                "SPED Fiscal ICMS",
                EnumeradorTipoDocumento.SPED_FISCAL_ICMS,
                "Layout-4-SPEDFiscal.xml"
            );
        }

        public static ISPED_PISCOFINS CrieSPEDPisCofins()
        {
            return Crie<ISPED_PISCOFINS>(
                "SPED",
                "SPED Fiscal PISCOFINS",
                EnumeradorTipoDocumento.SPED_FISCAL_PISCOFINS,
                "Layout-103-SPEDPISCOFINS.xml"
            );
        }

        public static void LibereSPEDFiscal<T>()
        {
            Libere<T>();
        }
    }
}
