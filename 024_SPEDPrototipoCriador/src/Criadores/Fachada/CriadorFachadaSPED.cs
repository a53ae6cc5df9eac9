/*
 * Static helpers that obtain SPED facades through the inherited Crie, choosing between the fiscal
 * and the PIS/COFINS facade from a document type, and release a facade by type through Libere.
 */
using SabreFramework.Utilitarios.Criadores;
using BRIREVAN.Enumeradores;
using SPED.PrototipoCriador.Interfaces.Fachada;

namespace SPED.PrototipoCriador.Criadores.Fachada
{
    public class CriadorFachadaSPED : CriadorAbstrato
    {
        public static IFachadaSPED CrieFachadaSPEDFiscal(EnumeradorTipoDocumento tipo)
        {
            // Identificador 10 yields IFachadaSPEDFiscalPisCofins; 1 and every other value,
            // including types with no case here, end in IFachadaSPEDFiscal.
            switch (tipo.Identificador)
            {
                case 1:
                    return Crie<IFachadaSPEDFiscal>();
                case 10:
                    return Crie<IFachadaSPEDFiscalPisCofins>();
            }
            return Crie<IFachadaSPEDFiscal>();
        }

        public static IFachadaSPEDFiscalPisCofins CrieFachadaSPEDFiscalPis()
        {
            return Crie<IFachadaSPEDFiscalPisCofins>();
        }

        public static IFachadaSPEDContabil CrieFachadaSPEDContabil()
        {
            return Crie<IFachadaSPEDContabil>();
        }

        public static IFachadaRegistrosAvulsosSPED CrieFachadaRegistrosAvulsosSPED() {
            return Crie<IFachadaRegistrosAvulsosSPED>();
        }

        public static void ElimineFachadaSPED<T>()
        {
            Libere<T>();
        }
    }
}
