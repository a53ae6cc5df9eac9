/*
 * Kinds of maintenance; Preventiva is 0, so a new Manutencao defaults to it.
 */
namespace ZennoVio.DominioProblema.Enumeradores
{
    public enum ETipoManutencao
    {
        Preventiva,
        TrocaComponente,
        Emergência,
        NaoPrevista
    }
}
