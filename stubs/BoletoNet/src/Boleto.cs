// Stand-in for the BoletoNet library, written for this suite from what 001_BoletoConector calls
// (no registry serves the library): the slip and the data it is made of.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("PagamentoNet")]

namespace BoletoNet
{
    public enum TipoArquivo { CNAB240, CNAB400, CBR643, Outro }

    public class Endereco
    {
        public string End { get; set; }
        /// <summary>O mesmo campo que End.</summary>
        public string Logradouro { get => End; set => End = value; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        public string CEP { get; set; }
        public string Email { get; set; }
    }

    public class ContaBancaria
    {
        public string Agencia { get; set; }
        public string DigitoAgencia { get; set; }
        public string Conta { get; set; }
        public string DigitoConta { get; set; }
        public string OperacaConta { get; set; }
    }

    public class Cedente
    {
        public string Codigo { get; set; }
        public int DigitoCedente { get; set; }
        public string CPFCNPJ { get; set; }
        public string Nome { get; set; }
        public string CodigoTransmissao { get; set; }
        public string Carteira { get; set; }
        public string VariacaoCarteira { get; set; }
        public long Convenio { get; set; }
        public ContaBancaria ContaBancaria { get; set; } = new ContaBancaria();
        public Endereco Endereco { get; set; } = new Endereco();
    }

    public class Sacado
    {
        public string Nome { get; set; }
        public string CPFCNPJ { get; set; }
        public Endereco Endereco { get; set; } = new Endereco();
        /// <summary>Textos impressos para o pagador.</summary>
        public List<IInstrucao> Instrucoes { get; } = new List<IInstrucao>();
    }

    public class Carteira
    {
        public Carteira(int codigoBanco) { CodigoBanco = codigoBanco; }
        public int CodigoBanco { get; }
        public int NumeroCarteira { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
    }

    public class EspecieDocumento
    {
        public EspecieDocumento(int codigoBanco, string codigo) { CodigoBanco = codigoBanco; Codigo = codigo; }
        public int CodigoBanco { get; }
        public string Codigo { get; }
    }

    public class CodigoBarra
    {
        public string Codigo { get; set; }
        public string LinhaDigitavel { get; set; }
    }

    /// <summary>Dados de remessa do boleto: tipo de documento e código de ocorrência (movimento).</summary>
    public class Remessa
    {
        public string TipoDocumento { get; set; }
        public string CodigoOcorrencia { get; set; }
    }

    public class DemonstrativoValoresBoleto
    {
        public class GrupoDemonstrativo
        {
            public List<RelatorioValoresBoleto.ItemDemonstrativo> Itens { get; } = new List<RelatorioValoresBoleto.ItemDemonstrativo>();
        }
    }

    public class RelatorioValoresBoleto
    {
        public class ItemDemonstrativo
        {
            public string Descricao { get; set; }
            public string Referencia { get; set; }
            public decimal Valor { get; set; }
        }
    }

    public class Boletos : List<Boleto> { }

    public class Boleto
    {
        public Banco Banco { get; set; }
        public string NumeroControle { get; set; }
        public string NumeroDocumento { get; set; }
        /// <summary>A sequência do nosso número; Banco.FormataNossoNumero põe nela o DV do banco.</summary>
        public string NossoNumero { get; set; }
        public string Carteira { get; set; }
        public string VariacaoCarteira { get; set; }
        public ContaBancaria ContaBancaria { get; set; } = new ContaBancaria();
        public Cedente Cedente { get; set; }
        public Sacado Sacado { get; set; }
        public DateTime DataDocumento { get; set; }
        public DateTime DataVencimento { get; set; }
        public DateTime DataProcessamento { get; set; }
        public DateTime DataDesconto { get; set; }
        public string LocalPagamento { get; set; }
        public int Moeda { get; set; } = 9;
        public decimal QuantidadeMoeda { get; set; }
        public EspecieDocumento EspecieDocumento { get; set; }
        public string Aceite { get; set; }
        public string TipoModalidade { get; set; }
        public int NumeroParcela { get; set; }
        public short ModalidadeCobranca { get; set; }
        public CodigoBarra CodigoBarra { get; } = new CodigoBarra();
        public decimal ValorBoleto { get; set; }
        public string CodJurosMora { get; set; }
        public decimal PercJurosMora { get; set; }
        /// <summary>Juros por dia de atraso.</summary>
        public decimal JurosMora { get; set; }
        public decimal PercMulta { get; set; }
        public decimal ValorDesconto { get; set; }
        public string NumeroDias { get; set; }
        public string CodigoProtesto { get; set; }
        public bool Alterado { get; set; }
        public bool EmRemessa { get; set; }
        public List<DemonstrativoValoresBoleto.GrupoDemonstrativo> Demonstrativos { get; } = new List<DemonstrativoValoresBoleto.GrupoDemonstrativo>();
        public Instrucoes Instrucoes { get; set; } = new Instrucoes();
        public Remessa Remessa { get; set; }

        /// <summary>
        /// Confere os dados sem os quais não há código de barras e calcula o código de barras e a
        /// linha digitável.
        /// </summary>
        public void Valida()
        {
            if (Banco == null) throw new Exception("Banco não informado.");
            if (Cedente == null || Cedente.ContaBancaria == null) throw new Exception("Cedente não informado.");
            if (Sacado == null || string.IsNullOrWhiteSpace(Sacado.Nome)) throw new Exception("Sacado não informado.");
            if (string.IsNullOrWhiteSpace(NossoNumero)) throw new Exception("Nosso número não informado.");
            if (DataVencimento < Banco.DataBaseFator) throw new Exception("Data de vencimento inválida.");
            if (ValorBoleto < 0) throw new Exception("Valor do boleto inválido.");
            Banco.FormataCodigoBarra(this);
            Banco.FormataLinhaDigitavel(this);
        }
    }
}
