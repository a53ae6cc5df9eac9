/*
 * Drives the billing screens and the controller against the test database: boleto generation,
 * remittance file, reprint, remittance report, settlement from a bank return file and online
 * registration through a local HTTP server. Each test builds its own configuration with
 * CriarConfiguracao and its own client and titles with CriarTitulos, marked by a per-test suffix
 * and a random block of document numbers. Abrir opens a list screen, loads the configuration,
 * searches and ticks the chosen documents; then the action button is clicked. Files the program
 * writes go to a per-test temp directory that Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using GalraRex.DominioProblema.Financeiro;
using MivoZa.CIH_WinForms.Movimentações;
using MivoZa.Controle.Cadastros;
using MivoZa.Controle.Movimentações;
using MivoZa.DominioProblema.Entidades;
using RegistroBoletoStandIn;
using Testes.Comum;
using Xunit;
using static MivoZa.Tests.Apoio;

namespace MivoZa.Tests
{
    /// <summary>
    /// The billing jobs from their screens under Xvfb, as the program joins them (screen,
    /// controller, 001 and the stand-ins, facades, mappers, PostgreSQL): boletos, remittance,
    /// reprint, remittance report and the settlement from the bank's return file.
    /// </summary>
    public class CobrancaTests : IDisposable
    {
        /// <summary>
        /// A new instance per test, so each test gets its own suffix for client, configuration and
        /// beneficiary names.
        /// </summary>
        private readonly string sufixo = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
        /// <summary>
        /// Set in the constructor and used as the remittance, return and boleto folder of every
        /// configuration, so every file a test writes lands here.
        /// </summary>
        private readonly string diretorio;
        /// <summary>
        /// Random.Next's upper bound is exclusive, so the base runs from 100000000 to 999998000 in
        /// steps of 1000. A draw of 123456 gives titles 123456001 and 123456002, unlikely to clash
        /// with titles from other tests or runs.
        /// </summary>
        private readonly long documento = new Random().Next(100000, 999999) * 1000L;
        /// <summary>
        /// One controller per test serves both the actions and the reads used in the checks.
        /// </summary>
        private readonly ControladorCobranca controlador = new ControladorCobranca();

        public CobrancaTests()
        {
            BancoDeTeste.Prepare();
            diretorio = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mivoza-cobranca-" + sufixo)).FullName;
        }

        public void Dispose()
        {
            // xUnit calls Dispose after each test; the recursive delete removes the PDFs,
            // remittance and return files written there.
            Directory.Delete(diretorio, true);
        }

        /// <summary>A configuration of a Sicoob beneficiary (CNAB 240) whose next nosso número is 5.</summary>
        private ConfiguracaoBoleto CriarConfiguracao()
        {
            // ProximoNossoNumero 5 fixes the first sequences the generation test expects (5 and
            // 6). SequenciaArquivoRemessa 1 is the value the remittance test expects to become 2.
            var configuracao = new ConfiguracaoBoleto
            {
                Descricao = "COBRANCA " + sufixo, Beneficiario = CriarBeneficiario(sufixo), ProximoNossoNumero = 5, InicioNossoNumero = 1, FimNossoNumero = 9999,
                SequenciaArquivoRemessa = 1, Especie = "DM", Aceite = "N", Carteira = 1, LeiauteRemessa = "CNAB240", LeiauteRetorno = "CNAB240",
                LocalPagamento = "Pagável em qualquer banco", DiretorioArquivoRemessa = diretorio, DiretorioArquivoRetorno = diretorio, DiretorioArquivoBoleto = diretorio,
                StatusRegistroOnline = 1, ClienteId = "cliente-" + sufixo, SecretPass = "segredo"
            };
            configuracao.Mensagens.Add("NÃO RECEBER APÓS 30 DIAS");
            Assert.True(new ControladorCadConfiguracaoBoleto().Criar(configuracao).Status);
            // Criar fills in configuracao.Codigo. The configuration is then read back through the
            // billing controller, so tests use it as the billing code loads it.
            return controlador.ObterConfiguracaoBoleto(configuracao.Codigo);
        }

        /// <summary>Two open titles of one client (documents documento+1 and +2), due in ten days.</summary>
        private List<TituloFinanceiro> CriarTitulos()
        {
            // @p0 fills both nome and razao_social with the suffixed name. RETURNING gives the new
            // client code, used below to pick out only this client's titles.
            long cliente = Convert.ToInt64(Valor("INSERT INTO cliente (nome, razao_social, cpf_cnpj, tipo_pessoa, cep, endereco, numero, bairro, cidade, uf) " +
                                                 "VALUES (@p0, @p0, '12345678909', 'F', '20040002', 'RUA DO OUVIDOR', '50', 'CENTRO', 'RIO DE JANEIRO', 'RJ') RETURNING codigo", "CLIENTE " + sufixo));
            // Titles of 151.0 and 250.0 for company 1, issued today and due in ten days.
            foreach (var (numero, valor) in new[] { (documento + 1, 151.0), (documento + 2, 250.0) })
                Valor("INSERT INTO contas_receber (numero_do_documento, codigo, nome, data_de_emissao, data_do_vencimento, valor, empresa) VALUES (@p0, @p1, @p2, current_date, current_date + 10, @p3, 1)",
                      numero, cliente, "CLIENTE " + sufixo, valor);
            // The ten-day window covers the due date. The filter on this client's code drops any
            // other titles without a boleto in that window.
            return controlador.ObterTitulosSemBoleto(DateTime.Today, DateTime.Today.AddDays(10)).Where(t => t.Cliente.Codigo == cliente).ToList();
        }

        private List<Boleto> GerarBoletos(ConfiguracaoBoleto configuracao)
        {
            Assert.True(controlador.GerarBoletos(configuracao, CriarTitulos()).Status);
            // Generates straight through the controller, without a screen, for tests that only
            // need boletos to exist. The read-back covers the same ten days.
            return controlador.ObterBoletosGerados(configuracao.Codigo, DateTime.Today, DateTime.Today.AddDays(10));
        }

        /// <summary>Opens the list screen on the configuration, searches, and marks the rows of these documents.</summary>
        private static Form Abrir(FormListaCobranca tela, ConfiguracaoBoleto configuracao, params string[] documentos)
        {
            tela.Show();
            if (configuracao != null)
            {
                Campo<TextBox>(tela, "txtCodigoConfiguracao").Text = configuracao.Codigo.ToString();
                // Enter in the code field makes the screen load the configuration before the
                // search.
                Teclar(Campo<TextBox>(tela, "txtCodigoConfiguracao"), Keys.Return);
            }
            // The search must show no message, which these screens show when something goes wrong.
            Assert.Empty(Clicar(tela, "bPesquisar"));
            foreach (DataGridViewRow linha in Campo<DataGridView>(tela, "gridRegistros").Rows)
                linha.Cells["X"].Value = documentos.Contains(Convert.ToString(linha.Cells[2].Value));
            return tela;
        }

        [Fact]
        public void GeracaoDeBoletosEscreveUmDocumentoPorTituloEAvancaONossoNumero()
        {
            ConfiguracaoBoleto configuracao = CriarConfiguracao();
            CriarTitulos();

            using (Form tela = Abrir(new FormGeradorBoletos(), configuracao, (documento + 1).ToString(), (documento + 2).ToString()))
                Assert.Equal(new[] { "Operação concluída com sucesso!" }, Clicar(tela, "bAcao"));

            List<Boleto> boletos = controlador.ObterBoletosGerados(configuracao.Codigo, DateTime.Today, DateTime.Today.AddDays(10));
            // Two titles take sequences 5 and 6, starting at the configuration's
            // ProximoNossoNumero.
            Assert.Equal(new long[] { 5, 6 }, boletos.Select(b => b.SequenciaNossoNumero));
            Assert.Equal(new[] { documento + 1, documento + 2 }, boletos.Select(b => b.Titulo.NumeroDocumento));
            Assert.Equal("00000057", boletos[0].NossoNumero);
            // Each boleto's file must start with the PDF signature "%PDF", so a real PDF was
            // written under NomeArquivo.
            Assert.All(boletos, b => Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(diretorio, b.NomeArquivo))));
            // After two boletos the next number moves from 5 to 7.
            Assert.Equal(7, controlador.ObterConfiguracaoBoleto(configuracao.Codigo).ProximoNossoNumero);
        }

        [Fact]
        public void RemessaLevaOsDoisBoletos()
        {
            ConfiguracaoBoleto configuracao = CriarConfiguracao();
            List<Boleto> boletos = GerarBoletos(configuracao);

            using (Form tela = Abrir(new FormGeradorRemessa(), configuracao, boletos.Select(b => b.NumeroDocumento).ToArray()))
                Assert.Equal(new[] { "Operação concluída com sucesso!" }, Clicar(tela, "bAcao"));

            Remessa remessa = controlador.ObterRemessas(DateTime.Today, DateTime.Today).Single(r => r.ConfiguracaoBoleto.Codigo == configuracao.Codigo);
            // On 3 March the name must be "CB0303" followed by two digits.
            Assert.Matches("^CB" + DateTime.Today.ToString("ddMM") + @"\d{2}$", remessa.NomeArquivo);
            // The detail lines are picked by the characters at zero-based indexes 7 and 13. The 15
            // characters from index 62, trimmed of padding, must give the documents in boleto
            // order.
            string[] segmentosP = File.ReadAllLines(Path.Combine(diretorio, remessa.NomeArquivo + ".rem")).Where(l => l[7] == '3' && l[13] == 'P').ToArray();
            Assert.Equal(boletos.Select(b => b.NumeroDocumento), segmentosP.Select(l => l.Substring(62, 15).Trim()));
            Assert.Equal(2L, Convert.ToInt64(Valor("SELECT count(*) FROM tb_boleto WHERE fk_remessa = @p0", remessa.Codigo)));
            // Writing one remittance advances the file sequence from 1 to 2.
            Assert.Equal(2, controlador.ObterConfiguracaoBoleto(configuracao.Codigo).SequenciaArquivoRemessa);
        }

        [Fact]
        public void ReimpressaoEscreveDeNovoOsDocumentosEMarcaOsTitulos()
        {
            ConfiguracaoBoleto configuracao = CriarConfiguracao();
            List<Boleto> boletos = GerarBoletos(configuracao);
            // The PDFs are deleted first, so their return proves the reprint wrote them again.
            boletos.ForEach(b => File.Delete(Path.Combine(diretorio, b.NomeArquivo)));

            using (Form tela = Abrir(new FormReimpressaoBoletos(), configuracao, boletos.Select(b => b.NumeroDocumento).ToArray()))
                Assert.Equal(new[] { "Operação concluída com sucesso!" }, Clicar(tela, "bAcao"));

            Assert.All(boletos, b => Assert.True(File.Exists(Path.Combine(diretorio, b.NomeArquivo))));
            // Both boletos of this configuration must now have the printed flag set.
            Assert.Equal(2L, Convert.ToInt64(Valor("SELECT count(*) FROM tb_boleto WHERE fk_configuracao_boleto = @p0 AND impresso", configuracao.Codigo)));
        }

        [Fact]
        public void RelatorioDeRemessaListaOArquivo()
        {
            ConfiguracaoBoleto configuracao = CriarConfiguracao();
            // The remittance is made through the controller. The report screen only lists what is
            // stored.
            Assert.True(controlador.GerarRemessa(configuracao, GerarBoletos(configuracao)).Status);
            string nome = controlador.ObterRemessas(DateTime.Today, DateTime.Today).Single(r => r.ConfiguracaoBoleto.Codigo == configuracao.Codigo).NomeArquivo;

            // With no configuration Abrir skips the code lookup, searches and ticks nothing.
            using (Form tela = Abrir(new FormRelatorioRemessa(), null))
                Assert.Contains(Campo<DataGridView>(tela, "gridRegistros").Rows.Cast<DataGridViewRow>(),
                                l => (string)l.Cells["Arquivo"].Value == nome && (string)l.Cells["Configuração"].Value == configuracao.Descricao);
        }

        /// <summary>A Sicoob CNAB 240 return of this beneficiary: each boleto with its movement (06 paid, 03 rejected).</summary>
        private string Retorno(IEnumerable<(Boleto boleto, int ocorrencia)> registros)
        {
            // The header comes first, then two lines per boleto. Argument layout follows
            // Apoio.Linha; the same call shape with 300 builds the unreadable file in the layout
            // test.
            var linhas = new List<string> { Linha(240, 1, "75600000", 18, "211222333000181", 53, "030691000000084725", 73, "BENEFICIARIO " + sufixo) };
            foreach (var (boleto, ocorrencia) in registros)
            {
                // Only movement 06 carries a paid amount, in cents padded to 15 digits: 151.0
                // gives 15100, written as "000000000015100". Any other movement pays zeros.
                string pago = ocorrencia == 6 ? ((long)(boleto.ValorDocumento * 100)).ToString("000000000000000") : new string('0', 15);
                linhas.Add(Linha(240, 1, "75600013", 14, "T " + ocorrencia.ToString("00"), 38, boleto.NossoNumero, 58, "1" + boleto.NumeroDocumento, 74, boleto.DataVencimento.ToString("ddMMyyyy"),
                                 82, ((long)(boleto.ValorDocumento * 100)).ToString("000000000000000"), 106, boleto.Titulo.NumeroDocumento.ToString(), 149, "CLIENTE " + sufixo));
                // The second line carries the paid amount and today's date written twice, one
                // right after the other.
                linhas.Add(Linha(240, 1, "75600013", 14, "U " + ocorrencia.ToString("00"), 78, pago, 138, DateTime.Today.ToString("ddMMyyyy") + DateTime.Today.ToString("ddMMyyyy")));
            }
            string caminho = Path.Combine(diretorio, "retorno-" + sufixo + ".ret");
            File.WriteAllLines(caminho, linhas);
            return caminho;
        }

        [Fact]
        public void BaixaDeRetornoLiquidaOTituloPagoERelataORejeitado()
        {
            ConfiguracaoBoleto configuracao = CriarConfiguracao();
            List<Boleto> boletos = GerarBoletos(configuracao);
            string arquivo = Retorno(new[] { (boletos[0], 6), (boletos[1], 3) });
            // Starts one second early, so the report written during this test passes the
            // LastWriteTime filter even with coarse file timestamps.
            DateTime inicio = DateTime.Now.AddSeconds(-1);

            using (var tela = new FormBaixaRetorno())
            {
                tela.Show();
                Campo<TextBox>(tela, "txtCodigoConfiguracao").Text = configuracao.Codigo.ToString();
                Teclar(Campo<TextBox>(tela, "txtCodigoConfiguracao"), Keys.Return);
                // Loading the configuration fills the file field with its return directory. The
                // test then replaces it with the full path of the built file.
                Assert.Equal(diretorio, Campo<TextBox>(tela, "txtDiretorioArquivo").Text);
                Campo<TextBox>(tela, "txtDiretorioArquivo").Text = arquivo;
                Assert.Equal(new[] { "Arquivo lido com sucesso!" }, Clicar(tela, "bAbrirArquivo"));
                var linhas = Campo<DataGridView>(tela, "gridBoletos").Rows.Cast<DataGridViewRow>().ToList();
                // Only the paid boleto comes in ticked. The rejected one is unticked and locked.
                Assert.Equal(new object[] { true, false }, linhas.Select(l => l.Cells["X"].Value));
                Assert.True(linhas[1].Cells["X"].ReadOnly);
                // A click on the rejected (locked) row's mark changes no row.
                var grade = Campo<DataGridView>(tela, "gridBoletos");
                // OnCellContentClick is protected, so reflection calls it as if the user clicked
                // column 1 of the rejected row.
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grade, new object[] { new DataGridViewCellEventArgs(1, linhas[1].Index) });
                Assert.Equal(new object[] { true, false }, linhas.Select(l => l.Cells["X"].Value));

                Assert.Equal(new[] { "Título(s) baixado(s) com sucesso!" }, Clicar(tela, "bBaixarTitulos"));
                // Viewing must raise no message.
                Assert.Empty(Clicar(tela, "bVisualizar"));
            }

            // The paid title gets status B and 151.0 as amount paid. The rejected one stays A.
            Assert.Equal("B", Valor("SELECT status FROM contas_receber WHERE sequencia = @p0", boletos[0].Titulo.Codigo));
            Assert.Equal(151.0, Valor("SELECT valor_pago FROM contas_receber WHERE sequencia = @p0", boletos[0].Titulo.Codigo));
            Assert.Equal("A", Valor("SELECT status FROM contas_receber WHERE sequencia = @p0", boletos[1].Titulo.Codigo));
            // Only the paid document gets a cash entry; the rejected one gets none.
            Assert.Equal(151.0, Valor("SELECT valor FROM caixa_geral WHERE documento = @p0", documento + 1));
            Assert.Equal(0L, Convert.ToInt64(Valor("SELECT count(*) FROM caixa_geral WHERE documento = @p0", documento + 2)));

            // The newest RelatorioRetorno_*.txt in the temp folder written since the start is
            // taken as this test's report. Last throws if none was written.
            FileInfo arquivoRelatorio = new DirectoryInfo(Path.GetTempPath()).GetFiles("RelatorioRetorno_*.txt").Where(f => f.LastWriteTime >= inicio).OrderBy(f => f.LastWriteTime).Last();
            string relatorio = File.ReadAllText(arquivoRelatorio.FullName);
            arquivoRelatorio.Delete();
            // The rejected boleto must appear as a line with "3 - 03-Entrada Rejeitada", some
            // whitespace, then its document number and a space.
            Assert.Matches("3 - 03-Entrada Rejeitada\\s+" + boletos[1].NumeroDocumento + " ", relatorio);
        }

        [Fact]
        public void RetornoDeLeiauteDesconhecidoERecusado()
        {
            ConfiguracaoBoleto configuracao = CriarConfiguracao();
            string arquivo = Path.Combine(diretorio, "retorno.txt");
            // These lines are built with 300 in place of the 240 that Retorno uses, and the screen
            // must refuse them.
            File.WriteAllLines(arquivo, new[] { Linha(300, 1, "0"), Linha(300, 1, "1") });

            using (var tela = new FormBaixaRetorno())
            {
                tela.Show();
                Campo<TextBox>(tela, "txtCodigoConfiguracao").Text = configuracao.Codigo.ToString();
                Teclar(Campo<TextBox>(tela, "txtCodigoConfiguracao"), Keys.Return);
                Campo<TextBox>(tela, "txtDiretorioArquivo").Text = arquivo;
                Assert.Equal(new[] { "Arquivo ilegível" }, Clicar(tela, "bAbrirArquivo"));
                // A refused file must leave the grid empty, so nothing can be settled from it.
                Assert.Empty(Campo<DataGridView>(tela, "gridBoletos").Rows);
            }
        }

        /// <summary>Registers the boleto from its screen against the bank's stand-in, giving back the screen's messages.</summary>
        private static List<string> RegistrarOnline(ConfiguracaoBoleto configuracao, Boleto boleto)
        {
            // Port 0 lets the system pick a free loopback port. The listener is stopped right
            // away, so the local registration server can bind that number.
            var porta = new TcpListener(IPAddress.Loopback, 0);
            porta.Start();
            int numero = ((IPEndPoint)porta.LocalEndpoint).Port;
            porta.Stop();
            using (new ServidorRegistroBoleto(numero))
            {
                // The environment variable points the program at the local server. It is set
                // before the screen opens, inside the using, so the server is up for the click.
                Environment.SetEnvironmentVariable("UrlRegistroBoletoOnline", "http://127.0.0.1:" + numero + "/");
                // Only the chosen boleto is ticked, so only it is sent for registration.
                using (Form tela = Abrir(new FormGeradorBoletosOnline(), configuracao, boleto.NumeroDocumento))
                    return Clicar(tela, "bAcao");
            }
        }

        [Fact]
        public void RegistroOnlineGuardaONumeroQueOBancoDevolve()
        {
            ConfiguracaoBoleto configuracao = CriarConfiguracao();
            List<Boleto> boletos = GerarBoletos(configuracao);

            Assert.Equal(new[] { "Operação concluída com sucesso!" }, RegistrarOnline(configuracao, boletos[0]));

            // The number the server returns is stored on the registered boleto only; the other
            // keeps NULL, which Valor returns as DBNull.Value.
            Assert.Equal("00002256310000000005", Valor("SELECT numero_registro_online FROM tb_boleto WHERE pk_boleto = @p0", boletos[0].Codigo));
            Assert.Equal(DBNull.Value, Valor("SELECT numero_registro_online FROM tb_boleto WHERE pk_boleto = @p0", boletos[1].Codigo));
        }

        [Fact]
        public void RegistroOnlineComCampoObrigatorioVazioERecusado()
        {
            ConfiguracaoBoleto configuracao = CriarConfiguracao();
            List<Boleto> boletos = GerarBoletos(configuracao);
            // Clearing the payer's CEP makes the request miss a required field, so registration is
            // refused and no number is stored.
            Valor("UPDATE cliente SET cep = NULL WHERE codigo = @p0", boletos[0].Pagador.Codigo);

            // The refusal comes back as the screen's single message, naming the boleto's document
            // number and the missing field.
            Assert.Equal(new[] { "Boleto " + boletos[0].NumeroDocumento + " não registrado: Campo obrigatório não informado: numeroCepPagador" }, RegistrarOnline(configuracao, boletos[0]));

            Assert.Equal(DBNull.Value, Valor("SELECT numero_registro_online FROM tb_boleto WHERE pk_boleto = @p0", boletos[0].Codigo));
        }
    }
}
