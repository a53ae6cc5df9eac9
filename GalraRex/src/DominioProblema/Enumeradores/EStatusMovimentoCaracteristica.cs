namespace GalraRex.DominioProblema.Enumeradores
{
    /// <summary>Status of a colour/size (grade) stock movement.</summary>
    public enum EStatusMovimentoCaracteristica
    {
        Normal = 1,
        Cancelado = 2
    }
}
