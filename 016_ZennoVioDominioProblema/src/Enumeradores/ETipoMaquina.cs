/*
 * Machine kind; Automatica is 0, the default for a new Maquina.
 */
namespace ZennoVio.DominioProblema.Enumeradores
{
    public enum ETipoMaquina
    {
        Automatica,
        Manual
    }
}
