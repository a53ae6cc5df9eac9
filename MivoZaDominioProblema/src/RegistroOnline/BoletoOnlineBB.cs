namespace MivoZa.DominioProblema.RegistroOnline
{
    /// <summary>
    /// Requisição de registro online de um boleto no Banco do Brasil (o corpo sch:requisicao do
    /// envelope SOAP). Os nomes das propriedades são os dos campos do serviço, como estão; datas
    /// em dd.MM.yyyy e valores com ponto decimal.
    /// </summary>
    public class BoletoOnlineBB
    {
        public string numeroConvenio { get; set; }
        public string numeroCarteira { get; set; }
        public string numeroVariacaoCarteira { get; set; }
        public string codigoModalidadeTitulo { get; set; }
        public string dataEmissaoTitulo { get; set; }
        public string dataVencimentoTitulo { get; set; }
        public string valorOriginalTitulo { get; set; }
        public string codigoAceiteTitulo { get; set; }
        public string codigoTipoTitulo { get; set; }
        public string textoNumeroTituloBeneficiario { get; set; }
        public string textoNumeroTituloCliente { get; set; }
        public string codigoTipoInscricaoPagador { get; set; }
        public string numeroInscricaoPagador { get; set; }
        public string nomePagador { get; set; }
        public string textoEnderecoPagador { get; set; }
        public string numeroCepPagador { get; set; }
        public string nomeMunicipioPagador { get; set; }
        public string nomeBairroPagador { get; set; }
        public string siglaUfPagador { get; set; }
        public string quantidadeDiasProtesto { get; set; }
        public string codigoTipoCanalSolicitacao { get; set; }
    }
}
