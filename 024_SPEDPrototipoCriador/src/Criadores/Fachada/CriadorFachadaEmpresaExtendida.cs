using DradaRix.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Utilitarios.Criadores;
using SPED.PrototipoCriador.Interfaces.Fachada;

namespace SPED.PrototipoCriador.Criadores.Fachada {
    /// <summary>
    /// Hands out the extended company facade through CriadorAbstrato.
    /// </summary>
    public class CriadorFachadaEmpresaExtendida : CriadorAbstrato {
        /// <summary>
        /// Despite its name, this returns IFachadaEmpresaExtendida, not a technical-responsible
        /// service.
        /// </summary>
        public static IFachadaEmpresaExtendida CrieFachadaResponsavelTecnico () {
            return Crie<IFachadaEmpresaExtendida> ();
        }
    }
}
