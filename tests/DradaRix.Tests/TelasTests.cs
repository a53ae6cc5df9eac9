/*
 * These tests drive the WinForms screens through their controllers, with no user involved. Each
 * test creates a screen, wraps it in its controller and fills fields through the screen's
 * interface or through named child controls. It then calls controller actions in the order a
 * user's clicks would. Some screens react only to real input, so the tests call protected WinForms
 * methods by reflection: WndProc for typed characters and OnDoubleClick for a grid choice. The
 * modal search window is driven from its Shown event. Results are checked both on the screen and
 * through the facades.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DradaRix.CIH_WinForms;
using DradaRix.Controle.Controladores;
using DradaRix.Controle.Criadores;
using DradaRix.Controle.Interfaces.CIH;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.DominioProblema.Constantes;
using SabreFramework.Integracao;
using SylaLix.DradaRix.PrototipoCriador.Uteis.Enumeradores.Configuracoes;
using Xunit;

namespace DradaRix.Tests
{
    /// <summary>The DradaRix screens (part 012) through their controllers, under Xvfb.</summary>
    public class TelasTests
    {
        public TelasTests()
        {
            DadosDeTeste.Prepare();
        }

        /// <summary>
        /// This searches all descendants by name. Single throws when the name is missing or
        /// repeated, so a renamed control fails the test at this point.
        /// </summary>
        private static Control Campo(Control tela, string nome)
        {
            return tela.Controls.Find(nome, true).Single();
        }

        private static void Telefone(ICadastroTelefone tela, string ddd, string prefixo, string sufixo, ETipoTelefone tipo)
        {
            tela.DDD = ddd;
            tela.Prefixo = prefixo;
            tela.Sufixo = sufixo;
            tela.TipoTelefone = tipo;
        }

        [Fact]
        public void PessoaFisicaComTelefonesEEnderecoIncluidaAchadaAlteradaERemovida()
        {
            var tela = new CadastroPessoa();
            var controlador = new ControladorCadastroPessoa(tela);
            tela.ExibaTelaInicial();
            // Adding with no name is refused with exactly one message.
            controlador.Adicionar();
            Assert.Equal(new[] { "Informe o nome da pessoa." }, controlador.GetInconsistencias());

            var prefixo = "JOAO TELAS " + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            var nome = prefixo + " SILVA";
            // The name is typed into its box: one WM_CHAR a key, in lower case as the box takes it.
            var caixa = Campo(tela, "txtNome");
            var tecla = typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (var letra in nome.ToLower())
                tecla.Invoke(caixa, new object[] { Message.Create(caixa.Handle, 0x0102, (IntPtr)letra, IntPtr.Zero) });
            tela.CPF = "12345678909";
            tela.DataNascimento = "17/05/1980";
            tela.Sexo = ESexo.Masculino;
            // The phone and address sub-controls get controllers of their own. Entries added
            // through them are saved with the person's Adicionar below.
            var telefones = new ControladorCadastroTelefone(tela.ControleTelefone);
            Telefone(tela.ControleTelefone, "62", "3222", "1000", ETipoTelefone.Comercial);
            // Adicionar takes the fields as they stand, so two calls with different values record
            // two phones.
            telefones.Adicionar();
            Telefone(tela.ControleTelefone, "62", "9999", "2000", ETipoTelefone.Celular);
            telefones.Adicionar();
            var endereco = tela.ControleEndereco;
            var enderecos = new ControladorCadastroEndereco(endereco);
            endereco.Logradouro = "Rua das Telas";
            endereco.Numero = "12";
            endereco.Bairro = "Setor Telas";
            endereco.CEP = "74000000";
            endereco.Cidade = CriadorFachadaCidade.CrieFachadaCidade().ObtenhaCidade(9001);
            endereco.TipoEndereco = ETipoEndereco.Residencial;
            Assert.True(enderecos.DadosTelaOK());
            enderecos.Adicionar();
            // With a name now present, this second Adicionar saves with no inconsistencies and
            // leaves the new code in tela.Id.
            controlador.Adicionar();
            Assert.Empty(controlador.GetInconsistencias());

            var fisica = tela.Id;
            var juridica = CriadorConceitosPessoa.CriePessoaJuridica();
            juridica.Nome = prefixo + " COMERCIO";
            juridica.TipoPessoa = ETipoPessoa.Juridica;
            // A legal person with the same prefix is saved straight through the facade, giving the
            // search a second row of the other kind.
            juridica = (IPessoaJuridica)CriadorFachadaPessoa.CrieFachadaPessoa().SalvarPessoa(juridica);

            // Searched with an empty code: the grid lists both kinds, and a double-click on the physical person hands it back.
            var pesquisa = new PesquisaPessoa();
            string[] linhas = null;
            // The window is only worked on inside this handler, since BuscaPessoa is what opens
            // it. The handler types the prefix, runs the query, records each row's formatted cells
            // and double-clicks row 1.
            pesquisa.Shown += (s, e) =>
            {
                Campo(pesquisa, "txtCriterio").Text = prefixo;
                pesquisa.ExecutaConsulta();
                var grade = (DataGridView)Campo(pesquisa, "dgvPessoas");
                linhas = grade.Rows.Cast<DataGridViewRow>().Select(l => string.Join(" | ", l.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue))).ToArray();
                // Row 1 is the physical person, matching the row order asserted below.
                grade.CurrentCell = grade.Rows[1].Cells[0];
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grade, new object[] { EventArgs.Empty });
            };
            // Clearing the screen first means every value checked afterwards must have come from
            // the chosen search row.
            tela.Limpar();
            controlador.BuscaPessoa(pesquisa);
            // Each row reads code | name | kind. The legal person, saved after the physical one,
            // is listed first.
            Assert.Equal(new[] { juridica.Codigo + " | " + prefixo + " COMERCIO | Jurídica", fisica + " | " + nome + " | Física" }, linhas);
            Assert.Equal(fisica, tela.Id);
            // The name was typed in lower case and reads back in upper case, so the box
            // upper-cases what it receives.
            Assert.Equal(nome, tela.Nome);
            Assert.Equal("12345678909", tela.CPF);
            Assert.Equal(new[] { "(62) 3222-1000", "(62) 9999-2000" }, tela.ObtenhaTelefones().Select(t => t.ToString()));
            Assert.Equal("Rua das Telas, Nº 12, , Bairro: Setor Telas, CEP: 74000000, Cidade: Goiânia - GO", tela.ObtenhaEnderecos().Single().ToString());

            // Position 0 selects the first phone. After AjudanteCaracterizacaoCIH, only the suffix
            // is changed before Atualizar, and the rest of that phone is kept.
            tela.ControleTelefone.ObtenhaGrade().Position = 0;
            telefones.AjudanteCaracterizacaoCIH();
            tela.ControleTelefone.Sufixo = "1001";
            telefones.Atualizar();
            // The second phone, the mobile, is then selected and removed, leaving one phone.
            tela.ControleTelefone.ObtenhaGrade().Position = 1;
            telefones.Remover();
            tela.Nome = nome + " ALTERADO";
            // The read-back after this call shows the new name and the single edited phone, (62)
            // 3222-1001.
            controlador.Atualizar();
            var codigo = long.Parse(tela.Id);
            var lida = CriadorFachadaPessoa.CrieFachadaPessoa().ObtenhaPessoa(codigo);
            Assert.Equal(nome + " ALTERADO", lida.Nome);
            Assert.Equal("(62) 3222-1001", lida.Telefones.Single().ToString());

            // After removal the facade returns null for the code and the screen's Id is empty.
            controlador.Remover();
            Assert.Null(CriadorFachadaPessoa.CrieFachadaPessoa().ObtenhaPessoa(codigo));
            Assert.Equal("", tela.Id);
        }

        [Fact]
        public void PessoaJuridicaIncluidaPelaTelaEhLidaComoJuridica()
        {
            var tela = new CadastroPessoa();
            var controlador = new ControladorCadastroPessoa(tela);
            // Only the legal-person fields are filled in. The CNPJ text reads back as the number
            // 12345678000195.
            tela.TipoPessoa = ETipoPessoa.Juridica;
            tela.Nome = "TELAS COMERCIO LTDA";
            tela.CNPJ = "12345678000195";
            tela.NomeFantasia = "TELAS";
            controlador.Adicionar();
            var lida = (IPessoaJuridica)CriadorFachadaPessoa.CrieFachadaPessoa().ObtenhaPessoa(long.Parse(tela.Id));
            Assert.Equal(12345678000195, lida.CNPJ);
            Assert.Equal("TELAS", lida.NomeFantasia);
        }

        [Fact]
        public void PesquisaDeEnderecoDescePaisEstadoCidadeBairroEAchaALogradouro()
        {
            var pessoa = CriadorConceitosPessoa.CriePessoaFisica();
            pessoa.Nome = "MORADOR DE PALMAS";
            pessoa.TipoPessoa = ETipoPessoa.Fisica;
            var cadastro = new CadastroEndereco();
            var controlador = new ControladorCadastroEndereco(cadastro);
            cadastro.Logradouro = "Quadra 104 Norte";
            cadastro.Bairro = "Plano Diretor Norte";
            cadastro.Cidade = CriadorFachadaCidade.CrieFachadaCidade().ObtenhaCidade(9002);
            cadastro.TipoEndereco = ETipoEndereco.Residencial;
            // The address goes into the address control's own list. ObtenhaEnderecos hands that
            // list to the person, whose save gives the search a stored address in Palmas.
            controlador.Adicionar();
            pessoa.Enderecos = cadastro.ObtenhaEnderecos();
            CriadorFachadaPessoa.CrieFachadaPessoa().SalvarPessoa(pessoa);

            var tela = new PesquisaEndereco();
            var estado = (ComboBox)Campo(tela, "cboEstado");
            // Choosing TO fills the city box with Palmas and yields the neighbourhood stored for
            // that city.
            estado.SelectedItem = estado.Items.Cast<IEstado>().Single(e => e.Sigla == "TO");
            Assert.Equal("Palmas", Campo(tela, "cboCidade").Text);
            Assert.Equal("Plano Diretor Norte", tela.ObtenhaBairro().Descricao);
            Assert.Equal(9002, tela.ObtenhaBairro().Cidade.Codigo);
            // The lower-case partial "quadra 1" must still match "Quadra 104 Norte".
            Campo(tela, "txtCriterio").Text = "quadra 1";
            tela.ExecutaConsulta();

            var achados = tela.ObtenhaGrade().Cast<IEndereco>().ToList();
            Assert.Contains(achados, e => e.Logradouro == "Quadra 104 Norte");
            // Every hit is in city 9002, so results stay inside the selected city.
            Assert.All(achados, e => Assert.Equal(9002, e.Bairro.Cidade.Codigo));
            // The grid binds exactly these three properties, in this order.
            Assert.Equal(new[] { "Numero", "Logradouro", "CEP" }, ((DataGridView)Campo(tela, "grdEnderecos")).Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName));
        }

        [Fact]
        public void ConfiguracoesCarregadasPreenchidasComWebServicesPadroesSalvasERecarregadas()
        {
            var fachada = CriadorFachadas.CrieFachadaConfiguracoes();
            var configuracao = CriadorConfiguracoes.CrieConfiguracao();
            configuracao.CodigoEmpresa = 1;
            configuracao.ConfigEmail = CriadorConfiguracoes.CrieConfigEmail();
            configuracao.ConfigEmail.ServidorSmtp = "127.0.0.1";
            // Saved beforehand so the screen has something to load. Once the controller is
            // assigned, the SMTP box already shows 127.0.0.1.
            fachada.SalveConfiguracoes(configuracao);
            // Company 1, read through its facade, is placed in the context as the logged company.
            new PreparadorContextoPrincipalInterop().AdicioneItemContextoPrincipal(ConstantesSabre.ObtenhaInstancia().EmpresaLogada,
                CriadorFachadaEmpresa.CrieFachadaEmpresa().Consultar(1));

            var tela = new TelaConfiguracoes();
            var controlador = CriadorControladores.CrieControladorConfiguracoes(tela);
            tela.ControladorConfiguracoes = controlador;
            Assert.Equal("127.0.0.1", Campo(tela, "txtServidorSmtp").Text);
            Campo(tela, "txtUfEmpresa").Text = "go";
            tela.TiposDeAmbienteSelecionado = ETipoAmbienteNfe.Homologacao;
            controlador.PreencherWebServicesPadroes();
            ((CheckBox)Campo(tela, "chkUtilizaSsl")).Checked = true;
            tela.TamanhosDeFonteParaObsSelecionado = 8;
            // The check box and the font size are set after the defaults and are saved with them.
            tela.Salvar();

            var lida = fachada.ObtenhaConfiguracao(1);
            Assert.Equal("http://127.0.0.1:8089/GO/homologacao/Recepcao", lida.ConfigNfe.ConfigWebServicesNfe.Recepcao);
            Assert.True(lida.ConfigEmail.UtilizaSsl);
            // A second screen with a fresh controller shows the values come from the database
            // rather than from the first screen.
            var recarregada = new TelaConfiguracoes();
            recarregada.ControladorConfiguracoes = CriadorControladores.CrieControladorConfiguracoes(recarregada);
            Assert.Equal("http://127.0.0.1:8089/GO/homologacao/StatusServico", Campo(recarregada, "txtWsNfeStatusServico").Text);
            Assert.Equal(ETipoAmbienteNfe.Homologacao, recarregada.TiposDeAmbienteSelecionado);
            Assert.Equal(8, recarregada.TamanhosDeFonteParaObsSelecionado);
        }

        [Fact]
        public void TelaDeCodigosDeMunicipiosListaOsCodigosSetec()
        {
            var tela = (Control)CriadorTela.CrieTelaCodigosMunicipiosSetec();
            // The grid's DataSource must be a list of IMunicipioSetec, or this cast throws.
            var municipios = (System.Collections.Generic.IList<IMunicipioSetec>)((DataGridView)Campo(tela, "dgvMunicipios")).DataSource;
            Assert.Contains(municipios, m => m.CodigoSetec == "9373" && m.Municipio == "GOIÂNIA" && m.Uf == "GO");
        }
    }
}
