using System;
using System.Collections.Generic;

namespace MivoZa.DominioProblema.Entidades
{
    /// <summary>
    /// Arquivo de remessa gerado para o banco, com os boletos (cobrança) ou pagamentos que leva.
    /// </summary>
    public class Remessa
    {
        public Remessa()
        {
            Boletos = new List<Boleto>();
            Pagamentos = new List<Pagamento>();
        }

        public long Codigo { get; set; }
        public DateTime DataGeracao { get; set; }
        public string NomeArquivo { get; set; }
        public ConfiguracaoBoleto ConfiguracaoBoleto { get; set; }
        public ConfiguracaoPagamento ConfiguracaoPagamento { get; set; }
        public List<Boleto> Boletos { get; set; }
        public List<Pagamento> Pagamentos { get; set; }
    }
}
