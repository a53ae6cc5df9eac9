namespace GalraRex.PrototipoCriador.Interfaces.Fachada.Estoque
{
    /// <summary>The quantity column of the estoque table a stock update changes.</summary>
    public enum ECampoEstoque
    {
        Quantidade,
        Deposito
    }
}
