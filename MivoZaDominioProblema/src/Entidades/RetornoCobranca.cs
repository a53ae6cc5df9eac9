using System;

namespace MivoZa.DominioProblema.Entidades
{
    /// <summary>
    /// Um registro de um arquivo de retorno do banco: a ocorrência, suas datas e valores, e o
    /// boleto (ou pagamento) a que se refere.
    /// </summary>
    public class RetornoCobranca
    {
        public RetornoCobranca()
        {
            Boleto = new Boleto();
        }

        public Boleto Boleto { get; set; }
        public Pagamento Pagamento { get; set; }
        public int CodigoOcorrencia { get; set; }
        public string DescricaoOcorrencia { get; set; }
        public DateTime DataOcorrencia { get; set; }
        public DateTime DataLiquidacao { get; set; }
        public DateTime DataCredito { get; set; }
        public double ValorAbatimento { get; set; }
        public double ValorDescontos { get; set; }
        public double ValorDespesas { get; set; }
        public double ValorJurosMulta { get; set; }
        public double ValorOutrasDespesas { get; set; }
        public double ValorOutrosCreditos { get; set; }
        public double ValorTaxas { get; set; }
        public double ValorTitulo { get; set; }
        public double ValorPago { get; set; }
    }
}
