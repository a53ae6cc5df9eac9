using System;

namespace SabreFramework.DominioProblema
{
    /// <summary>Base of the objects kept in the database: their code and description.</summary>
    [Serializable]
    public abstract class ObjetoPersistente
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
    }
}
