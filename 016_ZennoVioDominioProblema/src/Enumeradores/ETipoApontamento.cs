/*
 * Kinds of apontamento, numbered 0 to 15 by position, then uppercase, short and prefixed alias
 * names that share those values.
 */
namespace ZennoVio.DominioProblema.Enumeradores
{
    public enum ETipoApontamento
    {
        Producao,
        Controle,
        ProdutoAcabado,
        Refugo,
        Manutencao,
        Operador,
        CentroTrabalho,
        EstacaoTrabalho,
        Maquina,
        MateriaPrima,
        ProdutoIntermediario,
        ProdutoConsumo,
        /// <summary>
        /// Inicio, Final, Parada and Preparação take 12 to 15 and have no aliases.
        /// </summary>
        Inicio,
        Final,
        Parada,
        Preparação,

        // Other names the callers use for the same members.
        PRODUCAO = Producao,
        OP = Producao,
        CONTROLE = Controle,
        CENTRO_TRABALHO = CentroTrabalho,
        CT = CentroTrabalho,
        ESTACAO_TRABALHO = EstacaoTrabalho,
        CTEstacao = EstacaoTrabalho,
        MAQUINA = Maquina,
        CTMaquina = Maquina,
        CTMateriaPrima = MateriaPrima,
        CTProdutoIntermediario = ProdutoIntermediario,
        /// <summary>
        /// CTSaidaPA and OPSaidaPA are both 2, the same as ProdutoAcabado, so code cannot tell them
        /// apart by value.
        /// </summary>
        CTSaidaPA = ProdutoAcabado,
        OPSaidaPA = ProdutoAcabado,
        CTRefugo = Refugo,
        MAN = Manutencao,
        OrdemManutencao = Manutencao,
        COI = ProdutoConsumo,
        ApontamentoProdutoConsumo = ProdutoConsumo
    }
}
