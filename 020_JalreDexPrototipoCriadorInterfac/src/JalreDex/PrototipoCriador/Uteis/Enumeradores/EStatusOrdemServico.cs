/*
 * Four service-order states with short ids 1 to 4, ordered open, sent to the laboratory, returned
 * from it and delivered.
 */
using System;
using SabreFramework.Enumeradores;

namespace JalreDex.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Situação da ordem de serviço; gravada em ordemservico.status.</summary>
    [Serializable]
    public class EStatusOrdemServico : EnumeradorAbstrato<EStatusOrdemServico>
    {
        protected EStatusOrdemServico(object id, string descricao) : base(id, descricao) { }

        /// <summary>
        /// The ids follow that order, but nothing here stops a move from, say, Aberta (1) straight
        /// to Entregue (4).
        /// </summary>
        public static EStatusOrdemServico Aberta { get { return new EStatusOrdemServico((short)1, "Aberta"); } }
        public static EStatusOrdemServico Enviada { get { return new EStatusOrdemServico((short)2, "Enviada ao laboratório"); } }
        public static EStatusOrdemServico Retornada { get { return new EStatusOrdemServico((short)3, "Retornada do laboratório"); } }
        public static EStatusOrdemServico Entregue { get { return new EStatusOrdemServico((short)4, "Entregue"); } }
    }
}
