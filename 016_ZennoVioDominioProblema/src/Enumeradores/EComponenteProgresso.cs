/*
 * Component kinds numbered 0 to 11 by position, OrdemProducao first and SaidaOP last, with aliases
 * that share those values.
 */
namespace ZennoVio.DominioProblema.Enumeradores
{
    public enum EComponenteProgresso
    {
        OrdemProducao,
        CentroTrabalho,
        EstacaoTrabalho,
        Maquina,
        MateriaPrima,
        ProdutoIntermediario,
        ProdutoAcabado,
        Controle,
        Refugo,
        OrdemManutencao,
        ProdutoConsumo,
        SaidaOP,

        // Other names the callers use for the same members.
        OP = OrdemProducao,
        CT = CentroTrabalho,
        Estacao = EstacaoTrabalho,
        MP = MateriaPrima,
        PI = ProdutoIntermediario,
        /// <summary>
        /// SaidaPA is 6 like ProdutoAcabado, so a switch cannot have both as cases.
        /// </summary>
        SaidaPA = ProdutoAcabado,
        ConsumoItem = ProdutoConsumo
    }
}
