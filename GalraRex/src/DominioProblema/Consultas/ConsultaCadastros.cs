namespace GalraRex.DominioProblema.Consultas
{
    /// <summary>
    /// Cadastros que as telas de consulta listam. Os nomes em maiúsculas são os mesmos cadastros
    /// com a grafia usada por outras telas.
    /// </summary>
    public enum ETipoCadastro
    {
        Banco = 1,
        Beneficiario = 2,
        ConfiguracaoBoleto = 3,
        CONFIGURACAO_BOLETO = ConfiguracaoBoleto,
        ContaCorrente = 4,
        ConfiguraçãoPagamento = 5,
        NotificacaoCobranca = 6,
        ConfiguracaoSMTP = 7,
        ClienteFornecedor = 8,
        CLIENTE = ClienteFornecedor
    }

    /// <summary>
    /// Consulta a um cadastro: os registros cujo Campo contém o Valor (sem Campo, todos), em ordem
    /// de código.
    /// </summary>
    public class ConsultaCadastros
    {
        public ConsultaCadastros()
        {
            Campo = "";
            Valor = "";
        }

        public string Campo { get; set; }
        public string Valor { get; set; }
    }
}
