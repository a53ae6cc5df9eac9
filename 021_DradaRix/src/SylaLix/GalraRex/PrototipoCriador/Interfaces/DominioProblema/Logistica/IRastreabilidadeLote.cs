/*
 * Lot data for a traceability record: a long code, a link code, a lot number string, and decimal
 * net and gross weights.
 */
namespace SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema.Logistica
{
    public interface IRastreabilidadeLote
    {
        long                    Codigo                       { get; set; }
        long                    CodigoVinculoRast            { get; set; }
        string                  NumeroLote                   { get; set; }
        decimal                 PesoLiquido                  { get; set; }
        decimal                 PesoBruto                    { get; set; }
    }
}
