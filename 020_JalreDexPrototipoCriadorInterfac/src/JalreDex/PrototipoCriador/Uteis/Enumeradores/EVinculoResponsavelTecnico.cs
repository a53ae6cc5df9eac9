/*
 * How a technical responsible is tied to the company, owner (1) or contracted (2), read by
 * IResponsavelTecnico.VinculoEmpresa.
 */
using System;
using SabreFramework.Enumeradores;

namespace JalreDex.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Vínculo do responsável técnico com a empresa.</summary>
    [Serializable]
    public class EVinculoResponsavelTecnico : EnumeradorAbstrato<EVinculoResponsavelTecnico>
    {
        /// <summary>
        /// Protected constructor: only the two static properties, or a subclass, can create values.
        /// </summary>
        protected EVinculoResponsavelTecnico(object id, string descricao) : base(id, descricao) { }

        public static EVinculoResponsavelTecnico Proprietario { get { return new EVinculoResponsavelTecnico((short)1, "Proprietário"); } }
        public static EVinculoResponsavelTecnico Contratado { get { return new EVinculoResponsavelTecnico((short)2, "Contratado"); } }
    }
}
