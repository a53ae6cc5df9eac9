/*
 * Holds one line of a NotaFiscal: an item code, a quantity, a unit price and several tax, discount
 * and total amounts as doubles, plus Bonificacao as a string; nothing here computes the totals or
 * checks that they agree.
 */
namespace ExportadorDeDados.DominioProblema.NeoGrid.Movimentacoes
{
    public class ItemNotaFiscal
    {
        public string CodigoItem { get; set; }
        public double QuantidadeVendida { get; set; }
        public double PrecoUnitario { get; set; }
        public string Bonificacao { get; set; }
        public double ValorTotalBruto { get; set; }
        public double ValorTotalLiquido { get; set; }
        public double ValorIPI { get; set; }
        public double ValorPISConfins { get; set; }
        public double ValorSubstituicao { get; set; }
        public double ValorIMCS { get; set; }
        public double ValorDescontos { get; set; }
    }
}
