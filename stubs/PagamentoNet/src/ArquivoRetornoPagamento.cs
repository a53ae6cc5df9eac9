// Stand-in for the PagamentoNet library, written for this suite from what 001_BoletoConector
// calls (no registry serves the library): the CNAB 240 payment return read back. Each segment A,
// J or O (positions as in the remittance) becomes one detail in the shape of the slip return
// (BoletoNet.DetalheRetornoCNAB240, with the file header): payee's name, our document number
// (also as the company's control number), nosso número, the date and value to pay, the date and
// value paid; the FEBRABAN occurrence at 231-232 as the movement: 00 (paid) -> 06 Liquidação,
// BD (scheduled) -> 02 Entrada Confirmada, any other -> 03 Entrada Rejeitada (with the code).
using System.Collections.Generic;
using System.IO;
using BoletoNet;

namespace PagamentoNet
{
    public class DetalheRetornoPagamento : DetalheRetornoCNAB240 { }

    public class ArquivoRetornoPagamento
    {
        public List<DetalheRetornoPagamento> ListaDetalhes { get; } = new List<DetalheRetornoPagamento>();

        public void LerArquivoRetorno(Banco banco, Stream arquivo)
        {
            HeaderRetornoCNAB240 header = null;
            foreach (string l in Cnab240Leitor.Linhas(arquivo))
            {
                if (Cnab240Leitor.Header(l, ref header) || l.Length < 240 || l[7] != '3' || "AJO".IndexOf(l[13]) < 0)
                    continue;
                string ocorrencia = Cnab.Campo(l, 231, 232);
                var t = new SegmentoTRetorno
                {
                    CodigoBanco = (int)Cnab.Inteiro(l, 1, 3),
                    CodigoMovimento = new CodigoMovimento(ocorrencia == "00" ? 6 : ocorrencia == "BD" ? 2 : 3, ocorrencia == "00" || ocorrencia == "BD" ? null : ocorrencia)
                };
                var u = new SegmentoURetorno();
                if (l[13] == 'A')
                {
                    t.NomeSacado = Cnab.Campo(l, 44, 73).Trim();
                    t.NumeroDocumento = Cnab.Campo(l, 74, 93).Trim();
                    t.DataVencimento = Cnab.Data(l, 94, 101);
                    t.ValorTitulo = Cnab.Valor(l, 120, 134);
                    t.NossoNumero = Cnab.Campo(l, 135, 154).Trim();
                    u.DataOcorrencia = u.DataCredito = Cnab.Data(l, 155, 162);
                    u.ValorPagoPeloSacado = Cnab.Valor(l, 163, 177);
                }
                else if (l[13] == 'J')
                {
                    t.NomeSacado = Cnab.Campo(l, 62, 91).Trim();
                    t.DataVencimento = Cnab.Data(l, 92, 99);
                    t.ValorTitulo = Cnab.Valor(l, 100, 114);
                    u.ValorDescontoConcedido = Cnab.Valor(l, 115, 129);
                    u.JurosMultaEncargos = Cnab.Valor(l, 130, 144);
                    u.DataOcorrencia = u.DataCredito = Cnab.Data(l, 145, 152);
                    u.ValorPagoPeloSacado = Cnab.Valor(l, 153, 167);
                    t.NumeroDocumento = Cnab.Campo(l, 183, 202).Trim();
                    t.NossoNumero = Cnab.Campo(l, 203, 222).Trim();
                }
                else
                {
                    t.NomeSacado = Cnab.Campo(l, 62, 91).Trim();
                    t.DataVencimento = Cnab.Data(l, 92, 99);
                    u.DataOcorrencia = u.DataCredito = Cnab.Data(l, 100, 107);
                    t.ValorTitulo = u.ValorPagoPeloSacado = Cnab.Valor(l, 108, 122);
                    t.NumeroDocumento = Cnab.Campo(l, 123, 142).Trim();
                    t.NossoNumero = Cnab.Campo(l, 143, 162).Trim();
                }
                t.IdentificacaoTituloEmpresa = t.NumeroDocumento;
                ListaDetalhes.Add(new DetalheRetornoPagamento { HeaderArquivo = header, SegmentoT = t, SegmentoU = u });
            }
        }
    }
}
