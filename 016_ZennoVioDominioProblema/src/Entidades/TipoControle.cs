using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Entidades
{
    /// <summary>
    /// Control type; the parameterless constructor leaves both fields at their defaults.
    /// </summary>
    public class TipoControle : ITipoControle
    {
        #region Propriedades Públicas
        /// <summary>
        /// Código do Tipo de Controle
        /// </summary>
        public long Codigo
        {
            get;
            set;
        }

        /// <summary>
        /// Nome do Tipo de Controle
        /// </summary>
        public string Nome
        {
            get;
            set;
        }
        #endregion
        #region Construtores
        public TipoControle(long codigo, string nome)
        {
            Codigo = codigo;
            Nome = nome;
        }

        public TipoControle()
        {

        }
        #endregion
    }
}
