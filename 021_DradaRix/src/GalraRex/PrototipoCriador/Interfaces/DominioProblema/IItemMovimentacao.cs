namespace GalraRex.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>Item de uma movimentação.</summary>
    public interface IItemMovimentacao
    {
        IProduto Produto { get; set; }
        /// <summary>Alíquota (em %) do ISS ou do ICMS do item.</summary>
        double PorcentagemIssIcms { get; set; }
    }
}
