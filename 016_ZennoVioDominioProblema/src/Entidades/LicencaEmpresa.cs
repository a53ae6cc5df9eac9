using System;

namespace ZennoVio.DominioProblema.Entidades
{
    /// <summary>
    /// Licence grant for one company, valid between DataInicio and DataFim; nothing here checks
    /// that DataFim is after DataInicio.
    /// </summary>
    public class LicencaEmpresa
    {
        #region Propriedades
        /// <summary>
        /// ID da empresa que irá usar a licença
        /// </summary>
        public long IdEmpresa
        {
            get;
            set;
        }
        /// <summary>
        /// Quantidade de licenças para a empresa 
        /// </summary>
        public long NumeroLicencas
        {
            get;
            set;
        }
        /// <summary>
        /// Quantidade de licenças para o PriviVik
        /// </summary>
        public long AcessosExternos
        {
            get;
            set;
        }
        /// <summary>
        /// Data do início do processamento das licenças
        /// </summary>
        public DateTime DataInicio
        {
            get;
            set;
        }
        /// <summary>
        /// Data final da liberação das licenças
        /// </summary>
        public DateTime DataFim
        {
            get;
            set;
        }

        /// <summary>
        /// A plain flag set by callers; it is not derived from the dates.
        /// </summary>
        public bool Liberado { get; set; }
        #endregion
    }
}
