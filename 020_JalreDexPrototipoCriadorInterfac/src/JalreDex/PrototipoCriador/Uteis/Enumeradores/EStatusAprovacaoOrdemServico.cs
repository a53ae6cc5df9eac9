/*
 * Two outcomes of checking a service order, Aprovada (1) and Reprovada (2), each id boxed as a
 * short.
 */
using System;
using SabreFramework.Enumeradores;

namespace JalreDex.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Resultado da conferência da ordem de serviço pelo responsável técnico.</summary>
    [Serializable]
    public class EStatusAprovacaoOrdemServico : EnumeradorAbstrato<EStatusAprovacaoOrdemServico>
    {
        protected EStatusAprovacaoOrdemServico(object id, string descricao) : base(id, descricao) { }

        /// <summary>
        /// A new instance per read, so reference equality between two reads is always false.
        /// </summary>
        public static EStatusAprovacaoOrdemServico Aprovada { get { return new EStatusAprovacaoOrdemServico((short)1, "Aprovada"); } }
        public static EStatusAprovacaoOrdemServico Reprovada { get { return new EStatusAprovacaoOrdemServico((short)2, "Reprovada"); } }
    }
}
