/*
 * xUnit tests that check the SPED text files generated by DadosSPED, matching records as
 * pipe-delimited lines found through Registros. ArquivoICMSIPI generates the ICMS/IPI file once as
 * a class fixture, and the tests that only read it share that one copy. Tests that need other data
 * do more themselves: they call DadosSPED.Prepare with a state, insert rows through Comando,
 * generate a fresh file and mostly delete those rows again.
 */
using System;
using System.Linq;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SPED.PrototipoCriador.Uteis.Enumeradores;
using Xunit;

namespace SPED.Tests
{
    /// <summary>The EFD ICMS/IPI file of March 2024 of company 90 (in Goiás), generated once for the tests below.</summary>
    public class ArquivoICMSIPI
    {
        /// <summary>
        /// One record per element, in file order; the tests share this array and only read it.
        /// </summary>
        public readonly string[] Linhas;

        public ArquivoICMSIPI()
        {
            DadosSPED.Prepare("GO");
            Linhas = DadosSPED.GereArquivo(ETipoDocumento.ICMSIPI);
        }
    }

    public class ArquivosSPEDTests : IClassFixture<ArquivoICMSIPI>
    {
        private readonly string[] icms;

        public ArquivosSPEDTests(ArquivoICMSIPI arquivo)
        {
            icms = arquivo.Linhas;
        }

        [Fact]
        public void ArquivoICMSIPIDoMes()
        {
            // Record 0000 holds layout version 018 and the period as ddMMyyyy, here 01032024 to
            // 31032024.
            Assert.Equal("|0000|018|0|01032024|31032024|Comercio de Teste Ltda|11222333000181||GO|101234567|5208707|||A|1|", icms[0]);
            // Each block's opening record X001 is found by characters 2 to 4 being 001, and
            // character 1 is the block letter. For example, "|C001|0|" gives "C". The assertion
            // fixes the block order.
            Assert.Equal(new[] { "0", "B", "C", "D", "E", "G", "H", "K", "1", "9" }, icms.Where(l => l.Substring(2, 3) == "001").Select(l => l.Substring(1, 1)).ToArray());
            Assert.Equal("|0100|Contador|12345678909|GO012345||74000000|Rua D|5||Centro|6233334444||c@c.com|5208707|", icms.Registros("0100").Single());
            Assert.Equal(new[] { "|0150|C9020|Cliente SA|01058|44555666000199||109876543|5208707||Av B|||Setor Sul|", "|0150|F9010|Fornecedor SA|01058|77888999000155|||||Rua C|||Distrito|" }, icms.Registros("0150"));
            Assert.Equal(new[] { "|0200|SPED-1|Monitor|||UN|00|85285200||||||", "|0200|SPED-2|Cabo|||KG|00|85444200||||||" }, icms.Registros("0200"));
            // The first line is the exit, with 17% of 450,00 giving 76,50. The second is the
            // entry: a total of 1300,00 with an ICMS base of 1000,00 and 17% of that, 170,00. The
            // other 300,00 is the withheld item that shows in C190 as CST 060.
            Assert.Equal(new[] { "|C100|1|0|C9020|55|00|001|77|52240311222333000181550010000000771000000771|20032024|20032024|450,00|0|0,00|0,00|450,00|9|0,00|0,00|0,00|450,00|76,50|0,00|0,00|0,00|0,00|0,00|0,00|0,00|",
                                 "|C100|0|1|F9010|55|00|001|5501||04032024|05032024|1300,00|0|0,00|0,00|1300,00|9|0,00|0,00|0,00|1000,00|170,00|0,00|0,00|0,00|0,00|0,00|0,00|0,00|" }, icms.Registros("C100"));
            Assert.Equal("|C110|S1|Pedido 123|", icms.Registros("C110").Single());
            // The exit's two items plus the entry's two items (CFOP 1102 and 1403) make four C170
            // lines.
            Assert.Equal(4, icms.Registros("C170").Length);
            Assert.Equal("|H001|1|", icms.Registros("H001").Single());
        }

        [Fact]
        public void ArquivoPisCofinsDoMes()
        {
            DadosSPED.Prepare("GO");
            var pis = DadosSPED.GereArquivo(ETipoDocumento.PISCOFINS);

            Assert.StartsWith("|0000|006|0|01032024|31032024|Comercio de Teste Ltda|", pis[0]);
            // The PIS/COFINS file has layout 006 and only blocks 0, C, D and 9.
            Assert.Equal(new[] { "0", "C", "D", "9" }, pis.Where(l => l.Substring(2, 3) == "001").Select(l => l.Substring(1, 1)).ToArray());
            Assert.Equal(icms.Registros("C100"), pis.Registros("C100"));
            Assert.Equal(4, pis.Registros("C170").Length);
            // 9999 counts every line of the file, itself included.
            Assert.Equal("|9999|" + pis.Length + "|", pis.Last());
        }

        [Fact]
        public void C190SomaOsItensPorCSTCFOPEAliquotaEAlimentaAApuracao()
        {
            // The exit's two items (000, 5102, 17%) make one line; the entry's item with rate code 2 (ICMS
            // withheld before) goes as CST x60 without ICMS. Exits are the debits of E110, entries its credits.
            Assert.Equal(new[] { "|C190|000|5102|17,00|450,00|450,00|76,50|0,00|0,00|0,00|0,00||",
                                 "|C190|000|1102|17,00|1000,00|1000,00|170,00|0,00|0,00|0,00|0,00||",
                                 "|C190|060|1403|0,00|300,00|0,00|0,00|0,00|0,00|0,00|0,00||" }, icms.Registros("C190"));
            // Debits are 76,50 from the exit and credits 170,00 from the 1102 entry, while the CST
            // 060 line adds nothing. That leaves 170,00 − 76,50 = 93,50 as credit to carry, with
            // nothing to pay.
            Assert.Equal("|E110|76,50|0,00|0,00|0,00|170,00|0,00|0,00|0,00|0,00|0,00|0,00|0,00|93,50|0,00|", icms.Registros("E110").Single());
        }

        [Fact]
        public void VendaDoUltimoDiaDoMesComHoraEntraNoArquivoENaApuracao()
        {
            // The host writes the moment of issue; a note of 31/03 at 15:30 belongs to March.
            DadosSPED.Prepare("GO");
            // The same timestamp with a time of day goes into the header's issue and exit dates
            // and the item's date.
            using (var comando = new Comando(@"INSERT INTO movimento_cabecalho_nota_fiscal_saida (empresa, sequencia, numero_nf, serie, modelo_nf, codigo_do_cliente, data_de_emissao, data_saida, total_da_nota, total_produtos, base_calculo_icms, valor_icms)
                    VALUES (90, 2, '78', '1', '55', 9020, @emissao, @emissao, 300, 300, 300, 51);
                INSERT INTO movimento_nota_fiscal_saida (empresa, sequencia, item, codigo_do_produto, quantidade, unidade, valor_total, codificacao_fiscal, codigo_situacao_tributaria, porcentagem_do_icms, base_calculo_icms, valor_icms, data_de_emissao)
                    VALUES (90, 2, 1, 'SPED-1', 1, 'UN', 300, '5102', '000', 17, 300, 51, @emissao)"))
                comando.AdicioneParametro("emissao", new DateTime(2024, 3, 31, 15, 30, 0)).Execute();

            var linhas = DadosSPED.GereArquivo(ETipoDocumento.ICMSIPI);
            Assert.Contains(linhas.Registros("C100"), l => l.StartsWith("|C100|1|0|C9020|55|00|001|78||31032024|31032024|300,00|"));
            // Adding the new note's 51,00 to the fixture's 76,50 gives 127,50 in debits.
            Assert.StartsWith("|E110|127,50|", linhas.Registros("E110").Single());
            // The fixture's two notes plus the new one.
            Assert.Equal(3, DadosSPED.GereArquivo(ETipoDocumento.PISCOFINS).Registros("C100").Length);
        }

        [Fact]
        public void BlocoGSoComOsBensDaEmpresaESuasParcelasSomamAApuracao()
        {
            DadosSPED.Prepare("GO");
            // Deleting first keeps a row left by an earlier run from colliding with the insert.
            // The same statement clears the rows after generation.
            const string bens = "DELETE FROM bem_imobilizado WHERE pk_codigo IN ('BEM90', 'BEM91');";
            // BEM91 belongs to company 91, so only BEM90 should reach company 90's file.
            using (var comando = new Comando(bens + @"INSERT INTO bem_imobilizado (empresa, pk_codigo, numero_nf, codigo_fornecedor, data_entrada, numero_parcelas, unidade, valor_icms, nome_do_produto)
                VALUES (90, 'BEM90', 601, 9010, '2024-01-15', 48, 'UN', 480, 'Torno'), (91, 'BEM91', 602, 9010, '2024-02-10', 48, 'UN', 240, 'Prensa')"))
                comando.Execute();

            var linhas = DadosSPED.GereArquivo(ETipoDocumento.ICMSIPI);
            using (var comando = new Comando(bens))
                comando.Execute();
            Assert.Equal("|G001|0|", linhas.Registros("G001").Single());
            Assert.StartsWith("|G125|601BEM90", linhas.Registros("G125").Single());
            // Entry on 15/01/2024 makes March the third parcel, and 480 / 48 gives 10,00 per
            // parcel.
            Assert.EndsWith("|3|10,00|", linhas.Registros("G125").Single());
            // Index 5 of the split is the record's fourth field, since index 0 is the empty text
            // before the first pipe.
            Assert.Equal("10,00", linhas.Registros("G110").Single().Split('|')[5]);
        }

        [Fact]
        public void CadaAlteracaoDeProdutoNoPeriodoDaUmRegistro0205()
        {
            DadosSPED.Prepare("GO");
            const string alteracoes = "DELETE FROM tb_alteracao_produto WHERE empresa = 90;";
            using (var comando = new Comando(alteracoes + @"INSERT INTO tb_alteracao_produto (empresa, codigo_produto, descricao, data_inicial, data_final)
                VALUES (90, 'SPED-1', 'Monitor 19', '2023-01-01', '2024-03-05'), (90, 'SPED-1', 'Monitor 21', '2024-03-06', '2024-03-20'),
                       (90, 'SPED-2', 'Cabo 2m', '2024-01-01', '2024-03-10')"))
                comando.Execute();

            string[] linhas;
            // The finally block removes the inserted changes even when generation throws.
            try { linhas = DadosSPED.GereArquivo(ETipoDocumento.ICMSIPI); }
            finally { using (var comando = new Comando(alteracoes)) comando.Execute(); }
            // The second product's change comes after the first product's 0220 records.
            Assert.Equal(3, linhas.Registros("0205").Length);
        }

        [Fact]
        public void DevolucaoSemItensNaoTiraAsEntradasDoC190()
        {
            // The kinds are read in turn (exits, returns, entries); a return with no items comes before the entry.
            DadosSPED.Prepare("GO");
            const string devolucao = "DELETE FROM movimento_cabecalho_nota_fiscal_devolvida WHERE empresa = 90;";
            // A return note with zero totals and no item rows.
            using (var comando = new Comando(devolucao + @"INSERT INTO movimento_cabecalho_nota_fiscal_devolvida (empresa, sequencia, numero_nf, serie, modelo_nf, codigo_fornecedor, data_emissao_devolvida, total_da_nota, total_produtos)
                VALUES (90, 1, '80', '1', '55', 9010, '2024-03-12', 0, 0)"))
                comando.Execute();

            string[] linhas;
            try { linhas = DadosSPED.GereArquivo(ETipoDocumento.ICMSIPI); }
            finally { using (var comando = new Comando(devolucao)) comando.Execute(); }
            Assert.Contains("|C190|000|1102|17,00|1000,00|1000,00|170,00|0,00|0,00|0,00|0,00||", linhas.Registros("C190"));
            // Index 6 is E110's fifth field, the total credits, which must stay at the entry's
            // 170,00.
            Assert.Equal("170,00", linhas.Registros("E110").Single().Split('|')[6]);
        }

        [Fact]
        public void RegistrosDeEncerramentoContamAsLinhas()
        {
            // 9900: one line per record with its number of lines (9900, 9990 and 9999 included).
            var contagem = icms.GroupBy(l => l.Split('|')[1]).Select(g => g.Key + "|" + g.Count()).OrderBy(c => c).ToArray();
            // Substring(6, Length − 7) strips the leading "|9900|" and the last pipe, so
            // "|9900|C100|2|" gives "C100|2".
            Assert.Equal(contagem, icms.Registros("9900").Select(l => l.Substring(6, l.Length - 7)).OrderBy(c => c).ToArray());
            // X990: the lines of its block, itself (and for block 9, 9999) included; 9999 counts every line.
            foreach (var bloco in icms.Select(l => l[1]).Distinct())
                Assert.Equal(icms.Count(l => l[1] == bloco), int.Parse(icms.Registros(bloco + "990").Single().Split('|')[2]));
            Assert.Equal("|9999|" + icms.Length + "|", icms.Last());
        }

        [Fact]
        public void BlocoBSoComDadosNoDistritoFederal()
        {
            // In Goiás, block B has only its opening with indicator 1 and B990 counting those two
            // lines.
            Assert.Equal(new[] { "|B001|1|", "|B990|2|" }, icms.Where(l => l.StartsWith("|B")).ToArray());

            // With DF, block B opens with indicator 0 and B470 carries 14 zero values and an empty
            // last field. B990's 4 means block B holds one more line besides B001, B470 and B990.
            DadosSPED.Prepare("DF");
            var df = DadosSPED.GereArquivo(ETipoDocumento.ICMSIPI);
            Assert.Equal("|B001|0|", df.Registros("B001").Single());
            Assert.Equal("|B470|" + string.Concat(Enumerable.Repeat("0,00|", 14)) + "|", df.Registros("B470").Single());
            Assert.Equal("|B990|4|", df.Registros("B990").Single());
        }
    }
}
