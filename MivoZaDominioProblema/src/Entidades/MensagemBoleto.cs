namespace MivoZa.DominioProblema.Entidades
{
    /// <summary>
    /// Mensagem impressa num boleto, com a referência e o valor a que se refere.
    /// </summary>
    public class MensagemBoleto
    {
        public long Codigo { get; set; }
        public long CodigoBoleto { get; set; }
        public string Mensagem { get; set; }
        public string ReferenciaLivre { get; set; }

        /// <summary>A mesma referência (coluna referencia), pelo nome com que é gravada.</summary>
        public string Referencia
        {
            get { return ReferenciaLivre; }
            set { ReferenciaLivre = value; }
        }

        public double Valor { get; set; }
    }
}
