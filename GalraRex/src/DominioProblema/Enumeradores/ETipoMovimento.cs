namespace GalraRex.DominioProblema.Enumeradores
{
    /// <summary>Kind of the document a stock or traceability movement comes from (tipo_movimento).</summary>
    public enum ETipoMovimento
    {
        Industria_Apontamento = 1,
        Industria_CancelamentoApontamento = 2
    }
}
