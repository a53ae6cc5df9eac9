/*
 * Two values, Inicio (0) and Termino; Manutencao.BaixaConsumo defaults to Inicio.
 */
namespace ZennoVio.DominioProblema.Enumeradores
{
    public enum EBaixaConsumo
    {
        Inicio,
        Termino
    }
}
