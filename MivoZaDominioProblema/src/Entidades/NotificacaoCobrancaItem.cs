using MivoZa.DominioProblema.Enumeradores;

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
    }
}
