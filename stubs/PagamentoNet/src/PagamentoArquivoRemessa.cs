// Stand-in for the PagamentoNet library, written for this suite from what 001_BoletoConector
// calls (no registry serves the library): the CNAB 240 (FEBRABAN) payment remittance written from
// the payments. One batch per form of entry (service 20, supplier payments): 01 credit in an
// account of the same bank / 41 TED (segments A and B), 30 slip of the same bank / 31 of another
// bank (segment J), 11 bill with barcode (segment O). A: payee's bank, agency, account and name
// 21-73, our document number 74-93, payment date 94-101, value 120-134. B: payee's CPF/CNPJ and
// address, due date, document value and discount. J: barcode 18-61 (from the 47-digit slip line,
// the 48-digit bill line or the 44-digit code), payee, due date, value, discount, interest,
// payment date, paid value, document number 183-202, nosso número 203-222. O: barcode, payee,
// due and payment dates, value, document number 123-142, nosso número 143-162.
using System;
using System.IO;
using System.Linq;
using System.Text;
using BoletoNet;

namespace PagamentoNet
{
    public class PagamentoArquivoRemessa
    {
        private readonly TipoArquivo tipoArquivo;

        public PagamentoArquivoRemessa(TipoArquivo tipoArquivo) { this.tipoArquivo = tipoArquivo; }

        /// <summary>Escreve o arquivo no stream e o fecha.</summary>
        public void GerarArquivoRemessaPagamento(string numeroConvenio, Banco banco, Cedente cedente, Pagamentos pagamentos, Stream arquivo, int numeroArquivoRemessa)
        {
            if (tipoArquivo != TipoArquivo.CNAB240)
                throw new NotImplementedException("Arquivo de remessa de pagamento " + tipoArquivo + " não implementado.");
            var conta = cedente.ContaBancaria;
            var e = cedente.Endereco ?? new Endereco();
            using (var escritor = new StreamWriter(arquivo, Encoding.ASCII) { NewLine = "\r\n" })
            {
                escritor.WriteLine(ArquivoRemessa.HeaderArquivoCNAB240(banco, cedente, numeroArquivoRemessa, "089"));
                int lote = 0, registros = 2;
                foreach (var grupo in pagamentos.GroupBy(p => FormaLancamento(banco, p)))
                {
                    escritor.WriteLine(ArquivoRemessa.RegistroLote(banco, ++lote, '1').Put(9, "C20" + grupo.Key + "045").Put(18, Cnab.TipoInscricao(cedente.CPFCNPJ).ToString())
                        .Put(19, Cnab.Num(cedente.CPFCNPJ, 14)).Put(33, Cnab.Alfa(cedente.Convenio > 0 ? cedente.Convenio.ToString() : cedente.Codigo, 20))
                        .Put(53, Cnab.Num(conta.Agencia, 5)).Put(58, Cnab.Alfa(conta.DigitoAgencia, 1)).Put(59, Cnab.Num(conta.Conta, 12)).Put(71, Cnab.Alfa(conta.DigitoConta, 1))
                        .Put(73, Cnab.Alfa(cedente.Nome, 30)).Put(143, Cnab.Alfa(e.End, 30)).Put(173, Cnab.Num(e.Numero, 5)).Put(178, Cnab.Alfa(e.Complemento, 15))
                        .Put(193, Cnab.Alfa(e.Cidade, 20)).Put(213, Cnab.Num(e.CEP, 8)).Put(221, Cnab.Alfa(e.UF, 2)));
                    int registro = 0;
                    foreach (Pagamento p in grupo)
                    {
                        var f = p.Favorecido;
                        DateTime dataPagamento = p.DataPagamento == DateTime.MinValue ? p.DataVencimento : p.DataPagamento;
                        Registro detalhe = ArquivoRemessa.RegistroLote(banco, lote, '3').Put(9, (++registro).ToString("00000")).Put(15, "000");
                        if (grupo.Key == "30" || grupo.Key == "31")
                            escritor.WriteLine(detalhe.Put(14, "J").Put(18, CodigoBarras(p)).Put(62, Cnab.Alfa(f.Nome, 30)).Put(92, Cnab.Data(p.DataVencimento, "ddMMyyyy"))
                                .Put(100, Cnab.Num(p.ValorCobrado, 15)).Put(115, Cnab.Num(p.ValorDesconto, 15)).Put(130, Cnab.Num(Math.Max(0, p.ValorPagamento - p.ValorCobrado + p.ValorDesconto), 15))
                                .Put(145, Cnab.Data(dataPagamento, "ddMMyyyy")).Put(153, Cnab.Num(p.ValorPagamento, 15)).Put(168, Cnab.Num(0m, 15))
                                .Put(183, Cnab.Alfa(p.NumeroDocumento, 20)).Put(203, Cnab.Alfa(p.NossoNumero, 20)).Put(223, "09"));
                        else if (grupo.Key == "11")
                            escritor.WriteLine(detalhe.Put(14, "O").Put(18, CodigoBarras(p)).Put(62, Cnab.Alfa(f.Nome, 30)).Put(92, Cnab.Data(p.DataVencimento, "ddMMyyyy"))
                                .Put(100, Cnab.Data(dataPagamento, "ddMMyyyy")).Put(108, Cnab.Num(p.ValorPagamento, 15)).Put(123, Cnab.Alfa(p.NumeroDocumento, 20)).Put(143, Cnab.Alfa(p.NossoNumero, 20)));
                        else
                        {
                            var fe = f.Endereco ?? new Endereco();
                            escritor.WriteLine(detalhe.Put(14, "A").Put(18, grupo.Key == "41" ? "018" : "000").Put(21, Cnab.Num(f.CodigoBanco, 3)).Put(24, Cnab.Num(f.Agencia, 5))
                                .Put(29, Cnab.Alfa(f.DigitoAgencia, 1)).Put(30, Cnab.Num(f.Conta, 12)).Put(42, Cnab.Alfa(f.DigitoConta, 1)).Put(44, Cnab.Alfa(f.Nome, 30))
                                .Put(74, Cnab.Alfa(p.NumeroDocumento, 20)).Put(94, Cnab.Data(dataPagamento, "ddMMyyyy")).Put(102, "BRL").Put(105, Cnab.Num(0m, 15))
                                .Put(120, Cnab.Num(p.ValorPagamento, 15)).Put(155, "00000000").Put(163, Cnab.Num(0m, 15)).Put(230, "0"));
                            escritor.WriteLine(ArquivoRemessa.RegistroLote(banco, lote, '3').Put(9, (++registro).ToString("00000")).Put(14, "B")
                                .Put(18, Cnab.TipoInscricao(f.CPFCNPJ).ToString()).Put(19, Cnab.Num(f.CPFCNPJ, 14)).Put(33, Cnab.Alfa(fe.End, 30)).Put(63, Cnab.Num(fe.Numero, 5))
                                .Put(68, Cnab.Alfa(fe.Complemento, 15)).Put(83, Cnab.Alfa(fe.Bairro, 15)).Put(98, Cnab.Alfa(fe.Cidade, 20)).Put(118, Cnab.Num(fe.CEP, 8))
                                .Put(126, Cnab.Alfa(fe.UF, 2)).Put(128, Cnab.Data(p.DataVencimento, "ddMMyyyy")).Put(136, Cnab.Num(p.ValorCobrado, 15))
                                .Put(151, Cnab.Num(0m, 15)).Put(166, Cnab.Num(p.ValorDesconto, 15)).Put(181, Cnab.Num(0m, 30)));
                        }
                    }
                    escritor.WriteLine(ArquivoRemessa.RegistroLote(banco, lote, '5').Put(18, (registro + 2).ToString("000000"))
                        .Put(24, Cnab.Num(grupo.Sum(p => p.ValorPagamento), 18)).Put(42, Cnab.Num("", 24)));
                    registros += registro + 2;
                }
                escritor.WriteLine(ArquivoRemessa.TrailerArquivoCNAB240(banco, lote, registros));
            }
        }

        /// <summary>Forma de lançamento do pagamento, que também dá o segmento.</summary>
        private static string FormaLancamento(Banco banco, Pagamento p)
        {
            if (p.Segmento == "J")
                return CodigoBarras(p).StartsWith(banco.Codigo.ToString("000")) ? "30" : "31";
            if (p.Segmento == "O")
                return "11";
            return Cnab.Num(p.Favorecido.CodigoBanco, 3) == banco.Codigo.ToString("000") ? "01" : "41";
        }

        /// <summary>O código de barras (44): o dado, ou tirado da linha digitável de boleto (47) ou de conta (48, sem os DVs dos blocos).</summary>
        private static string CodigoBarras(Pagamento p)
        {
            string codigo = string.IsNullOrWhiteSpace(p.CodigoBarra.Codigo) ? p.LinhaDigitavel : p.CodigoBarra.Codigo;
            string d = new string((codigo ?? "").Where(char.IsDigit).ToArray());
            if (d.Length == 47)
                return d.Substring(0, 4) + d[32] + d.Substring(33, 14) + d.Substring(4, 5) + d.Substring(10, 10) + d.Substring(21, 10);
            if (d.Length == 48)
                return d.Substring(0, 11) + d.Substring(12, 11) + d.Substring(24, 11) + d.Substring(36, 11);
            return Cnab.Num(d, 44);
        }
    }
}
