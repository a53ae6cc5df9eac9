// Stand-in for the BoletoNet library, written for this suite from what 001_BoletoConector calls
// (no registry serves the library): the remittance file written from the slips.
//
// CNAB 240 (FEBRABAN): file header, one batch (header, segments P and Q for each slip, trailer),
// file trailer. P carries the nosso número with its DV (38-57), the document number, due date,
// value, kind, acceptance, daily interest, discount, the company's control number (196-220) and
// the protest code and days; Q the payer.
// CNAB 400 (this stand-in's one layout for every bank): header "01REMESSA"; one detail "1" per
// slip: beneficiary's CPF/CNPJ 004-017, agency 018-021+DV 022, account 023-030+DV 031, control
// number 038-062, nosso número 063-082 and its DV 083, carteira 084-086, movement 109-110,
// document 111-120, due date 121-126, value 127-139, bank 140-142, kind 148-149, acceptance 150,
// issue date 151-156, instructions 157-160, daily interest 161-173, discount date and value
// 174-192, payer 219-351, protest days 392-393; trailer "9". The record number is at 395-400.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace BoletoNet
{
    public class ArquivoRemessa
    {
        private readonly TipoArquivo tipoArquivo;

        public ArquivoRemessa(TipoArquivo tipoArquivo) { this.tipoArquivo = tipoArquivo; }

        /// <summary>Escreve o arquivo no stream e o fecha.</summary>
        public void GerarArquivoRemessa(string numeroConvenio, Banco banco, Cedente cedente, Boletos boletos, Stream arquivo, int numeroArquivoRemessa, string versaoLayout)
        {
            if (tipoArquivo != TipoArquivo.CNAB240 && tipoArquivo != TipoArquivo.CNAB400)
                throw new NotImplementedException("Arquivo de remessa " + tipoArquivo + " não implementado.");
            using (var escritor = new StreamWriter(arquivo, Encoding.ASCII) { NewLine = "\r\n" })
            {
                if (tipoArquivo == TipoArquivo.CNAB240)
                    EscreverCNAB240(escritor, banco, cedente, boletos, numeroArquivoRemessa, versaoLayout);
                else
                    EscreverCNAB400(escritor, banco, cedente, boletos, numeroArquivoRemessa);
            }
        }

        /// <summary>Header de arquivo CNAB 240 da empresa (143: 1 remessa, 2 retorno), usado também pelos pagamentos.</summary>
        internal static string HeaderArquivoCNAB240(Banco banco, Cedente cedente, int numeroArquivo, string versaoLayout)
        {
            var conta = cedente.ContaBancaria;
            return new Registro(240).Put(1, banco.Codigo.ToString("000")).Put(4, "00000").Put(18, Cnab.TipoInscricao(cedente.CPFCNPJ).ToString())
                .Put(19, Cnab.Num(cedente.CPFCNPJ, 14)).Put(33, Cnab.Alfa(cedente.Convenio > 0 ? cedente.Convenio.ToString() : cedente.Codigo, 20))
                .Put(53, Cnab.Num(conta.Agencia, 5)).Put(58, Cnab.Alfa(conta.DigitoAgencia, 1)).Put(59, Cnab.Num(conta.Conta, 12)).Put(71, Cnab.Alfa(conta.DigitoConta, 1))
                .Put(73, Cnab.Alfa(cedente.Nome, 30)).Put(103, Cnab.Alfa(banco.Nome, 30)).Put(143, "1").Put(144, DateTime.Now.ToString("ddMMyyyyHHmmss"))
                .Put(158, Cnab.Num(numeroArquivo.ToString(), 6)).Put(164, Cnab.Num(string.IsNullOrEmpty(versaoLayout) ? "087" : versaoLayout, 3)).Put(167, "00000").ToString();
        }

        /// <summary>Começo comum dos registros de lote CNAB 240: banco, lote, tipo (1 header, 3 detalhe, 5 trailer).</summary>
        internal static Registro RegistroLote(Banco banco, int lote, char tipo) => new Registro(240).Put(1, banco.Codigo.ToString("000")).Put(4, lote.ToString("0000")).Put(8, tipo.ToString());

        internal static string TrailerArquivoCNAB240(Banco banco, int lotes, int registros) =>
            new Registro(240).Put(1, banco.Codigo.ToString("000")).Put(4, "99999").Put(18, lotes.ToString("000000")).Put(24, registros.ToString("000000")).Put(30, "000000").ToString();

        /// <summary>
        /// Every bank gets the same CNAB 240 records here, with only its code and name varying. The
        /// library instead has each bank class write its own header, detail and trailer records.
        /// </summary>
        private static void EscreverCNAB240(StreamWriter escritor, Banco banco, Cedente cedente, Boletos boletos, int numeroArquivo, string versaoLayout)
        {
            var conta = cedente.ContaBancaria;
            escritor.WriteLine(HeaderArquivoCNAB240(banco, cedente, numeroArquivo, versaoLayout));
            escritor.WriteLine(RegistroLote(banco, 1, '1').Put(9, "R01").Put(14, "045").Put(18, Cnab.TipoInscricao(cedente.CPFCNPJ).ToString())
                .Put(19, Cnab.Num(cedente.CPFCNPJ, 15)).Put(34, Cnab.Alfa(cedente.Convenio > 0 ? cedente.Convenio.ToString() : cedente.Codigo, 20))
                .Put(54, Cnab.Num(conta.Agencia, 5)).Put(59, Cnab.Alfa(conta.DigitoAgencia, 1)).Put(60, Cnab.Num(conta.Conta, 12)).Put(72, Cnab.Alfa(conta.DigitoConta, 1))
                .Put(74, Cnab.Alfa(cedente.Nome, 30)).Put(184, Cnab.Num(numeroArquivo.ToString(), 8)).Put(192, DateTime.Now.ToString("ddMMyyyy")).Put(200, "00000000"));
            int registro = 0;
            foreach (Boleto b in boletos)
            {
                var (nossoNumero, dv) = banco.NossoNumero(b);
                string movimento = Cnab.Num(b.Remessa?.CodigoOcorrencia ?? "01", 2);
                escritor.WriteLine(RegistroLote(banco, 1, '3').Put(9, (++registro).ToString("00000")).Put(14, "P").Put(16, movimento)
                    .Put(18, Cnab.Num(conta.Agencia, 5)).Put(23, Cnab.Alfa(conta.DigitoAgencia, 1)).Put(24, Cnab.Num(conta.Conta, 12)).Put(36, Cnab.Alfa(conta.DigitoConta, 1))
                    .Put(38, Cnab.Alfa(nossoNumero + dv, 20)).Put(58, "11").Put(60, Cnab.Alfa(b.Remessa?.TipoDocumento ?? "1", 1)).Put(61, "22")
                    .Put(63, Cnab.Alfa(b.NumeroDocumento, 15)).Put(78, Cnab.Data(b.DataVencimento, "ddMMyyyy")).Put(86, Cnab.Num(b.ValorBoleto, 15))
                    .Put(101, "000000").Put(107, Cnab.Num(b.EspecieDocumento?.Codigo, 2)).Put(109, Aceite(b)).Put(110, Cnab.Data(b.DataDocumento, "ddMMyyyy"))
                    .Put(118, b.JurosMora > 0 ? "1" + Cnab.Data(b.DataVencimento.AddDays(1), "ddMMyyyy") : "300000000").Put(127, Cnab.Num(b.JurosMora, 15))
                    .Put(142, b.ValorDesconto > 0 ? "1" + Cnab.Data(b.DataDesconto, "ddMMyyyy") : "000000000").Put(151, Cnab.Num(b.ValorDesconto, 15))
                    .Put(166, Cnab.Num(0m, 15)).Put(181, Cnab.Num(0m, 15)).Put(196, Cnab.Alfa(b.NumeroControle, 25)).Put(221, Cnab.Num(b.CodigoProtesto, 1))
                    .Put(222, Cnab.Num(b.NumeroDias, 2)).Put(224, "0000").Put(228, "09").Put(230, "0000000000"));
                escritor.WriteLine(RegistroLote(banco, 1, '3').Put(9, (++registro).ToString("00000")).Put(14, "Q").Put(16, movimento)
                    .Put(18, Cnab.TipoInscricao(b.Sacado.CPFCNPJ).ToString()).Put(19, Cnab.Num(b.Sacado.CPFCNPJ, 15)).Put(34, Cnab.Alfa(b.Sacado.Nome, 40))
                    .Put(74, Cnab.Alfa(Endereco(b.Sacado.Endereco), 40)).Put(114, Cnab.Alfa(b.Sacado.Endereco.Bairro, 15)).Put(129, Cnab.Num(b.Sacado.Endereco.CEP, 8))
                    .Put(137, Cnab.Alfa(b.Sacado.Endereco.Cidade, 15)).Put(152, Cnab.Alfa(b.Sacado.Endereco.UF, 2)).Put(154, "0" + new string('0', 15)).Put(210, "000"));
            }
            escritor.WriteLine(RegistroLote(banco, 1, '5').Put(18, (registro + 2).ToString("000000")).Put(24, boletos.Count.ToString("000000"))
                .Put(30, Cnab.Num(boletos.Sum(b => b.ValorBoleto), 17)));
            escritor.WriteLine(TrailerArquivoCNAB240(banco, 1, registro + 4));
        }

        private static void EscreverCNAB400(StreamWriter escritor, Banco banco, Cedente cedente, Boletos boletos, int numeroArquivo)
        {
            var conta = cedente.ContaBancaria;
            int registro = 1;
            escritor.WriteLine(new Registro(400).Put(1, "01REMESSA01").Put(12, Cnab.Alfa("COBRANCA", 15)).Put(27, Cnab.Alfa(cedente.Codigo, 20))
                .Put(47, Cnab.Alfa(cedente.Nome, 30)).Put(77, banco.Codigo.ToString("000")).Put(80, Cnab.Alfa(banco.Nome, 15)).Put(95, DateTime.Now.ToString("ddMMyy"))
                .Put(101, Cnab.Num(numeroArquivo.ToString(), 7)).Put(395, "000001"));
            foreach (Boleto b in boletos)
            {
                var (nossoNumero, dv) = banco.NossoNumero(b);
                var instrucoes = b.Instrucoes.Where(i => i.Codigo > 0).Select(i => Cnab.Num(i.Codigo.ToString(), 2)).Concat(new[] { "00", "00" }).ToArray();
                escritor.WriteLine(new Registro(400).Put(1, "1").Put(2, Cnab.TipoInscricao(cedente.CPFCNPJ).ToString("00")).Put(4, Cnab.Num(cedente.CPFCNPJ, 14))
                    .Put(18, Cnab.Num(conta.Agencia, 4)).Put(22, Cnab.Alfa(conta.DigitoAgencia, 1)).Put(23, Cnab.Num(conta.Conta, 8)).Put(31, Cnab.Alfa(conta.DigitoConta, 1))
                    .Put(38, Cnab.Alfa(b.NumeroControle, 25)).Put(63, Cnab.Alfa(nossoNumero, 20)).Put(83, Cnab.Alfa(dv, 1)).Put(84, Cnab.Num(b.Carteira, 3))
                    .Put(109, Cnab.Num(b.Remessa?.CodigoOcorrencia ?? "01", 2)).Put(111, Cnab.Alfa(b.NumeroDocumento, 10)).Put(121, Cnab.Data(b.DataVencimento, "ddMMyy"))
                    .Put(127, Cnab.Num(b.ValorBoleto, 13)).Put(140, banco.Codigo.ToString("000")).Put(143, "00000").Put(148, Cnab.Num(b.EspecieDocumento?.Codigo, 2))
                    .Put(150, Aceite(b)).Put(151, Cnab.Data(b.DataDocumento, "ddMMyy")).Put(157, instrucoes[0] + instrucoes[1]).Put(161, Cnab.Num(b.JurosMora, 13))
                    .Put(174, Cnab.Data(b.ValorDesconto > 0 ? b.DataDesconto : DateTime.MinValue, "ddMMyy")).Put(180, Cnab.Num(b.ValorDesconto, 13))
                    .Put(193, Cnab.Num(0m, 26)).Put(219, Cnab.TipoInscricao(b.Sacado.CPFCNPJ).ToString("00")).Put(221, Cnab.Num(b.Sacado.CPFCNPJ, 14))
                    .Put(235, Cnab.Alfa(b.Sacado.Nome, 40)).Put(275, Cnab.Alfa(Endereco(b.Sacado.Endereco), 40)).Put(315, Cnab.Alfa(b.Sacado.Endereco.Bairro, 12))
                    .Put(327, Cnab.Num(b.Sacado.Endereco.CEP, 8)).Put(335, Cnab.Alfa(b.Sacado.Endereco.Cidade, 15)).Put(350, Cnab.Alfa(b.Sacado.Endereco.UF, 2))
                    .Put(392, Cnab.Num(b.NumeroDias, 2)).Put(395, (++registro).ToString("000000")));
            }
            escritor.WriteLine(new Registro(400).Put(1, "9").Put(395, (++registro).ToString("000000")));
        }

        private static string Aceite(Boleto b)
        {
            string aceite = (b.Aceite ?? "").Trim().ToUpperInvariant();
            return aceite == "S" || aceite == "A" ? "A" : "N";
        }

        internal static string Endereco(Endereco e) => string.Join(" ", new[] { e.End, e.Numero, e.Complemento }.Where(s => !string.IsNullOrWhiteSpace(s)));
    }
}
