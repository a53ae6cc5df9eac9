namespace SPED.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>The EFD ICMS/IPI file.</summary>
    public interface ISPED_ICMS : IDocumentoSPED
    {
    }

    /// <summary>The EFD PIS/COFINS file.</summary>
    public interface ISPED_PISCOFINS : IDocumentoSPED
    {
    }
}
