namespace GalraRex.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>
    /// The host ERP's legacy parameters kept in the session under "ParametroLegado": decimal places
    /// shown for stock, cost and sale values, and whether stock may be taken below zero.
    /// </summary>
    public interface IParametroLegado
    {
        int CasasDecimaisEstoque { get; set; }
        int CasasDecimaisCusto { get; set; }
        int CasasDecimaisVenda { get; set; }
        bool BaixaEstoqueNegativo { get; set; }
    }
}
