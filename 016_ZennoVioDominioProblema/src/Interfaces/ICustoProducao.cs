/*
 * Contract for one component's cost row: Quantidade and Custo beside QuantidadePrevista and
 * CustoPrevisto, plus QuantidadePausa and QuantidadeProduzindo.
 */
namespace ZennoVio.DominioProblema.Interfaces
{
    public interface ICustoProducao
    {
        string Componente { get; set; }
        long CodigoComponente { get; set; }
        string NomeComponente { get; set; }
        decimal Quantidade { get; set; }
        decimal Custo { get; set; }
        decimal QuantidadePrevista { get; set; }
        decimal CustoPrevisto { get; set; }
        decimal QuantidadePausa { get; set; }
        decimal QuantidadeProduzindo { get; set; }
    }
}
