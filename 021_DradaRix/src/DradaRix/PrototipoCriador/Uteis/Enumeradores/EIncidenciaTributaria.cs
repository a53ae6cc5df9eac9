/*
 * The three tax regimes, Simples Nacional (1), Simples Nacional over the sublimit (2) and Regime
 * Normal (3), read by IEmpresa.IncidenciaTributaria and IEstado.IncidenciaTributaria.
 */
using System;
using SabreFramework.Enumeradores;

namespace DradaRix.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Tax regime of a company (the NF-e CRT codes).</summary>
    [Serializable]
    public class EIncidenciaTributaria : EnumeradorAbstrato<EIncidenciaTributaria>
    {
        protected EIncidenciaTributaria(object id, string descricao) : base(id, descricao) { }
        /// <summary>
        /// Id-only constructor for subclasses; it passes no description to the base class.
        /// </summary>
        protected EIncidenciaTributaria(object id) : base(id) { }

        /// <summary>
        /// A new instance per read.
        /// </summary>
        public static EIncidenciaTributaria SimplesNacional
        {
            get { return new EIncidenciaTributaria((short)1, "Simples Nacional"); }
        }

        public static EIncidenciaTributaria SimplesNacionalExcessoDeSublimite
        {
            get { return new EIncidenciaTributaria((short)2, "Simples Nacional - excesso de sublimite"); }
        }

        public static EIncidenciaTributaria RegimeNormal
        {
            get { return new EIncidenciaTributaria((short)3, "Regime Normal"); }
        }
    }
}
