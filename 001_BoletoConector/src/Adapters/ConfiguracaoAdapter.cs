namespace BoletoConector.Adapters
{
    /// <summary>
    /// Descrição: Adaptador da classe configuração do sistema.
    /// </summary>
    public class ConfiguracaoAdapter
    {
        /// <summary>
        /// Descrição: Código do banco na configuração.
        /// </summary>
        public int CodigoBanco { get; set; }

        /// <summary>
        /// Descrição: Beneficiário na configuração.
        /// </summary>
        public BeneficiarioAdapter Beneficiario { get; set; }

        /// <summary>
        /// Descrição: Próximo número a ser utilizado no nosso número.
        /// </summary>
        public long ProximoNossoNumero { get; set; }

        /// <summary>
        /// Descrição: Início do intervalo utilizado no nosso número.
        /// </summary>
        public long InicioNossoNumero { get; set; }

        /// <summary>
        /// Descrição: Fim do intervalo utilizado no nosso número.
        /// </summary>
        public long FimNossoNumero { get; set; }

        /// <summary>
        /// Descrição: Sequência do arquivo de remessa da configuração.
        /// </summary>
        public long SequenciaArquivoRemessa { get; set; }

        /// <summary>
        /// Descrição: Carteira na configuração.
        /// </summary>
        public int Carteira { get; set; }

        /// <summary>
        /// Descrição: Variação da carteira, se existir.
        /// </summary>
        public string VariacaoCarteira { get; set; }

        /// <summary>
        /// Descrição: Espécie utilizada na configuração.
        /// </summary>
        public string Especie { get; set; }

        /// <summary>
        /// Descrição: Aceite utilizado na configuração.
        /// </summary>
        public string Aceite { get; set; }

        /// <summary>
        /// Descrição: Leiaute do arquivo de remessa utilizado na configuração.
        /// </summary>
        public string LeiauteRemessa { get; set; }

        /// <summary>
        /// Descrição: Leiaute do arquivo de retorno utilizado na configuração.
        /// </summary>
        public string LeiauteRetorno { get; set; }

        /// <summary>
        /// Descrição: Diretório do arquivo de remessa utilizado na configuração.
        /// </summary>
        public string DiretorioArquivoRemessa { get; set; }

        /// <summary>
        /// Descrição: Diretório do arquivo de retorno utilizado na configuração.
        /// </summary>
        public string DiretorioArquivoRetorno { get; set; }

        /// <summary>
        /// Descrição: Diretório do arquivo do boleto gerado utilizado na configuração.
        /// </summary>
        public string DiretorioArquivoBoleto { get; set; }

        /// <summary>
        /// Descrição: Local de pagamento utilizado na configuração.
        /// </summary>
        public string LocalPagamento { get; set; }

        /// <summary>
        /// Descrição: Indica se o boleto de venda deve exibir o comprovante de entrega ou não.
        /// </summary>
        public bool ComprovanteEntregaVenda { get; set; }

        /// <summary>
        /// Descrição: Indica se o boleto comum deve exibir o comprovante de entrega ou não.
        /// </summary>
        public bool ComprovanteEntregaComum { get; set; }

        /// <summary>
        /// Descrição: Indica se o boleto de venda deve exibir o recibo do pagador ou não.
        /// </summary>
        public bool ReciboPagadorVenda { get; set; }

        /// <summary>
        /// Descrição: Indica se o boleto comum deve exibir o recibo do pagador ou não.
        /// </summary>
        public bool ReciboPagadorComum { get; set; }

        /// <summary>
        /// Descrição: Indica se o boleto de venda deve exibir o formato carnê ou não.
        /// </summary>
        public bool FormatoCarneVenda { get; set; }

        /// <summary>
        /// Descrição: Indica se o boleto comum deve exibir o formato carnê ou não.
        /// </summary>
        public bool FormatoCarneComum { get; set; }

        /// <summary>
        /// Descrição: Versão do layout do arquivo de remessa.
        /// </summary>
        public string VersaoLayoutArquivoRemessa { get; set; }
    }
}
