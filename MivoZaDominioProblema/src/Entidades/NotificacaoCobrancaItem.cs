using MivoZa.DominioProblema.Enumeradores;
using System;

namespace MivoZa.DominioProblema.Entidades
{
    /// <summary>
    /// Item de uma notificação de cobrança: quantos dias antes/depois de qual data, e o e-mail enviado.
    /// </summary>
    public class NotificacaoCobrancaItem
    {
        public long Codigo { get; set; }
        public ETipoNotificacao TipoNotificacao { get; set; }
        public int QuantidadeDias { get; set; }
        public ECondicaoNotificacao CondicaoNotificacao { get; set; }
        public ETipoDataNotificacao TipoDataNotificacao { get; set; }
        public string TituloEmail { get; set; }
        public string CorpoEmail { get; set; }

        /// <summary>
        /// A data do título (vencimento ou emissão) que recebe esta notificação no dia informado:
        /// tantos dias depois dele (Antes), o próprio dia (NoDia) ou tantos dias antes (Depois).
        /// </summary>
        public DateTime ObterDataTitulo(DateTime dia)
        {
            int dias = CondicaoNotificacao == ECondicaoNotificacao.Antes ? QuantidadeDias : CondicaoNotificacao == ECondicaoNotificacao.Depois ? -QuantidadeDias : 0;
            return dia.Date.AddDays(dias);
        }
    }
}
