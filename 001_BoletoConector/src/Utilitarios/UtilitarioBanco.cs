/*
 * Serves per-bank billing reference data: document species, carteiras, protest codes with their
 * kind, Sicoob modalities and the width of the nosso número sequence. The int bank code is cast to
 * EBanco, and any code without its own case falls to a default table or value, even a code EBanco
 * does not define. Each call builds new adapters from the inline tables, so callers may change
 * what they get. Nothing is cached or shared, so the calls need no order.
 */
using BoletoConector.Adapters;
using BoletoConector.Enumeradores;
using System.Collections.Generic;
using System.Linq;

namespace BoletoConector.Utilitarios
{
    /// <summary>
    /// Dados de cobrança de cada banco: espécies de documento, carteiras, códigos de protesto,
    /// modalidades e o tamanho da sequência do nosso número.
    /// </summary>
    public abstract class UtilitarioBanco
    {
        #region Dados

        /// <summary>
        /// Espécies de documento (códigos FEBRABAN), comuns a todos os bancos.
        /// </summary>
        private static readonly string[,] Especies =
        {
            { "1", "CH", "Cheque" }, { "2", "DM", "Duplicata Mercantil" }, { "4", "DS", "Duplicata de Serviço" },
            { "7", "LC", "Letra de Câmbio" }, { "12", "NP", "Nota Promissória" }, { "16", "NS", "Nota de Seguro" },
            { "17", "RC", "Recibo" }, { "18", "FAT", "Fatura" }, { "19", "ND", "Nota de Débito" },
            { "20", "AP", "Apólice de Seguro" }, { "21", "ME", "Mensalidade Escolar" }, { "23", "NF", "Nota Fiscal" },
            { "99", "OU", "Outros" }
        };

        /// <summary>
        /// Builds a new list on each call. Numero is what ObterCarteira matches, while Codigo is
        /// the bank's text form and need not be the number: Caixa carteira 1 has code RG, and
        /// Bradesco 9 has code 09.
        /// </summary>
        private static List<CarteiraAdapter> CarteirasDoBanco(int codigoBanco)
        {
            switch ((EBanco)codigoBanco)
            {
                case EBanco.BancoDoBrasil:
                    return Carteiras(new object[] { 17, "17", "Cobrança Simples" }, new object[] { 11, "11", "Cobrança Simples Vinculada" });
                case EBanco.Itau:
                    return Carteiras(new object[] { 109, "109", "Direta Eletrônica sem Emissão" }, new object[] { 112, "112", "Escritural Eletrônica" }, new object[] { 157, "157", "Cobrança Simples" });
                case EBanco.CaixaEconomica:
                    return Carteiras(new object[] { 1, "RG", "Cobrança Registrada" }, new object[] { 2, "SR", "Cobrança sem Registro" });
                case EBanco.Bradesco:
                    return Carteiras(new object[] { 9, "09", "Cobrança com Registro" }, new object[] { 2, "02", "Cobrança Simples" });
                case EBanco.Santander:
                    return Carteiras(new object[] { 101, "101", "Cobrança Simples Rápida com Registro" }, new object[] { 102, "102", "Cobrança Simples sem Registro" });
                default:
                    return Carteiras(new object[] { 1, "1", "Cobrança Simples com Registro" });
            }
        }

        /// <summary>
        /// Each row must be {int, string, string} in that order. The casts throw
        /// InvalidCastException for any other type, such as a long, or the number written as text
        /// in the first slot.
        /// </summary>
        private static List<CarteiraAdapter> Carteiras(params object[][] dados)
        {
            return dados.Select(d => new CarteiraAdapter { Numero = (int)d[0], Codigo = (string)d[1], Descricao = (string)d[2] }).ToList();
        }

        /// <summary>
        /// Códigos de protesto do banco: código, descrição e se o código protesta (P), negativa (N) ou nenhum dos dois.
        /// </summary>
        private static string[,] CodigosProtestoDoBanco(int codigoBanco)
        {
            // Itaú is the only bank with its own protest codes; every other code, known or not,
            // gets the table below.
            if ((EBanco)codigoBanco == EBanco.Itau)
                return new[,] { { "9", "Protestar", "P" }, { "36", "Protestar Urgente", "P" }, { "10", "Não Protestar", "" }, { "66", "Negativar", "N" }, { "67", "Não Negativar", "" } };

            // Third column: P marks a code that protests, N one that negativates, and an empty
            // string neither. The two Verificar methods compare against it.
            return new[,] { { "1", "Protestar Dias Corridos", "P" }, { "2", "Protestar Dias Úteis", "P" }, { "3", "Não Protestar", "" }, { "8", "Negativar sem Protesto", "N" } };
        }

        #endregion

        #region Espécies

        public static List<EspecieDocumentoAdapter> ObterEspeciesDocumento(int codigoBanco)
        {
            var lista = new List<EspecieDocumentoAdapter>();
            for (int i = 0; i < Especies.GetLength(0); i++)
                lista.Add(new EspecieDocumentoAdapter { Codigo = Especies[i, 0], Sigla = Especies[i, 1], Especie = Especies[i, 2] });
            return lista;
        }

        /// <summary>
        /// Espécie pelo código numérico.
        /// </summary>
        public static EspecieDocumentoAdapter ObterEspecieDocumento(int codigoBanco, int codigo)
        {
            // int.Parse cannot fail here because every Codigo in the table is numeric. A code not
            // in the table, such as 3, gives null.
            return ObterEspeciesDocumento(codigoBanco).FirstOrDefault(e => int.Parse(e.Codigo) == codigo);
        }

        /// <summary>
        /// Espécie pela sigla (como é gravada na configuração) ou pelo código em texto.
        /// </summary>
        public static EspecieDocumentoAdapter ObterEspecieDocumento(int codigoBanco, string especie)
        {
            int codigo;
            // Text that parses as an int goes by code, so "12" and "NP" both give Nota
            // Promissória. Otherwise the sigla is compared exactly, so "dm" gives null. Null text
            // fails TryParse and matches no sigla.
            if (int.TryParse(especie, out codigo))
                return ObterEspecieDocumento(codigoBanco, codigo);
            return ObterEspeciesDocumento(codigoBanco).FirstOrDefault(e => e.Sigla == especie);
        }

        public static string ObterCodigoEspecieDocumento(int codigoBanco, string sigla)
        {
            // Maps either form to the code text: "DM" and "2" both give "2". Anything not found
            // gives an empty string instead of null.
            var especie = ObterEspecieDocumento(codigoBanco, sigla);
            return especie == null ? "" : especie.Codigo;
        }

        #endregion

        #region Carteiras

        public static List<CarteiraAdapter> ObterCarteiras(int codigoBanco)
        {
            return CarteirasDoBanco(codigoBanco);
        }

        public static CarteiraAdapter ObterCarteira(int codigoBanco, int numero)
        {
            // Matches Numero, not Codigo: Bradesco 9 finds the carteira coded 09, and a number the
            // bank does not list gives null.
            return CarteirasDoBanco(codigoBanco).FirstOrDefault(c => c.Numero == numero);
        }

        #endregion

        #region Protesto

        public static List<CodigoProtestoAdapter> ObterCodigosProtesto(int codigoBanco)
        {
            var codigos = CodigosProtestoDoBanco(codigoBanco);
            var lista = new List<CodigoProtestoAdapter>();
            for (int i = 0; i < codigos.GetLength(0); i++)
                lista.Add(new CodigoProtestoAdapter { Codigo = codigos[i, 0], Descricao = codigos[i, 1] });
            return lista;
        }

        public static CodigoProtestoAdapter ObterCodigoProtesto(int codigoBanco, int codigo)
        {
            // Compares as text through codigo.ToString(). For Itaú, 36 finds Protestar Urgente;
            // for any other bank it gives null, because their table has no 36.
            return ObterCodigosProtesto(codigoBanco).FirstOrDefault(c => c.Codigo == codigo.ToString());
        }

        public static bool VerificarSeECodigoProtestar(int codigoBanco, int codigo)
        {
            // Example: Itaú 9 gives P and so true. Itaú 66 gives N, so this returns false. Any
            // code absent from the bank's table gives an empty string and false.
            return TipoCodigoProtesto(codigoBanco, codigo) == "P";
        }

        public static bool VerificarSeECodigoNegativar(int codigoBanco, int codigo)
        {
            return TipoCodigoProtesto(codigoBanco, codigo) == "N";
        }

        /// <summary>
        /// Scans the bank's rows for codigo as text and returns the third column. An absent code
        /// returns an empty string, the same as a code that neither protests nor negativates.
        /// </summary>
        private static string TipoCodigoProtesto(int codigoBanco, int codigo)
        {
            var codigos = CodigosProtestoDoBanco(codigoBanco);
            for (int i = 0; i < codigos.GetLength(0); i++)
                if (codigos[i, 0] == codigo.ToString())
                    return codigos[i, 2];
            return "";
        }

        #endregion

        #region Modalidade e nosso número

        /// <summary>
        /// Modalidades de cobrança; só o Sicoob trabalha com elas, os demais bancos dão uma lista vazia.
        /// </summary>
        public static List<ModalidadeCobrancaAdapter> ObterModalidadeCobranca(int codigoBanco)
        {
            var lista = new List<ModalidadeCobrancaAdapter>();
            if ((EBanco)codigoBanco == EBanco.Sicoob)
            {
                lista.Add(new ModalidadeCobrancaAdapter(1, "Simples com Registro"));
                lista.Add(new ModalidadeCobrancaAdapter(2, "Simples sem Registro"));
                lista.Add(new ModalidadeCobrancaAdapter(3, "Garantida Caucionada"));
            }
            return lista;
        }

        /// <summary>
        /// A sequência do nosso número com os zeros à esquerda do tamanho que o banco usa (sem o dígito).
        /// </summary>
        public static string ObterSequenciaNossoNumero(BoletoAdapter boleto)
        {
            // Width per bank, and every unlisted bank uses 11. Example: sequence 123 gives
            // 00000123 for Itaú and 000000000000123 for Caixa.
            int tamanho;
            switch ((EBanco)boleto.CodigoBanco)
            {
                case EBanco.Sicoob: tamanho = 7; break;
                case EBanco.Itau: tamanho = 8; break;
                case EBanco.Sicredi: tamanho = 5; break;
                case EBanco.Santander: tamanho = 12; break;
                case EBanco.CaixaEconomica: tamanho = 15; break;
                case EBanco.BancoDoBrasil: tamanho = 10; break;
                default: tamanho = 11; break;
            }
            // PadLeft only adds zeros and never cuts. A sequence longer than the width is returned
            // whole, so a Sicoob sequence 12345678 stays eight digits.
            return boleto.SequenciaNossoNumero.ToString().PadLeft(tamanho, '0');
        }

        #endregion
    }
}
