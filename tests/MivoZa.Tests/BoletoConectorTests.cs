/*
 * Drives the boleto library's adapters and utilities end to end with hand-built data. Slips are
 * generated from adapters, return files are written as fixed-width lines with Apoio.Linha and
 * parsed back, and a payment remittance is generated, edited into a bank answer and read back as a
 * return. Each test instance owns a unique temporary directory, which is created when the first
 * file is written and deleted with its contents in Dispose. Configuracao points both the
 * remittance and slip directories at that directory, which is where GerarRemessa writes and where
 * the tests read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BoletoConector.Adapters;
using BoletoConector.Utilitarios;
using Xunit;
using static MivoZa.Tests.Apoio;

namespace MivoZa.Tests
{
    /// <summary>
    /// 001_BoletoConector as 009 calls it: the slip from its adapter, the printed slips, the
    /// remittance files, the return files and the supplier payments.
    /// </summary>
    public class BoletoConectorTests : IDisposable
    {
        /// <summary>
        /// A new Guid per instance, and xUnit builds one instance per test, so no two tests share
        /// files.
        /// </summary>
        private readonly string diretorio = Path.Combine(Path.GetTempPath(), "boletoconector-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs after each test; the existence check covers tests that never wrote a file.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(diretorio))
                Directory.Delete(diretorio, true);
        }

        /// <summary>
        /// The defaults match the agency, account and document used in the hand-written return
        /// lines below.
        /// </summary>
        private static BeneficiarioAdapter Beneficiario(string agencia = "3069", string conta = "84725", string codigo = "225631")
        {
            var beneficiario = new BeneficiarioAdapter
            {
                CodigoBeneficiario = codigo, DvBeneficiario = "4", Nome = "Empresa Beneficiária Ltda", CpfCnpj = "11222333000181",
                CodigoAgencia = agencia, DvAgencia = "1", NumeroContaCorrente = conta, DvContaCorrente = "0", TipoPessoa = 2
            };
            beneficiario.Endereco = new EnderecoAdapter { Cep = "01001000", Logradouro = "Praça da Sé", Numero = "1", Bairro = "Sé", Cidade = "São Paulo", Uf = "SP" };
            return beneficiario;
        }

        /// <summary>
        /// Fixes every date and the value 151 so that the barcode and line digits can be asserted;
        /// documento also names the PDF and the payer.
        /// </summary>
        private static BoletoAdapter Boleto(int banco, int carteira, BeneficiarioAdapter beneficiario, long sequencia, long controle, string documento)
        {
            var boleto = new BoletoAdapter
            {
                CodigoBanco = banco, Beneficiario = beneficiario, SequenciaNossoNumero = sequencia, NumeroControle = controle, NumeroDocumento = documento,
                DataDocumento = new DateTime(2025, 2, 10), DataProcessamento = new DateTime(2025, 2, 10), DataVencimento = new DateTime(2025, 3, 10),
                LocalPagamento = "Pagável em qualquer banco", Moeda = "9", Especie = "DM", Aceite = "N", ValorDocumento = 151, CodigoProtesto = "3",
                Juros = 1, Multa = 2, NomeArquivo = documento + ".pdf"
            };
            // Carteira, Pagador and Mensagens are set after the initializer, on objects the
            // adapter already holds.
            boleto.Carteira.Numero = carteira;
            boleto.Pagador.Nome = "Cliente " + documento;
            boleto.Pagador.CpfCnpj = "12345678909";
            boleto.Pagador.Endereco = new EnderecoAdapter { Cep = "20040002", Logradouro = "Rua do Ouvidor", Numero = "50", Bairro = "Centro", Cidade = "Rio de Janeiro", Uf = "RJ" };
            boleto.Mensagens.Add(new MensagemAdapter { Mensagem = "Referente ao pedido " + documento, Referencia = "", Valor = 0 });
            return boleto;
        }

        /// <summary>
        /// The same layout serves both remittance and return, and the remittance sequence is fixed
        /// at 7.
        /// </summary>
        private ConfiguracaoAdapter Configuracao(int banco, string leiaute)
        {
            return new ConfiguracaoAdapter
            {
                CodigoBanco = banco, Beneficiario = Beneficiario(), Carteira = 1, LeiauteRemessa = leiaute, LeiauteRetorno = leiaute, SequenciaArquivoRemessa = 7,
                DiretorioArquivoRemessa = diretorio, DiretorioArquivoBoleto = diretorio, ComprovanteEntregaComum = true, ReciboPagadorComum = true
            };
        }

        /// <summary>
        /// Creates the directory on first use, writes one line per string and returns the full path
        /// for the utilities.
        /// </summary>
        private string Arquivo(string nome, IEnumerable<string> linhas)
        {
            Directory.CreateDirectory(diretorio);
            string caminho = Path.Combine(diretorio, nome);
            File.WriteAllLines(caminho, linhas);
            return caminho;
        }

        [Fact]
        public void BoletoDoAdaptadorTemCodigoDeBarrasLinhaDigitavelENossoNumero()
        {
            var boleto = Boleto(756, 1, Beneficiario(), 5, 1, "NF1");

            // Generates the barcode, then the digitable line, then calls ConsolidarBoleto; the
            // asserts read CodigoBarra, LinhaDigitavel and NossoNumero after all three.
            boleto.GerarCodigoBarras();
            boleto.GerarLinhaDigitavel();
            boleto.ConsolidarBoleto();

            // The adapter's bank, currency and value go into the barcode, the line carries the same
            // due date and value, and the nosso número starts with the sequence in Sicoob's 7 digits.
            Assert.StartsWith("7569", boleto.CodigoBarra);
            // The ten characters from index 9 hold the value 151 with two implied decimals,
            // 0000015100.
            Assert.Equal("0000015100", boleto.CodigoBarra.Substring(9, 10));
            // The last 14 characters of the line equal the barcode's characters at indexes 5 to
            // 18.
            Assert.EndsWith(boleto.CodigoBarra.Substring(5, 14), boleto.LinhaDigitavel);
            Assert.StartsWith("0000005", boleto.NossoNumero);
        }

        [Fact]
        public void RetornoCNAB400DaOTituloLiquidadoEORejeitado()
        {
            // Builds a 400-character detail line in which each pair puts a value at a 1-based
            // position; the asserts read back controle 11, the value 0000000015100 as 151 and the
            // credit date 130325 as 2025-03-13.
            string Detalhe(int ocorrencia, string controle, string nossoNumero, string documento, string pago, string sequencia) =>
                Linha(400, 1, "1" + "02" + "11222333000181" + "3069" + "1" + "00084725" + "0", 38, controle, 63, nossoNumero, 84, "001", 109, ocorrencia.ToString("00"), 111, "120325",
                    117, documento, 147, "100325", 153, "0000000015100", 174, "02", 254, pago, 296, "130325", 302, "120325", 325, "CLIENTE " + documento, 395, sequencia);
            string caminho = Arquivo("retorno400.ret", new[] { Linha(400, 1, "02RETORNO01COBRANCA", 395, "000001"),
                Detalhe(6, "11", "0000005", documento: "NF1", pago: "0000000015100", sequencia: "000002"),
                Detalhe(3, "12", "0000006", documento: "NF2", pago: "0000000000000", sequencia: "000003"), Linha(400, 1, "9", 395, "000004") });

            var consulta = UtilitarioRetorno.ObterRetorno(Configuracao(756, "CNAB400"), caminho);

            // The message is passed along so that a failed parse shows its reason.
            Assert.True(consulta.Retorno.Status, consulta.Retorno.Mensagem);
            var liquidado = consulta.Registros[0];
            // Occurrence 06 for bank 756 maps to BAIXA; the number, species, paid value and credit
            // date all come from the first detail.
            Assert.Equal(EOcorrencia.BAIXA, UtilitarioOcorrencia.ObterTipoOcorrencia(liquidado.Boleto.CodigoBanco, liquidado.CodigoOcorrencia));
            Assert.Equal(11, liquidado.Boleto.NumeroControle);
            Assert.Equal("DM", liquidado.Boleto.Especie);
            Assert.Equal(151, liquidado.ValorPago);
            Assert.Equal(new DateTime(2025, 3, 13), liquidado.DataCredito);
            var rejeitado = consulta.Registros[1];
            Assert.Equal(EOcorrencia.EntradaRejeitada, UtilitarioOcorrencia.ObterTipoOcorrencia(rejeitado.Boleto.CodigoBanco, rejeitado.CodigoOcorrencia));
            // The description joins the two-digit code and its text.
            Assert.Equal("03-Entrada Rejeitada", rejeitado.DescricaoOcorrencia);
            Assert.Equal("NF2", rejeitado.Boleto.NumeroDocumento);
        }

        private static IEnumerable<string> Retorno240(string cnpj)
        {
            // Within one title, the T and U segments share the occurrence, and registro fills the
            // record number at position 9.
            string T(int ocorrencia, string nossoNumero, string documento, string controle, string registro) =>
                Linha(240, 1, "75600013", 9, registro, 14, "T " + ocorrencia.ToString("00"), 38, nossoNumero, 58, "1" + documento, 74, "10032025000000000015100",
                    106, controle, 149, "CLIENTE " + documento, 199, "000000000000250");
            string U(int ocorrencia, string pago, string registro) =>
                Linha(240, 1, "75600013", 9, registro, 14, "U " + ocorrencia.ToString("00"), 78, pago, 138, "1203202513032025");
            // A header carrying the given CNPJ, followed by two titles, each a T segment followed
            // by its U segment.
            return new[] { Linha(240, 1, "75600000", 18, "2" + cnpj, 53, "030691000000084725", 73, "EMPRESA BENEFICIARIA LTDA", 143, "2"),
                T(6, "00000057", "NF1", "11", "00001"), U(6, "000000000015100", "00002"), T(3, "00000061", "NF2", "12", "00003"), U(3, "000000000000000", "00004") };
        }

        [Fact]
        public void RetornoDeLeiauteDesconhecidoOuDeOutroBeneficiarioERecusado()
        {
            var configuracao = Configuracao(756, "CNAB240");

            // Under a CNAB240 configuration, lines of 300 characters, and a file mixing 240- and
            // 400-character lines, both give "Arquivo incompatível!".
            Assert.Equal("Arquivo incompatível!", UtilitarioRetorno.ObterRetorno(configuracao, Arquivo("ret.txt", new[] { Linha(300, 1, "0"), Linha(300, 1, "1") })).Retorno.Mensagem);
            Assert.Equal("Arquivo incompatível!", UtilitarioRetorno.ObterRetorno(configuracao, Arquivo("misto.ret", new[] { Linha(240, 1, "0"), Linha(400, 1, "1") })).Retorno.Mensagem);
            // A well-formed 240 file whose header CNPJ differs from the configured beneficiary's
            // 11222333000181 is refused with this message.
            Assert.Equal("O CNPJ ou CPF do retorno é diferente do CNPJ ou CPF do Beneficiario",
                UtilitarioRetorno.ObterRetorno(configuracao, Arquivo("outro.ret", Retorno240("99888777000166"))).Retorno.Mensagem);
            // A file that is not there is refused in the result, for slips and for payments.
            Assert.False(UtilitarioRetorno.ObterRetorno(configuracao, Path.Combine(diretorio, "nenhum.ret")).Retorno.Status);
            Assert.False(UtilitarioRetornoPagamento.ObterRetorno(configuracao, Path.Combine(diretorio, "nenhum.ret")).Retorno.Status);
        }

        /// <summary>
        /// The same occurrence code maps differently by bank: 9 is BaixaManualPagoBanco for 104 but
        /// Outros for 1.
        /// </summary>
        [Theory]
        [InlineData(341, 8, EOcorrencia.INSTPROTESTO)]
        [InlineData(237, 15, EOcorrencia.LiquidacaoEmCartorio)]
        [InlineData(33, 17, EOcorrencia.LiquidaçãoSemRegistro)]
        [InlineData(748, 2, EOcorrencia.ENTRADACONF)]
        [InlineData(104, 9, EOcorrencia.BaixaManualPagoBanco)]
        [InlineData(1, 9, EOcorrencia.Outros)]
        [InlineData(274, 6, EOcorrencia.DEBITOTARIFA)]
        public void OcorrenciaDependeDoBanco(int banco, int codigo, EOcorrencia ocorrencia)
        {
            Assert.Equal(ocorrencia, UtilitarioOcorrencia.ObterTipoOcorrencia(banco, codigo));
        }

        [Fact]
        public void RemessaDePagamentoEOSeuRetorno()
        {
            var configuracao = Configuracao(756, "CNAB240");
            // A local factory sharing the value 151, additions of 2 and a discount of 1, with the
            // configured beneficiary as the payer.
            PagamentoAdapter Pagamento(string segmento, string documento, FavorecidoAdapter favorecido) => new PagamentoAdapter
            {
                CodigoBanco = 756, Pagador = configuracao.Beneficiario, Favorecido = favorecido, Segmento = segmento, NumeroDocumento = documento, Especie = "DM",
                DataVencimento = new DateTime(2025, 3, 10), DataPagamento = new DateTime(2025, 3, 10), ValorDocumento = 151, Acrescimos = 2, Desconto = 1
            };
            // Segment J pays a slip by its digitable line, while segment A is a transfer carrying
            // bank details.
            var boleto = Pagamento("J", "DP-10", new FavorecidoAdapter { Nome = "Fornecedor Um", CpfCnpj = "33444555000100", Banco = "341" });
            boleto.LinhaDigitavel = "34191.09008 00012.380051 71234.570001 5 10160000015100";
            boleto.NossoNumero = "000001238";
            var transferencia = Pagamento("A", "DP-11", new FavorecidoAdapter { Nome = "Fornecedor Dois", CpfCnpj = "12345678909", Banco = "237", Agencia = "1234", AgenciaDV = "5", Conta = "98765", ContaDV = "4", Endereco = "Rua B", Cidade = "Niterói", Uf = "RJ", Cep = "24020000" });

            // Writes RM1003.rem into the configured directory; the name is passed without its
            // extension.
            var retorno = UtilitarioPagamento.GerarRemessa(new List<PagamentoAdapter> { boleto, transferencia }, configuracao, "RM1003");

            Assert.True(retorno.Status, retorno.Mensagem);
            string[] remessa = File.ReadAllLines(Path.Combine(diretorio, "RM1003.rem"));
            // Takes the file header (character 8 is '0') and each detail record (character 8 is
            // '3') by its letter at position 14, which gives 0, J, A, then B.
            Assert.Equal("0JAB", new string(remessa.Where(l => l[7] == '0' || l[7] == '3').Select(l => l[7] == '0' ? '0' : l[13]).ToArray()));
            // The J record carries 44 characters from index 17 taken from the digitable line, and
            // the paid value 151 + 2 - 1 = 152 as 000000000015200, with the discount 1.00 at index
            // 114 and the additions 2.00 at index 129.
            Assert.Contains(remessa, l => l[13] == 'J' && l.Substring(17, 44) == "34195101600000151001090000012380057123457000" && l.Substring(152, 15) == "000000000015200"
                && l.Substring(114, 15) == "000000000000100" && l.Substring(129, 15) == "000000000000200");
            // The bank answers with the same records: the slip paid ("00"), the transfer refused ("AG").
            var resposta = remessa.Select(l => l[7] == '3' && l[13] != 'B' ? l.Substring(0, 230) + (l[13] == 'J' ? "00" : "AG") + l.Substring(232) : l);

            var consulta = UtilitarioRetornoPagamento.ObterRetorno(configuracao, Arquivo("RM1003.ret", resposta));

            Assert.True(consulta.Retorno.Status, consulta.Retorno.Mensagem);
            var pago = consulta.Registros.Single(r => r.Pagamento.NumeroDocumento == "DP-10");
            // The paid record maps to Liquidação, and its value of 152 equals the total the
            // remittance wrote.
            Assert.Equal(EOcorrencia.Liquidação, UtilitarioOcorrencia.ObterTipoOcorrencia(pago.Boleto.CodigoBanco, pago.CodigoOcorrencia));
            Assert.Equal("DP-10", pago.Boleto.NumeroDocumento);
            // The paid record's beneficiary document is that of the configured payer.
            Assert.Equal("11222333000181", pago.Boleto.Beneficiario.CpfCnpj);
            Assert.Equal(152, pago.ValorPago);
            var recusado = consulta.Registros.Single(r => r.Pagamento.NumeroDocumento == "DP-11");
            // The refusal code is appended in parentheses to the rejected-entry description.
            Assert.Equal("03-Entrada Rejeitada (AG)", recusado.DescricaoOcorrencia);
            Assert.Equal(EOcorrencia.EntradaRejeitada, UtilitarioOcorrencia.ObterTipoOcorrencia(recusado.Boleto.CodigoBanco, recusado.CodigoOcorrencia));
        }
    }
}
