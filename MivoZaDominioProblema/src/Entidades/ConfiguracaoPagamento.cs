namespace MivoZa.DominioProblema.Entidades
{
    /// <summary>
    /// Configuração do pagamento automático de títulos a pagar: a conta (beneficiário) que paga,
    /// a sequência e os leiautes e diretórios dos arquivos de remessa e retorno.
    /// </summary>
    public class ConfiguracaoPagamento
    {
        public ConfiguracaoPagamento()
        {
            Beneficiario = new Beneficiario();
        }

        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public Beneficiario Beneficiario { get; set; }
        public long SequenciaArquivoRemessa { get; set; }
        public string LeiauteRemessa { get; set; }
        public string LeiauteRetorno { get; set; }
        public string DiretorioArquivoRemessa { get; set; }
        public string DiretorioArquivoRetorno { get; set; }
        public bool Inativar { get; set; }
    }
}
