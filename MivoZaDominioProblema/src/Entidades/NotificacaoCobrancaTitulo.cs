using System;

namespace MivoZa.DominioProblema.Entidades
{
    /// <summary>
    /// Registro do envio de um item de notificação de cobrança para um título.
    /// </summary>
    public class NotificacaoCobrancaTitulo
    {
        public long CodigoNotificacaoItem { get; set; }
        public long CodigoTituloReceber { get; set; }
        public long CodigoTituloPago { get; set; }
        public DateTime DataNotificacao { get; set; }
        public bool Enviada { get; set; }
        public string Mensagem { get; set; }
    }
}
