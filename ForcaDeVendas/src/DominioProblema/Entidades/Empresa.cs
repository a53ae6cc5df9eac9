using System;

namespace ForcaDeVendas.DominioProblema.Entidades
{
    /// <summary>The company the device works for; DataAlteracao is when the device last took its settings.</summary>
    [Serializable]
    public class Empresa
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public DateTime DataAlteracao { get; set; }
    }
}
