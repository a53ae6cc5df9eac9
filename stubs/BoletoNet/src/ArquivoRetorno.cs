// Stand-in for the BoletoNet library, written for this suite from what 001_BoletoConector calls
// (no registry serves the library): the bank's return file read back into its details.
//
// CNAB 400 (this stand-in's layout, the remittance's identification echoed): detail "1":
// inscription type 002-003 and number 004-017, agency 018-021+DV 022, account 023-030+DV 031,
// control number 038-062, nosso número 063-082 and its DV 083, carteira 084-086, movement
// 109-110, movement date 111-116, document 117-126, due date 147-152, title value 153-165,
// kind 174-175, fee 176-188, other expenses 189-201, interest 202-214, fine 215-227, rebate
// 228-240, discount 241-253, paid 254-266, other credits 267-279, collection expense 280-292,
// credit date 296-301, settlement date 302-307, payer 325-354. Header and trailer are skipped.
// CNAB 240 (FEBRABAN): file header "0" (inscription 18-32, agency 53-58, account 59-71, name
// 73-102); segment T (movement 16-17, nosso número 38-57, carteira 58, document 59-73, due date
// 74-81, value 82-96, company's control number 106-130, payer 149-188, fee 199-213) and the
// segment U that follows it (interest/fine 18-32, discount 33-47, rebate 48-62, paid 78-92, other
// expenses 108-122, other credits 123-137, movement date 138-145, credit date 146-153).
// Movement descriptions read "NN-Text" (e.g. "02-Entrada Confirmada").
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BoletoNet
{
    public class DetalheRetorno
    {
        public int CodigoBanco { get; set; }
        public int CodigoInscricao { get; set; }
        public string NumeroInscricao { get; set; }
        public int AgenciaCobradora { get; set; }
        public int DACAgenciaCobradora { get; set; }
        public long ContaCorrente { get; set; }
        public int DACConta { get; set; }
        public string NumeroControle { get; set; }
        public string NossoNumero { get; set; }
        public string NossoNumeroComDV { get; set; }
        public string Carteira { get; set; }
        public int CodigoOcorrencia { get; set; }
        public string DescricaoOcorrencia { get; set; }
        public DateTime DataOcorrencia { get; set; }
        public string NumeroDocumento { get; set; }
        public DateTime DataVencimento { get; set; }
        public decimal ValorTitulo { get; set; }
        public int Especie { get; set; }
        public decimal TarifaCobranca { get; set; }
        public decimal OutrasDespesas { get; set; }
        public decimal JurosMora { get; set; }
        public decimal ValorMulta { get; set; }
        public decimal ValorAbatimento { get; set; }
        public decimal Descontos { get; set; }
        public decimal ValorPago { get; set; }
        public decimal OutrosCreditos { get; set; }
        public decimal DespeasaDeCobranca { get; set; }
        public DateTime DataCredito { get; set; }
        public DateTime DataLiquidacao { get; set; }
        public string NomeSacado { get; set; }
    }

    public class ArquivoRetornoCNAB400
    {
        public List<DetalheRetorno> ListaDetalhe { get; } = new List<DetalheRetorno>();

        public void LerArquivoRetorno(Banco banco, Stream arquivo)
        {
            // Each bank's return is read with one fixed 400-position layout here, with the bank
            // used only for CodigoBanco. In the library, each bank class reads its own detail
            // layout.
            foreach (string l in Cnab240Leitor.Linhas(arquivo))
            {
                if (l.Length < 400 || l[0] != '1')
                    continue;
                int ocorrencia = (int)Cnab.Inteiro(l, 109, 110);
                string nossoNumero = Cnab.Campo(l, 63, 82).Trim();
                ListaDetalhe.Add(new DetalheRetorno
                {
                    CodigoBanco = banco.Codigo,
                    CodigoInscricao = (int)Cnab.Inteiro(l, 2, 3),
                    NumeroInscricao = Cnab.Campo(l, 4, 17),
                    AgenciaCobradora = (int)Cnab.Inteiro(l, 18, 21),
                    DACAgenciaCobradora = (int)Cnab.Inteiro(l, 22, 22),
                    ContaCorrente = Cnab.Inteiro(l, 23, 30),
                    DACConta = (int)Cnab.Inteiro(l, 31, 31),
                    NumeroControle = Cnab.Campo(l, 38, 62).Trim(),
                    NossoNumero = nossoNumero,
                    NossoNumeroComDV = nossoNumero + Cnab.Campo(l, 83, 83).Trim(),
                    Carteira = Cnab.Inteiro(l, 84, 86).ToString(),
                    CodigoOcorrencia = ocorrencia,
                    DescricaoOcorrencia = Cnab.DescricaoOcorrencia(ocorrencia),
                    DataOcorrencia = Cnab.Data(l, 111, 116),
                    NumeroDocumento = Cnab.Campo(l, 117, 126).Trim(),
                    DataVencimento = Cnab.Data(l, 147, 152),
                    ValorTitulo = Cnab.Valor(l, 153, 165),
                    Especie = (int)Cnab.Inteiro(l, 174, 175),
                    TarifaCobranca = Cnab.Valor(l, 176, 188),
                    OutrasDespesas = Cnab.Valor(l, 189, 201),
                    JurosMora = Cnab.Valor(l, 202, 214),
                    ValorMulta = Cnab.Valor(l, 215, 227),
                    ValorAbatimento = Cnab.Valor(l, 228, 240),
                    Descontos = Cnab.Valor(l, 241, 253),
                    ValorPago = Cnab.Valor(l, 254, 266),
                    OutrosCreditos = Cnab.Valor(l, 267, 279),
                    DespeasaDeCobranca = Cnab.Valor(l, 280, 292),
                    DataCredito = Cnab.Data(l, 296, 301),
                    DataLiquidacao = Cnab.Data(l, 302, 307),
                    NomeSacado = Cnab.Campo(l, 325, 354).Trim()
                });
            }
        }
    }

    public class HeaderRetornoCNAB240
    {
        public int TipoPessoa { get; set; }
        public string CpfCnpj { get; set; }
        public int CodigoAgencia { get; set; }
        public string DvAgencia { get; set; }
        public long NumeroContaCorrente { get; set; }
        public string DvContaCorrente { get; set; }
        public string Nome { get; set; }
    }

    public class CodigoMovimento
    {
        public CodigoMovimento(int codigo, string ocorrenciaBanco = null)
        {
            Codigo = codigo;
            Descricao = Cnab.DescricaoOcorrencia(codigo) + (string.IsNullOrWhiteSpace(ocorrenciaBanco) ? "" : " (" + ocorrenciaBanco.Trim() + ")");
        }
        public int Codigo { get; }
        public string Descricao { get; }
    }

    public class SegmentoTRetorno
    {
        public int CodigoBanco { get; set; }
        public CodigoMovimento CodigoMovimento { get; set; }
        public string NossoNumero { get; set; }
        public int CodigoCarteira { get; set; }
        public string NumeroDocumento { get; set; }
        public DateTime DataVencimento { get; set; }
        public decimal ValorTitulo { get; set; }
        public string IdentificacaoTituloEmpresa { get; set; }
        public string NomeSacado { get; set; }
        public decimal ValorTarifas { get; set; }
    }

    public class SegmentoURetorno
    {
        public decimal JurosMultaEncargos { get; set; }
        public decimal ValorDescontoConcedido { get; set; }
        public decimal ValorAbatimentoConcedido { get; set; }
        public decimal ValorPagoPeloSacado { get; set; }
        public decimal ValorOutrasDespesas { get; set; }
        public decimal ValorOutrosCreditos { get; set; }
        public DateTime DataOcorrencia { get; set; }
        public DateTime DataCredito { get; set; }
    }

    public class DetalheRetornoCNAB240
    {
        public HeaderRetornoCNAB240 HeaderArquivo { get; set; }
        public SegmentoTRetorno SegmentoT { get; set; } = new SegmentoTRetorno();
        public SegmentoURetorno SegmentoU { get; set; } = new SegmentoURetorno();
    }

    public class ArquivoRetornoCNAB240
    {
        public List<DetalheRetornoCNAB240> ListaDetalhes { get; } = new List<DetalheRetornoCNAB240>();

        public void LerArquivoRetorno(Banco banco, Stream arquivo)
        {
            HeaderRetornoCNAB240 header = null;
            foreach (string l in Cnab240Leitor.Linhas(arquivo))
            {
                if (Cnab240Leitor.Header(l, ref header) || l.Length < 240 || l[7] != '3')
                    continue;
                if (l[13] == 'T')
                    ListaDetalhes.Add(new DetalheRetornoCNAB240
                    {
                        HeaderArquivo = header,
                        SegmentoT = new SegmentoTRetorno
                        {
                            CodigoBanco = (int)Cnab.Inteiro(l, 1, 3),
                            CodigoMovimento = new CodigoMovimento((int)Cnab.Inteiro(l, 16, 17)),
                            NossoNumero = Cnab.Campo(l, 38, 57).Trim(),
                            CodigoCarteira = (int)Cnab.Inteiro(l, 58, 58),
                            NumeroDocumento = Cnab.Campo(l, 59, 73).Trim(),
                            DataVencimento = Cnab.Data(l, 74, 81),
                            ValorTitulo = Cnab.Valor(l, 82, 96),
                            IdentificacaoTituloEmpresa = Cnab.Campo(l, 106, 130).Trim(),
                            NomeSacado = Cnab.Campo(l, 149, 188).Trim(),
                            ValorTarifas = Cnab.Valor(l, 199, 213)
                        }
                    });
                else if (l[13] == 'U' && ListaDetalhes.Count > 0)
                    ListaDetalhes[ListaDetalhes.Count - 1].SegmentoU = new SegmentoURetorno
                    {
                        JurosMultaEncargos = Cnab.Valor(l, 18, 32),
                        ValorDescontoConcedido = Cnab.Valor(l, 33, 47),
                        ValorAbatimentoConcedido = Cnab.Valor(l, 48, 62),
                        ValorPagoPeloSacado = Cnab.Valor(l, 78, 92),
                        ValorOutrasDespesas = Cnab.Valor(l, 108, 122),
                        ValorOutrosCreditos = Cnab.Valor(l, 123, 137),
                        DataOcorrencia = Cnab.Data(l, 138, 145),
                        DataCredito = Cnab.Data(l, 146, 153)
                    };
            }
        }
    }

    /// <summary>Leitura de linhas e do header de arquivo CNAB 240, usada também pelo retorno de pagamentos.</summary>
    internal static class Cnab240Leitor
    {
        /// <summary>As linhas do arquivo; o stream é fechado no fim.</summary>
        internal static IEnumerable<string> Linhas(Stream arquivo)
        {
            using (var leitor = new StreamReader(arquivo, Encoding.GetEncoding("ISO-8859-1")))
                for (string linha; (linha = leitor.ReadLine()) != null;)
                    yield return linha;
        }

        /// <summary>Verdadeiro (e o header lido) quando a linha é o header de arquivo.</summary>
        internal static bool Header(string l, ref HeaderRetornoCNAB240 header)
        {
            if (l.Length < 240 || l[7] != '0')
                return false;
            header = new HeaderRetornoCNAB240
            {
                TipoPessoa = (int)Cnab.Inteiro(l, 18, 18),
                CpfCnpj = Cnab.Campo(l, 19, 32),
                CodigoAgencia = (int)Cnab.Inteiro(l, 53, 57),
                DvAgencia = Cnab.Campo(l, 58, 58).Trim(),
                NumeroContaCorrente = Cnab.Inteiro(l, 59, 70),
                DvContaCorrente = Cnab.Campo(l, 71, 71).Trim(),
                Nome = Cnab.Campo(l, 73, 102).Trim()
            };
            return true;
        }
    }
}
