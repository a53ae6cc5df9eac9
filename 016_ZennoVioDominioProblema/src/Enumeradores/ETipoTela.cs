namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Numbered from 1, so 0 maps to no screen.
    /// </summary>
    public enum ETipoTela
    {
        CentroDeTrabalho = 1,
        EstacaoDeTrabalho = 2,
        Maquina = 3,
        MateriaPrima = 4,
        ProdutoIntermediario = 5,
        ProdutoAcabado = 6,
        Refugo = 7
    }
}
