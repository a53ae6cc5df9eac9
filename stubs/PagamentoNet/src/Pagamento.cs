// Stand-in for the PagamentoNet library, written for this suite from what 001_BoletoConector
// calls (no registry serves the library): a payment to a supplier and its payee.
using System;
using System.Collections.Generic;
using BoletoNet;

namespace PagamentoNet
{
    public class Favorecido
    {
        public string Nome { get; set; }
        public string CPFCNPJ { get; set; }
        public string CodigoBanco { get; set; }
        public string Agencia { get; set; }
        public string DigitoAgencia { get; set; }
        public string Conta { get; set; }
        public string DigitoConta { get; set; }
        public Endereco Endereco { get; set; } = new Endereco();
    }

    public class Pagamentos : List<Pagamento> { }

    public class Pagamento
    {
        public Banco Banco { get; set; }
        public Cedente Cedente { get; set; }
        public Favorecido Favorecido { get; set; }
        public ContaBancaria ContaBancaria { get; set; } = new ContaBancaria();
        public string NumeroDocumento { get; set; }
        public string NossoNumero { get; set; }
        public string LinhaDigitavel { get; set; }
        public CodigoBarra CodigoBarra { get; } = new CodigoBarra();
        public DateTime DataDocumento { get; set; }
        public DateTime DataVencimento { get; set; }
        public DateTime DataPagamento { get; set; }
        public int Moeda { get; set; }
        public EspecieDocumento EspecieDocumento { get; set; }
        public string TipoModalidade { get; set; }
        /// <summary>Valor do documento.</summary>
        public decimal ValorCobrado { get; set; }
        public string CodJurosMora { get; set; }
        public decimal ValorDesconto { get; set; }
        /// <summary>Valor a pagar.</summary>
        public decimal ValorPagamento { get; set; }
        public bool EmRemessa { get; set; }
        /// <summary>"J" boleto, "O" conta com código de barras, outro: crédito ao favorecido (segmentos A e B).</summary>
        public string Segmento { get; set; }
        public Remessa Remessa { get; set; }
    }
}
