/*
 * Holds a measurement unit's code, name, sigla and conversion factor, and is the default unit
 * object that several entities create in their constructors.
 */
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;

namespace ZennoVio.DominioProblema.Entidades
{
    public class UnidadeMedida : IUnidadeMedida
    {
        #region Propriedades
        public long Codigo
        {
            get;
            set;
        }

        public string Nome
        {
            get;
            set;
        }

        public string Sigla
        {
            get;
            set;
        }

        /// <summary>
        /// Starts at 0 and is not validated, so multiplying by an unset factor yields 0.
        /// </summary>
        public decimal FatorConversao
        {
            get;
            set;
        }
        #endregion
        #region Construtores
        public override string ToString()
        {
            // Returns an empty string when Sigla is null, as it is right after the
            // parameterless constructor.
            return Sigla ?? string.Empty;
        }

        public UnidadeMedida()
        {

        }
        #endregion
    }
}
