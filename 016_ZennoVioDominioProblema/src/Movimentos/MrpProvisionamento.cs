/*
 * Holds one raw-material planning row: the material, its minimum stock, the demand, the stock on
 * hand and the quantity to provide. The constructor creates MP empty so its properties can be read
 * at once; no quantity is derived here.
 */
using ZennoVio.DominioProblema.Entidades;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class MrpProvisionamento
    {
        public long Codigo { get; set; }
        public MateriaPrima MP { get; set; }
        public decimal EstoqueMinimo { get; set; }
        public decimal QuantidadeDemanda { get; set; }
        public decimal QuantidadeEstoque { get; set; }
        public decimal QuantidadeProvisionamento { get; set; }

        public MrpProvisionamento()
        {
            this.MP = new MateriaPrima();
        }
    }
}
