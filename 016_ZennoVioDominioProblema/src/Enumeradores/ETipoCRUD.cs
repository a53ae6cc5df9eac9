namespace ZennoVio.DominioProblema.Enumeradores
{
    /// <summary>
    /// Which change operation is being done.
    /// </summary>
    public enum ETipoCRUD
    {
        Criar,
        Alterar,
        Excluir,
        Finalização,

        // Other names the callers use for the same members.
        Inserir = Criar,
        CRIAR = Criar,
        Inclusão = Criar,
        ALTERAR = Alterar,
        Alteração = Alterar,
        EXCLUIR = Excluir
    }
}
