/*
 * Names the properties of an aviamento registration period as typed values. Each has an int id
 * from 1 to 5, and its description equals the property name: Codigo, Inicio, Termino, Nome or
 * Empresa.
 */
using System;
using SabreFramework.DominioProblema.LigacaoObjetos;

namespace JalreDex.PrototipoCriador.Uteis.Enumeradores.Propriedades
{
    /// <summary>Propriedades do período de registro de aviamento (mapeadas por MetadadoPeriodo).</summary>
    [Serializable]
    public class EPropriedadePeriodo : DefinidorPropriedadeAbstrato<EPropriedadePeriodo>
    {
        /// <summary>
        /// Public, unlike the enumerators' protected constructors, so other code can build definers
        /// directly.
        /// </summary>
        public EPropriedadePeriodo(object id, string descricao) : base(id, descricao) { }

        public static EPropriedadePeriodo Codigo { get { return new EPropriedadePeriodo(1, "Codigo"); } }
        public static EPropriedadePeriodo Inicio { get { return new EPropriedadePeriodo(2, "Inicio"); } }
        public static EPropriedadePeriodo Termino { get { return new EPropriedadePeriodo(3, "Termino"); } }
        public static EPropriedadePeriodo Nome { get { return new EPropriedadePeriodo(4, "Nome"); } }
        public static EPropriedadePeriodo Empresa { get { return new EPropriedadePeriodo(5, "Empresa"); } }
    }
}
