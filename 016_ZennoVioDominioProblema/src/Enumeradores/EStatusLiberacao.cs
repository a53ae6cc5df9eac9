/*
 * Release level: liberado (0), Atencao (1), Bloqueado (2).
 */
namespace ZennoVio.DominioProblema.Enumeradores
{
    public enum EStatusLiberacao
    {
        liberado,
        Atencao,
        Bloqueado
    }
}
