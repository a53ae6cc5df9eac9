/*
 * Tests the register controllers and screens against the test database that BancoDeTeste.Prepare
 * sets up. Controller tests share one cycle: create through the helpers, read back with Obter,
 * edit, read again, then destroy and expect Obter to give null. Screen tests fill fields by name
 * and click buttons through the Apoio helpers, comparing the messages the screen shows. A random
 * per-test suffix goes into the names and descriptions the tests search by, so the query facade's
 * text filters match only that test's rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalraRex.CIH_WinForms.Cadastros;
using GalraRex.DominioProblema.Consultas;
using MivoZa.CIH_WinForms.Cadastros;
using MivoZa.Controle.Cadastros;
using MivoZa.DominioProblema.Entidades;
using MivoZa.DominioProblema.Enumeradores;
using MivoZa.FachadaPersistencia.Fachadas;
using Testes.Comum;
using Xunit;
using static MivoZa.Tests.Apoio;

namespace MivoZa.Tests
{
    /// <summary>
    /// MivoZa's registers as the program joins them: controller, facades and mappers against
    /// PostgreSQL, and the register screens under Xvfb.
    /// </summary>
    public class CadastrosTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own eight upper-case
        /// hex characters taken from a fresh GUID.
        /// </summary>
        private readonly string sufixo = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
        /// <summary>
        /// Reads through the query facade rather than the controllers, so a record written by a
        /// controller is also checked through the separate search path.
        /// </summary>
        private readonly FachadaConsultaCadastrosCobranca consulta = new FachadaConsultaCadastrosCobranca();

        public CadastrosTests()
        {
            // Runs once per test, because xUnit creates a new instance of the class before each
            // test.
            BancoDeTeste.Prepare();
        }

        /// <summary>
        /// The query facade filters on one named field; tests pass the suffix or a suffixed
        /// description so rows from other tests or runs stay out of the result.
        /// </summary>
        private static ConsultaCadastros Filtro(string campo, string valor)
        {
            return new ConsultaCadastros { Campo = campo, Valor = valor };
        }

        /// <summary>
        /// These creators only add this test's suffix to the Apoio helpers. The default bank code
        /// 756 is the one BeneficiarioGravaEnderecoEContaNaMesmaTransacao expects on the
        /// beneficiary's account.
        /// </summary>
        private Banco CriarBanco(int codigoBanco)
        {
            return Apoio.CriarBanco(sufixo, codigoBanco);
        }

        private ContaCorrente CriarConta(int codigoBanco)
        {
            return Apoio.CriarConta(sufixo, codigoBanco);
        }

        private Beneficiario CriarBeneficiario(int codigoBanco = 756)
        {
            return Apoio.CriarBeneficiario(sufixo, codigoBanco);
        }

        [Fact]
        public void BancoIncluiEncontraAlteraEExclui()
        {
            var controlador = new ControladorCadBanco();
            Banco banco = CriarBanco(341);
            // Obter returns a plain object, hence the cast. Reading back 341 shows the helper's
            // record was stored under the Codigo it received.
            Assert.Equal(341, ((Banco)controlador.Obter(banco.Codigo)).CodigoBanco);

            banco.Nome = "ALTERADO " + sufixo;
            Assert.True(controlador.Editar(banco).Status);
            Assert.Equal("ALTERADO " + sufixo, ((Banco)controlador.Obter(banco.Codigo)).Nome);

            // A destroyed record shows up as a null from Obter, not as an exception.
            Assert.True(controlador.Destruir(banco.Codigo).Status);
            Assert.Null(controlador.Obter(banco.Codigo));
        }

        [Fact]
        public void ContaCorrenteGuardaOBancoEAlteraEExclui()
        {
            var controlador = new ControladorCadContaCorrente();
            ContaCorrente conta = CriarConta(237);
            Assert.Equal(237, conta.Banco.CodigoBanco);
            // Single throws on zero or several matches, so the suffix filter must find exactly the
            // one account CriarConta made.
            Assert.Equal(conta.Codigo, consulta.ObterContasCorrente(Filtro("descricao", sufixo)).Registros.Single().Codigo);

            conta.NumeroContaCorrente = "99999";
            Assert.True(controlador.Editar(conta).Status);
            // The number is read back through Obter, so the edit must have reached storage, not
            // just the object in memory.
            Assert.Equal("99999", ((ContaCorrente)controlador.Obter(conta.Codigo)).NumeroContaCorrente);

            Assert.True(controlador.Destruir(conta.Codigo).Status);
            Assert.Null(controlador.Obter(conta.Codigo));
        }

        [Fact]
        public void BeneficiarioGravaEnderecoEContaNaMesmaTransacao()
        {
            var controlador = new ControladorCadBeneficiario();
            Beneficiario beneficiario = CriarBeneficiario();
            // The helper builds the account, its bank and the address with the beneficiary. These
            // checks show the read fills the nested objects' fields, not only their keys.
            Assert.Equal("CONTA " + sufixo, beneficiario.ContaCorrente.Descricao);
            Assert.Equal(756, beneficiario.ContaCorrente.Banco.CodigoBanco);
            Assert.Equal("PRAÇA DA SÉ", beneficiario.Endereco.Logradouro);
            Assert.Equal("SP", beneficiario.Endereco.Cidade.Uf);

            beneficiario.Endereco.Logradouro = "RUA NOVA";
            Assert.True(controlador.Editar(beneficiario).Status);
            // Changing only the nested address and editing the beneficiary must be enough to store
            // the new street.
            Assert.Equal("RUA NOVA", ((Beneficiario)controlador.Obter(beneficiario.Codigo)).Endereco.Logradouro);

            // A beneficiary whose account does not exist is refused and leaves no address behind.
            var semConta = new Beneficiario { Nome = "SEM CONTA " + sufixo };
            // No account has code -1, so Criar must report failure.
            semConta.ContaCorrente.Codigo = -1;
            Assert.False(controlador.Criar(semConta).Status);
            // The search uses the beneficiary's own name, so an empty result shows the refused
            // Criar kept no beneficiary row.
            Assert.Empty(consulta.ObterBeneficiarios(Filtro("nome", "SEM CONTA " + sufixo)).Registros);

            Assert.True(controlador.Destruir(beneficiario.Codigo).Status);
            Assert.Null(controlador.Obter(beneficiario.Codigo));
        }

        [Fact]
        public void ConfiguracaoPagamentoGravaInativarComoAtivoInvertido()
        {
            var controlador = new ControladorCadConfiguracaoPagamento();
            var configuracao = new ConfiguracaoPagamento { Descricao = "PAGAMENTO " + sufixo, SequenciaArquivoRemessa = 5, LeiauteRemessa = "CNAB240", LeiauteRetorno = "CNAB240", DiretorioArquivoRemessa = "/tmp", DiretorioArquivoRetorno = "/tmp" };
            configuracao.Beneficiario = CriarBeneficiario();
            Assert.True(controlador.Criar(configuracao).Status);
            configuracao = consulta.ObterConfiguracaoPagamento(Filtro("descricao", "PAGAMENTO " + sufixo)).Registros.Single();
            // Inativar was never set, so the stored record must read back as not inactive.
            Assert.False(configuracao.Inativar);
            // The beneficiary comes back with its name, so reading the configuration also loads
            // the linked beneficiary.
            Assert.Equal("BENEFICIARIO " + sufixo, configuracao.Beneficiario.Nome);

            configuracao.Inativar = true;
            Assert.True(controlador.Editar(configuracao).Status);
            // Setting the flag to true and reading back through the controller checks the other
            // direction of the same column.
            Assert.True(((ConfiguracaoPagamento)controlador.Obter(configuracao.Codigo)).Inativar);

            Assert.True(controlador.Destruir(configuracao.Codigo).Status);
            Assert.Null(controlador.Obter(configuracao.Codigo));
        }

        [Fact]
        public void NotificacaoCobrancaGravaItensEPortadorOuConfiguracao()
        {
            var controlador = new ControladorCadNotificacaoCobranca();
            // The SMTP row is inserted with SQL because the notification needs only its key.
            // RETURNING hands back the new key, and Valor gives it as an object, hence
            // Convert.ToInt64.
            long smtp = Convert.ToInt64(Apoio.Valor("INSERT INTO tb_configuracao_smtp (descricao) VALUES (@p0) RETURNING pk_configuracao_smtp", "SMTP " + sufixo));
            // CodigoPortador 7 is set together with the SMTP configuration; both are read back
            // below to show one does not displace the other.
            var notificacao = new NotificacaoCobranca { Descricao = "NOTIFICACAO " + sufixo, CodigoEmpresa = 1, CodigoTipoDocumento = 3, CodigoPortador = 7 };
            notificacao.ConfiguracaoSMTP.Codigo = smtp;
            notificacao.ItensNotificacaoCobranca.Add(new NotificacaoCobrancaItem { TipoNotificacao = ETipoNotificacao.Lembrete, QuantidadeDias = 3, CondicaoNotificacao = ECondicaoNotificacao.Antes, TipoDataNotificacao = ETipoDataNotificacao.Vencimento, TituloEmail = "Vence em breve" });
            Assert.True(controlador.Criar(notificacao).Status);

            notificacao = consulta.ObterNotificacaoCobranca(Filtro("descricao", "NOTIFICACAO " + sufixo)).Registros.Single();
            Assert.Equal(7, notificacao.CodigoPortador);
            Assert.Equal("SMTP " + sufixo, notificacao.ConfiguracaoSMTP.Descricao);
            Assert.Equal(ECondicaoNotificacao.Antes, notificacao.ItensNotificacaoCobranca.Single().CondicaoNotificacao);
            // Company 1 matches CodigoEmpresa above, so the active notification must appear in
            // that company's list.
            Assert.Contains(consulta.ObtenhaNotificacoesCobrancaAtiva(1), n => n.Codigo == notificacao.Codigo);

            notificacao.Inativo = true;
            notificacao.ItensNotificacaoCobranca.Add(new NotificacaoCobrancaItem { TipoNotificacao = ETipoNotificacao.Cobranca, QuantidadeDias = 5, CondicaoNotificacao = ECondicaoNotificacao.Depois, TipoDataNotificacao = ETipoDataNotificacao.Vencimento, TituloEmail = "Em atraso" });
            Assert.True(controlador.Editar(notificacao).Status);
            // The edited object already holds the first item from the read plus the new one. A
            // count of 2 shows the edit neither lost the first item nor stored it twice.
            Assert.Equal(2, ((NotificacaoCobranca)controlador.Obter(notificacao.Codigo)).ItensNotificacaoCobranca.Count);
            // The same edit that added the item also set Inativo, so the company's active list
            // must now leave the notification out.
            Assert.DoesNotContain(consulta.ObtenhaNotificacoesCobrancaAtiva(1), n => n.Codigo == notificacao.Codigo);

            Assert.True(controlador.Destruir(notificacao.Codigo).Status);
            Assert.Null(controlador.Obter(notificacao.Codigo));
        }

        [Fact]
        public void ConfiguracaoBoletoIncluiEncontraAlteraEExcluiPelosBotoesDaTela()
        {
            Beneficiario beneficiario = CriarBeneficiario();
            // A real directory is created so the three folder fields can hold a path that exists;
            // finally deletes it with any contents.
            string diretorio = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mivoza-" + sufixo)).FullName;
            var tela = new FormConfiguracaoBoleto(ETipoChamadaCadastro.Vazio);
            tela.Show();
            try
            {
                // bInserir is clicked before any field is filled, so the later bSalvar creates a
                // new record.
                Clicar(tela, "bInserir");
                Campo<TextBox>(tela, "txtCodigoBeneficiario").Text = beneficiario.Codigo.ToString();
                // BuscarBeneficiario is called by name to load the beneficiary from the typed
                // code. The filled name field shows the lookup ran.
                Chamar(tela, "BuscarBeneficiario");
                Assert.Equal(beneficiario.Nome, Campo<TextBox>(tela, "txtNomeBeneficiario").Text);
                // Index 1 of the species list is what the read-back below expects to be stored as
                // "DM".
                Campo<ComboBox>(tela, "cboEspecie").SelectedIndex = 1;
                Campo<TextBox>(tela, "txtProximoNossoNumero").Text = "10";
                Campo<TextBox>(tela, "txtInicioNossoNumero").Text = "1";
                Campo<TextBox>(tela, "txtFimNossoNumero").Text = "9999";
                Campo<TextBox>(tela, "txtSequenciaArquivoRemessa").Text = "1";
                foreach (string pasta in new[] { "txtDiretorioArquivoRemessa", "txtDiretorioArquivoRetorno", "txtDiretorioArquivoBoleto" })
                    Campo<TextBox>(tela, pasta).Text = diretorio;
                Campo<TextBox>(tela, "txtMensagem").Text = "NÃO RECEBER APÓS 30 DIAS";
                // AdicionarMensagem moves the typed text into the screen's message list. The
                // stored Mensagens must then hold exactly this one text.
                Chamar(tela, "AdicionarMensagem");

                // The description is required: the screen refuses with its message and saves nothing.
                Assert.Equal(new[] { "Descrição deve ser informada!" }, Clicar(tela, "bSalvar"));
                Campo<TextBox>(tela, "txtDescricao").Text = "BOLETO " + sufixo;
                Assert.Equal(new[] { "Registro salvo com sucesso!" }, Clicar(tela, "bSalvar"));

                // Single shows the refused first save stored nothing, since only one record
                // carries this description.
                ConfiguracaoBoleto salva = consulta.ObterConfiguracoesBoleto(Filtro("descricao", "BOLETO " + sufixo)).Registros.Single();
                Assert.Equal(10, salva.ProximoNossoNumero);
                Assert.Equal("DM", salva.Especie);
                Assert.Equal(new[] { "NÃO RECEBER APÓS 30 DIAS" }, salva.Mensagens);
                Assert.Equal(beneficiario.Codigo, salva.Beneficiario.Codigo);

                // The description is passed as the search text. The screen must load the saved
                // record, shown by txtCodigo holding its code.
                Clicar(tela, "bPesquisar", "BOLETO " + sufixo);
                Assert.Equal(salva.Codigo.ToString(), Campo<TextBox>(tela, "txtCodigo").Text);
                Clicar(tela, "bAlterar");
                Campo<TextBox>(tela, "txtFimNossoNumero").Text = "500";
                Assert.Equal(new[] { "Registro salvo com sucesso!" }, Clicar(tela, "bSalvar"));
                // A new controller reads the record from storage, so the 500 comes from the
                // database and not from the screen's state.
                Assert.Equal(500, ((ConfiguracaoBoleto)new ControladorCadConfiguracaoBoleto().Obter(salva.Codigo)).FimNossoNumero);

                // Two messages are expected in order: the confirmation naming the record's code,
                // then the deletion message.
                Assert.Equal(new[] { "Confirma a exclusão do registro " + salva.Codigo + "?", "Registro excluído com sucesso!" }, Clicar(tela, "bExcluir"));
                Assert.Null(new ControladorCadConfiguracaoBoleto().Obter(salva.Codigo));
            }
            finally
            {
                // Runs even when an assertion fails, so the form is disposed and the directory
                // removed in every case.
                tela.Dispose();
                Directory.Delete(diretorio, true);
            }
        }

        [Theory]
        [InlineData(typeof(FormCadBanco), "Código do banco deve ser informado!")]
        [InlineData(typeof(FormCadContaCorrente), "O Banco deve ser informado!")]
        [InlineData(typeof(FormCadBeneficiario), "Nome do Beneficiário deve ser informado!")]
        [InlineData(typeof(FormCadConfiguracaoPagamentos), "Descrição deve ser informada!")]
        [InlineData(typeof(FormCadNotificacaoCobranca), "Descrição deve ser informada!")]
        public void TelaDeCadastroRecusaCampoObrigatorioVazio(Type tipoTela, string mensagem)
        {
            // The form is created by reflection with (Vazio, null), so each listed form type needs
            // a constructor taking the call type and one more argument that accepts null.
            var tela = (Form)Activator.CreateInstance(tipoTela, ETipoChamadaCadastro.Vazio, null);
            tela.Show();
            try
            {
                Clicar(tela, "bInserir");
                Assert.Equal(new[] { mensagem }, Clicar(tela, "bSalvar"));
                // After the refusal bSalvar stays enabled, so the user can fill the field and save
                // again.
                Assert.True(Campo<Button>(tela, "bSalvar").Enabled);
            }
            finally
            {
                tela.Dispose();
            }
        }
    }
}
