using GalraRex.DominioProblema.Enumeradores;

namespace GalraRex.DominioProblema.Movimentacao
{
    /// <summary>
    /// One colour/size (grade) line of a stock movement: rows sharing Codigo belong to one movement;
    /// CodigoCaracteristica is the colour/size of the product (tb_caracteristica_produto).
    /// </summary>
    public class MovimentoCaracteristicaProduto
    {
        public long Codigo { get; set; }
        public long CodigoCaracteristica { get; set; }
        public decimal Quantidade { get; set; }
        public EStatusMovimentoCaracteristica Status { get; set; }
        public long CodigoEmpresa { get; set; }
    }
}
