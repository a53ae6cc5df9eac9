namespace GalraRex.DominioProblema.Email
{
    /// <summary>
    /// Configuração de envio de e-mail (servidor SMTP) cadastrada no ERP.
    /// </summary>
    public class ConfiguracaoSMTP
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
    }
}
