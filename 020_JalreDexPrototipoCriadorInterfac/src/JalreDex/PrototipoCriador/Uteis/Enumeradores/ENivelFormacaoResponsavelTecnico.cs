/*
 * Closed set of the technical responsible's training levels, Tecnico (1) and Superior (2), read by
 * IResponsavelTecnico.NivelFormacao.
 */
using System;
using SabreFramework.Enumeradores;

namespace JalreDex.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Nível de formação do responsável técnico.</summary>
    [Serializable]
    public class ENivelFormacaoResponsavelTecnico : EnumeradorAbstrato<ENivelFormacaoResponsavelTecnico>
    {
        /// <summary>
        /// Protected, so values come only from the static properties below or from subclasses.
        /// </summary>
        protected ENivelFormacaoResponsavelTecnico(object id, string descricao) : base(id, descricao) { }

        public static ENivelFormacaoResponsavelTecnico Tecnico { get { return new ENivelFormacaoResponsavelTecnico((short)1, "Técnico"); } }
        public static ENivelFormacaoResponsavelTecnico Superior { get { return new ENivelFormacaoResponsavelTecnico((short)2, "Superior"); } }
    }
}
