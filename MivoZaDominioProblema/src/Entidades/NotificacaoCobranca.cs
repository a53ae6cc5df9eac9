using GalraRex.DominioProblema.Email;
using System.Collections.Generic;

namespace MivoZa.DominioProblema.Entidades
{
    /// <summary>
    /// Notificação de cobrança por e-mail de uma empresa: para os títulos de um tipo de documento
    /// de uma configuração de boleto (ou de um portador), enviada pela configuração SMTP, com os
    /// itens que dizem quando e o que enviar.
    /// </summary>
    public class NotificacaoCobranca
    {
        public NotificacaoCobranca()
        {
            ConfiguracaoBoleto = new ConfiguracaoBoleto();
            ConfiguracaoSMTP = new ConfiguracaoSMTP();
            ItensNotificacaoCobranca = new List<NotificacaoCobrancaItem>();
        }

        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public bool Inativo { get; set; }
        public long CodigoEmpresa { get; set; }
        public long CodigoTipoDocumento { get; set; }
        public ConfiguracaoBoleto ConfiguracaoBoleto { get; set; }
        public long CodigoPortador { get; set; }
        public ConfiguracaoSMTP ConfiguracaoSMTP { get; set; }
        public List<NotificacaoCobrancaItem> ItensNotificacaoCobranca { get; set; }
    }
}
