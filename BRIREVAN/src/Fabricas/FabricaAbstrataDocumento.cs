namespace BRIREVAN.Fabricas
{
    /// <summary>Makes the parts of a document (blocks, records, fields, lines).</summary>
    public abstract class FabricaAbstrataDocumento
    {
        public abstract T Crie<T>();
    }
}
