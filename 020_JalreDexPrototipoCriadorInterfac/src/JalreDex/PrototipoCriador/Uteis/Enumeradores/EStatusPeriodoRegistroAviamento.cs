/*
 * Open (1) or closed (2) state of an aviamento registration period.
 */
using System;
using SabreFramework.Enumeradores;

namespace JalreDex.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Situação do período de registro de aviamento.</summary>
    [Serializable]
    public class EStatusPeriodoRegistroAviamento : EnumeradorAbstrato<EStatusPeriodoRegistroAviamento>
    {
        protected EStatusPeriodoRegistroAviamento(object id, string descricao) : base(id, descricao) { }

        /// <summary>
        /// Unlike the short ids of the neighbouring enumerators, the id is passed as an int, so it
        /// is boxed as int rather than short.
        /// </summary>
        public static EStatusPeriodoRegistroAviamento Aberto { get { return new EStatusPeriodoRegistroAviamento(1, "Aberto"); } }
        public static EStatusPeriodoRegistroAviamento Fechado { get { return new EStatusPeriodoRegistroAviamento(2, "Fechado"); } }
    }
}
