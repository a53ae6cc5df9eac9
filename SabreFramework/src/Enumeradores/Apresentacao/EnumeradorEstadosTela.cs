namespace SabreFramework.Enumeradores.Apresentacao
{
    /// <summary>
    /// The state of an editor of a list inside a screen (phones, addresses): nothing chosen, a new
    /// item being typed, an item being saved or edited, an item being removed.
    /// </summary>
    public enum EnumeradorEstadosTela
    {
        Nulo,
        Incluindo,
        Gravando,
        Excluindo
    }
}
