using System.Collections.Generic;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Entidades
{
    /// <summary>
    /// Production plan made of ordered work centres.
    /// </summary>
    public class PlanoProducao : IPlanoProducao
    {
        #region Propriedades Públicas
        /// <summary>
        /// Código do Plano de Produção
        /// </summary>
        public long Codigo
        {
            get;
            set;
        }

        /// <summary>
        /// Nome do Plano de Produção
        /// </summary>
        public string Nome
        {
            get;
            set;
        }

        /// <summary>
        /// Ciclo do Plano de Produção
        /// </summary>
        public string Ciclo
        {
            get;
            set;
        }

        /// <summary>
        /// Lista dos Centros Trabalho da Plano de Produção
        /// </summary>
        public List<ICentroTrabalho> CentrosTrabalho
        {
            get;
            set;
        }
        #endregion
        #region Construtores
        public PlanoProducao()
        {
            // Starts empty so callers can add work centres without a null check.
            CentrosTrabalho = new List<ICentroTrabalho>();
        }
        #endregion
    }
}
