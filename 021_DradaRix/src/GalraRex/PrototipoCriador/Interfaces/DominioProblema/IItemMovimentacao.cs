namespace GalraRex.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>Item de uma movimentação.</summary>
    public interface IItemMovimentacao
    {
        IProduto Produto { get; set; }
    }
}
