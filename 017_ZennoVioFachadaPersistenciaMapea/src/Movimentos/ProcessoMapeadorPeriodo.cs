/*
 * Declares an empty class with no members, state or behavior.
 */
namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class ProcessoMapeadorPeriodo
    {
    }
}
