/*
 * Screen kinds numbered 1 to 7, with aliases such as MP and ordemProducaoMP that share a number; 0
 * has no member.
 */
namespace ZennoVio.DominioProblema.Enumeradores
{
    public enum ETipoTela
    {
        CentroDeTrabalho = 1,
        EstacaoDeTrabalho = 2,
        Maquina = 3,
        MateriaPrima = 4,
        ProdutoIntermediario = 5,
        ProdutoAcabado = 6,
        Refugo = 7,

        // Other names the callers use for the same members.
        CentroTrabalho = CentroDeTrabalho,
        CENTRO_TRABALHO = CentroDeTrabalho,
        ordemProducaoCT = CentroDeTrabalho,
        CentroEstacao = EstacaoDeTrabalho,
        ESTACAO_TRABALHO = EstacaoDeTrabalho,
        ordemProducaoET = EstacaoDeTrabalho,
        /// <summary>
        /// COMPONENTE shares 3 with Maquina, so a value of 3 reads as either.
        /// </summary>
        COMPONENTE = Maquina,
        ordemProducaoMaquina = Maquina,
        MP = MateriaPrima,
        ordemProducaoMP = MateriaPrima,
        PI = ProdutoIntermediario,
        ordemProducaoPI = ProdutoIntermediario,
        ordemProducaoRefugo = Refugo
    }
}
