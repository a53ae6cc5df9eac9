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
        MaoDeObra,

        // Other names the callers use for the same members; "Selecionar" is what a label other
        // than a station or machine (the work centre's "Centro Trabalho") reads back as.
        Estacao = EstacaoTrabalho,
        Estacao_Trabalho = EstacaoTrabalho,
        eEstacao = EstacaoTrabalho,
        Estação_de_Trabalho = EstacaoTrabalho,
        eMaquina = Maquina,
        Máquina = Maquina,
        Selecionar = CentroTrabalho
    }
}
