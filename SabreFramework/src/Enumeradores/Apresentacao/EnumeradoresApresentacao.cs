namespace SabreFramework.Enumeradores.Apresentacao
{
    /// <summary>
    /// The state of a screen under its working panel: viewing, adding a record or editing one.
    /// </summary>
    public enum EnumeradorStatusTela
    {
        Neutro,
        Observacao,
        Insercao,
        Edicao
    }

    /// <summary>
    /// The kind of message the message manager shows.
    /// </summary>
    public enum EnumeradorTipoMensagem
    {
        INFORMATIVA,
        INTERROGATIVA,
        FALHA
    }

    /// <summary>
    /// The user's answer to a message.
    /// </summary>
    public enum EnumeradorResultadoDialogo
    {
        RESULTADO_OK,
        RESULTADO_SIM,
        RESULTADO_NAO
    }
}
