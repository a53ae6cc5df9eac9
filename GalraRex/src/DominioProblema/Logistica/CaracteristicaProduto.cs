using System.Collections.Generic;

namespace GalraRex.DominioProblema.Logistica
{
    /// <summary>A product's grade: its colours, each with the sizes and the quantity to move of each.</summary>
    public class CaracteristicaProduto
    {
        public List<CorCaracteristica> Cores { get; set; } = new List<CorCaracteristica>();

        public class CorCaracteristica
        {
            public List<TamanhoCaracteristica> Tamanhos { get; set; } = new List<TamanhoCaracteristica>();
        }

        public class TamanhoCaracteristica
        {
            public long CodigoCaracterisitaTamanho { get; set; }
            public decimal QuantidadeMovimento { get; set; }
        }
    }
}
