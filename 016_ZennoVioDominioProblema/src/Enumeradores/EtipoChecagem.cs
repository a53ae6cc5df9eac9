/*
 * Comparison kinds for IControle.eTipoChecagem: Igual (0), Entre, Maior, Menor.
 */
namespace ZennoVio.DominioProblema.Enumeradores
{
    public enum EtipoChecagem
    {
        Igual = 0,
        Entre,
        Maior,
        Menor
    }
}
