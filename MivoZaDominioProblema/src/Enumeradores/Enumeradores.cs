namespace MivoZa.DominioProblema.Enumeradores
{
    /// <summary>
    /// Tipo de uma notificação de cobrança.
    /// </summary>
    public enum ETipoNotificacao
    {
        Lembrete = 1,
        Cobranca = 2
    }

    /// <summary>
    /// Quando a notificação é enviada em relação à data do título.
    /// </summary>
    public enum ECondicaoNotificacao
    {
        Antes = 1,
        NoDia = 2,
        Depois = 3
    }

    /// <summary>
    /// Data do título de que se contam os dias da notificação.
    /// </summary>
    public enum ETipoDataNotificacao
    {
        Vencimento = 1,
        Emissao = 2
    }

    /// <summary>
    /// Cadastro de que vem o favorecido de um título a pagar.
    /// </summary>
    public enum ETipoDefinicaoPessoa
    {
        Cliente = 0,
        Fornecedor = 1,
        Transportadora = 2
    }
}
