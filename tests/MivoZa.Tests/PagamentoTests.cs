/*
 * Tests supplier payments end to end through the payment screens and the database. Each test first
 * calls Preparar, which writes a payment configuration, two suppliers with bank accounts and one
 * payable for each, all tagged with a random suffix and document block so only this run's rows are
 * picked out. The remittance test drives FormGeradorRemessaPagamento and checks the CNAB 240 file
 * and the flags it sets. The return test builds a return file from the generated remittance and
 * settles through FormBaixaRetornoPagamento. It then checks that only the paid title got a payment
 * date and a cash entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MivoZa.CIH_WinForms.Movimentações;
using MivoZa.Controle.Cadastros;
using MivoZa.Controle.Movimentações;
using MivoZa.DominioProblema.Entidades;
using MivoZa.FachadaPersistencia.Fachadas;
using GalraRex.DominioProblema.Consultas;
using Testes.Comum;
using Xunit;
using static MivoZa.Tests.Apoio;

namespace MivoZa.Tests
{
    /// <summary>
    /// Supplier payments from their screens under Xvfb: the payment remittance of two payables
    /// of two suppliers, and the settlement of the one that the bank's return pays.
    /// </summary>
    public class PagamentoTests : IDisposable
    {
        /// <summary>
        /// Eight uppercase hex characters from a new GUID, e.g. "3F9A0C1B". They go into the
        /// configuration description, the supplier names and the temp folder name, so this run's
        /// rows and files can be told apart from any others.
        /// </summary>
        private readonly string sufixo = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
        private readonly string diretorio;
        /// <summary>
        /// The random base times 1000 leaves the last three digits free for the test documents. For
        /// example, 417203 gives 417203000, so the payables are 417203001 and 417203002, and the
        /// unmatched paid document is 417203009.
        /// </summary>
        private readonly long documento = new Random().Next(100000, 999999) * 1000L;
        private readonly ControladorCobranca controlador = new ControladorCobranca();
        /// <summary>
        /// Filled by Preparar in loop order: index 0 is document +1 (300.0, bank 341) and index 1
        /// is document +2 (450.0, bank 237). The later queries rely on that order.
        /// </summary>
        private readonly List<long> titulos = new List<long>();

        public PagamentoTests()
        {
            // xUnit builds a new instance for each test, so the database preparation and a fresh
            // folder come before every test.
            BancoDeTeste.Prepare();
            // One folder serves as both the remittance and the return directory of the
            // configuration, so the files that the screens write and read all live here.
            diretorio = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mivoza-pagamento-" + sufixo)).FullName;
        }

        public void Dispose()
        {
            // The delete is recursive, so it also removes the .rem and .ret files the test
            // produced.
            Directory.Delete(diretorio, true);
        }

        /// <summary>
        /// A Sicoob payment configuration (CNAB 240) and two payables due in five days, of two
        /// suppliers with accounts in other banks (documents documento+1 and +2).
        /// </summary>
        private ConfiguracaoPagamento Preparar()
        {
            // The remittance sequence starts at 5, and the first test expects 6 after one
            // remittance is generated.
            var configuracao = new ConfiguracaoPagamento
            {
                Descricao = "PAGAMENTO " + sufixo, Beneficiario = CriarBeneficiario(sufixo), SequenciaArquivoRemessa = 5, LeiauteRemessa = "CNAB240",
                LeiauteRetorno = "CNAB240", DiretorioArquivoRemessa = diretorio, DiretorioArquivoRetorno = diretorio
            };
            Assert.True(new ControladorCadConfiguracaoPagamento().Criar(configuracao).Status);
            // The configuration is read back by its unique description, and that stored record,
            // with its Codigo, is what the tests type into the screens.
            configuracao = new FachadaConsultaCadastrosCobranca().ObterConfiguracaoPagamento(new ConsultaCadastros { Campo = "descricao", Valor = "PAGAMENTO " + sufixo }).Registros.Single();

            foreach (var (numero, banco, valor) in new[] { (1, "341", 300.0), (2, "237", 450.0) })
            {
                long fornecedor = Convert.ToInt64(Valor("INSERT INTO fornecedor (razao_social, cgc, endereco, bairro, uf, cep, cidade) VALUES (@p0, '33444555000100', 'RUA B', 'CENTRO', 'RJ', '24020000', 'NITEROI') RETURNING codigo",
                                                        "FORNECEDOR " + numero + " " + sufixo));
                // The bank code given here is what the remittance's segment A must carry for this
                // supplier (checked as 341 and 237).
                long dados = Convert.ToInt64(Valor("INSERT INTO tb_dados_bancarios (codigo_banco, agencia, agencia_dv, conta, conta_dv) VALUES (@p0, '1234', '5', '98765', '4') RETURNING pk_id", banco));
                Valor("INSERT INTO tb_dados_bancarios_fornecedor (fk_fornecedor, fk_dados_bancarios) VALUES (@p0, @p1)", fornecedor, dados);
                // Each payable is due today + 5, inside the Vencimento window today..today+5 that
                // Pagamentos queries, in company 1. RETURNING sequencia gives the key kept in
                // titulos.
                titulos.Add(Convert.ToInt64(Valor("INSERT INTO contas_apagar (numero_do_documento, codigo, nome, tipo_pessoa, data_de_emissao, data_do_vencimento, valor, empresa) " +
                                                  "VALUES (@p0, @p1, @p2, 1, current_date, current_date + 5, @p3, 1) RETURNING sequencia",
                                                  (documento + numero).ToString(), fornecedor, "FORNECEDOR " + numero + " " + sufixo, valor)));
            }
            return configuracao;
        }

        private bool Deste(Pagamento pagamento)
        {
            // Keeps only the two payables this instance created, so payables already in the
            // database never reach the remittance.
            return pagamento.NumeroDocumento == (documento + 1).ToString() || pagamento.NumeroDocumento == (documento + 2).ToString();
        }

        private List<Pagamento> Pagamentos()
        {
            return controlador.ObterPagamentos("Vencimento", DateTime.Today, DateTime.Today.AddDays(5), "Pagamentos sem Remessa").Where(Deste).ToList();
        }

        private string ArquivoRemessa()
        {
            // The file name is looked up through the remittance item of the first title, and the
            // .rem extension is added to it.
            string nome = (string)Valor("SELECT r.nome_arquivo FROM tb_remessa_pagamento r JOIN tb_remessa_pagamento_item i ON i.fk_remessa_pagamento = r.pk_id WHERE i.fk_titulo_pagar = @p0", titulos[0]);
            return Path.Combine(diretorio, nome + ".rem");
        }

        [Fact]
        public void RemessaDePagamentoLevaOsTitulosDosDoisFornecedores()
        {
            ConfiguracaoPagamento configuracao = Preparar();

            using (var tela = new FormGeradorRemessaPagamento())
            {
                tela.Show();
                Campo<TextBox>(tela, "txtCodigoConfiguracao").Text = configuracao.Codigo.ToString();
                Teclar(Campo<TextBox>(tela, "txtCodigoConfiguracao"), Keys.Return);
                Campo<DateTimePicker>(tela, "dtpDataInicial").Value = DateTime.Today;
                // The search must report no message; any text returned here fails the test.
                Assert.Empty(Clicar(tela, "bPesquisar"));
                // Only this test's two rows are marked, and every other row is unmarked, so the
                // remittance carries exactly the two titles.
                foreach (DataGridViewRow linha in Campo<DataGridView>(tela, "gridRegistros").Rows)
                    linha.Cells["X"].Value = Deste((Pagamento)linha.Cells["Objeto"].Value);
                Assert.Equal(new[] { "Operação concluída com sucesso!" }, Clicar(tela, "bAcao"));
            }

            // The name is RM, day and month, two digits, then .rem. On 7 March that would be
            // RM0703 followed by two digits and .rem.
            Assert.Matches(@"RM" + DateTime.Today.ToString("ddMM") + @"\d{2}\.rem$", ArquivoRemessa());
            // In CNAB 240 the record type is at position 8 and the segment code at position 14.
            // Detail type '3' with segment 'A' keeps one line per payment.
            string[] segmentosA = File.ReadAllLines(ArquivoRemessa()).Where(l => l[7] == '3' && l[13] == 'A').ToArray();
            // Positions 44–73 hold the favoured party's name, padded to 30 characters, hence Trim.
            // Sorting makes the check independent of line order.
            Assert.Equal(new[] { "FORNECEDOR 1 " + sufixo, "FORNECEDOR 2 " + sufixo }, segmentosA.Select(l => l.Substring(43, 30).Trim()).OrderBy(n => n));
            // Sorting by the name field puts supplier 1 first, so the bank codes at positions
            // 21–23 must come out as 341, then 237.
            Assert.Equal(new[] { "341", "237" }, segmentosA.OrderBy(l => l.Substring(43, 30)).Select(l => l.Substring(20, 3)));
            Assert.Equal(2L, Convert.ToInt64(Valor("SELECT count(*) FROM contas_apagar WHERE sequencia IN (@p0, @p1) AND pagamento_agendado", titulos[0], titulos[1])));
            // One remittance moves the configuration's sequence from 5 to 6.
            Assert.Equal(6, new ControladorBaixaRetorno().ObterConfiguracaoPagamento(configuracao.Codigo).SequenciaArquivoRemessa);
        }

        [Fact]
        public void RetornoDePagamentoBaixaSoOTituloPago()
        {
            ConfiguracaoPagamento configuracao = Preparar();
            // The remittance is generated through the controller instead of the screen. The return
            // file below is derived from it.
            Assert.True(controlador.GerarRemessaPagamento(configuracao, Pagamentos()).Status);
            // The bank answers with the remittance's records: the first title paid today ("00", with
            // the date and value of the payment), the other refused ("AG"); and a document paid that
            // no payable has (documento+9).
            string arquivo = Path.Combine(diretorio, "retorno-" + sufixo + ".ret");
            // The value is copied from positions 120–134 of the remittance line, so the return
            // pays exactly what was sent: 300.00 for document +1.
            string Pago(string l, long numero) => Linha(240, 1, l, 74, numero.ToString().PadRight(20), 155, DateTime.Today.ToString("ddMMyyyy"), 163, l.Substring(119, 15), 231, "00");
            // Lines that are not segment A pass through unchanged. The segment A of document +1
            // (positions 74–93) becomes two paid lines, itself and +9, and every other segment A
            // becomes a refused one.
            File.WriteAllLines(arquivo, File.ReadAllLines(ArquivoRemessa()).SelectMany(l => l[7] != '3' || l[13] != 'A' ? new[] { l }
                : l.Substring(73, 20).Trim() == (documento + 1).ToString() ? new[] { Pago(l, documento + 1), Pago(l, documento + 9) }
                : new[] { Linha(240, 1, l, 231, "AG") }));

            using (var tela = new FormBaixaRetornoPagamento())
            {
                tela.Show();
                Campo<TextBox>(tela, "txtCodigoConfiguracao").Text = configuracao.Codigo.ToString();
                // Confirming the code must raise no message. The description check after it shows
                // the configuration was loaded.
                Assert.Empty(Teclar(Campo<TextBox>(tela, "txtCodigoConfiguracao"), Keys.Return));
                Assert.Equal("PAGAMENTO " + sufixo, Campo<TextBox>(tela, "txtDescricaoConfiguracao").Text);
                Campo<TextBox>(tela, "txtDiretorioArquivo").Text = arquivo;
                Assert.Equal(new[] { "Arquivo lido com sucesso!" }, Teclar(tela, Keys.F1));
                var grade = Campo<DataGridView>(tela, "gridBoletos");
                // Single also asserts that each of the two documents shows up in exactly one row.
                DataGridViewRow pago = grade.Rows.Cast<DataGridViewRow>().Single(l => (string)l.Cells["Documento"].Value == (documento + 1).ToString());
                DataGridViewRow recusado = grade.Rows.Cast<DataGridViewRow>().Single(l => (string)l.Cells["Documento"].Value == (documento + 2).ToString());
                // The grid pre-marks the paid row, while the refused one starts unmarked and its
                // mark cell is read-only.
                Assert.Equal(new object[] { true, false }, new[] { pago.Cells["X"].Value, recusado.Cells["X"].Value });
                Assert.True(recusado.Cells["X"].ReadOnly);

                // A click on the mark unmarks the row and recounts; a second one marks it again.
                grade.CurrentCell = pago.Cells["Documento"];
                // Each pass clicks the paid row's mark. The total is expected to read "1" after
                // the first click and "2" after the second.
                foreach (string quantidade in new[] { "1", "2" })
                {
                    // OnCellContentClick is protected, so it is reached by reflection. Column 1 is
                    // used here as the mark column.
                    typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grade, new object[] { new DataGridViewCellEventArgs(1, pago.Index) });
                    Assert.Equal(quantidade, Campo<Control>(tela, "txtQtdTotal").Text);
                }
                // A click on the refused (locked) row's mark changes no row.
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grade, new object[] { new DataGridViewCellEventArgs(1, recusado.Index) });
                // Both marks are unchanged: the paid row stays marked and the refused one
                // unmarked.
                Assert.Equal(new object[] { true, false }, new[] { pago.Cells["X"].Value, recusado.Cells["X"].Value });

                Assert.Equal(new[] { "Título(s) baixado(s) com sucesso!" }, Teclar(tela, Keys.F2));
            }

            // Only the first title is settled, with the 300.0 read from the return and today's
            // date. The refused title keeps a null payment date.
            Assert.Equal(300.0, Valor("SELECT valor_pago FROM contas_apagar WHERE sequencia = @p0", titulos[0]));
            Assert.Equal(DateTime.Today, Valor("SELECT data_pagamento FROM contas_apagar WHERE sequencia = @p0", titulos[0]));
            Assert.Equal(DBNull.Value, Valor("SELECT data_pagamento FROM contas_apagar WHERE sequencia = @p0", titulos[1]));
            // The settlement writes a cash entry of -300.0 under document +1 for company 1.
            Assert.Equal(-300.0, Valor("SELECT valor FROM caixa_geral WHERE documento = @p0 AND empresa = 1", documento + 1));
        }
    }
}
