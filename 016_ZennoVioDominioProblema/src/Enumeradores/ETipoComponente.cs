namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Enumerador com os tipos de movimentos que podem ter componente cadastrado dentro
    /// <para></para>
    /// Colocado pois esse tipo de Movimento grava em duas entidades dentro do sistema para guardar as informações
    /// </summary>
    public enum ETipoComponente
    {
        CentroTrabalho,
        EstacaoTrabalho,
        Maquina,
        ProdutoIntermediario,
        MateriaPrima,
        ProdutoAcabado,
        Refugo,
        MaoDeObra
    }
}
