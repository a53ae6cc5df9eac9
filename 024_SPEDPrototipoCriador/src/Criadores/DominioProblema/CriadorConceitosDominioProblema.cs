/*
 * Static shortcuts that each ask the inherited CriadorAbstrato Crie for one domain interface, so
 * callers get an IEmpresa, ICidade, ISPED, IDadosContabilista or IEmpresaExtendida without naming
 * a concrete class.
 */
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Utilitarios.Criadores;
using BRIREVAN.Enumeradores;
using SPED.PrototipoCriador.Interfaces.DominioProblema;

namespace SPED.PrototipoCriador.Criadores.DominioProblema {
    public class CriadorConceitosDominioProblema : CriadorAbstrato {
        public static IEmpresa CrieEmpresa () {
            return Crie<IEmpresa> ();
        }

        public static ICidade CrieCidade () {
            return Crie<ICidade> ();
        }

        public static ISPED CrieSped () {
            return Crie<ISPED> ();
        }

        /// <summary>
        /// Only this shortcut forwards an argument, passing the document type straight on to Crie.
        /// </summary>
        public static IDadosContabilista CrieDadosContabilista (EnumeradorTipoDocumento tipoDocumento) {
            return Crie<IDadosContabilista> (tipoDocumento);
        }

        public static IEmpresaExtendida CrieEmpresaExtendida () {
            return Crie<IEmpresaExtendida> ();
        }        
    }
}
