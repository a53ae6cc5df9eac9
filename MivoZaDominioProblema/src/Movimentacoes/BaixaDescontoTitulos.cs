using GalraRex.DominioProblema.Financeiro;
using System;

namespace MivoZa.DominioProblema.Movimentações
{
    /// <summary>
    /// Totais dos títulos selecionados num retorno para baixa ou desconto.
    /// </summary>
    public class TotaisBaixaDesconto
    {
        public int QuantidadeBoletos { get; set; }
        public double TotalJurosMulta { get; set; }
        public double TotalDescontos { get; set; }
        public double TotalTaxas { get; set; }
        public double TotalGeral { get; set; }
    }

    /// <summary>
    /// Fechamento de uma baixa ou de um desconto de títulos: data, caixa do lançamento, portador
    /// (no desconto), histórico e os totais.
    /// </summary>
    public class BaixaDescontoTitulos
    {
        public BaixaDescontoTitulos()
        {
            DataBaixa = DateTime.Today;
            Totais = new TotaisBaixaDesconto();
        }

        public DateTime DataBaixa { get; set; }
        public ETipoCaixa TipoCaixa { get; set; }
        public long CodigoCaixa { get; set; }
        public long CodigoPortador { get; set; }
        public string NomePortador { get; set; }
        public string Historico { get; set; }
        public TotaisBaixaDesconto Totais { get; set; }
    }
}
