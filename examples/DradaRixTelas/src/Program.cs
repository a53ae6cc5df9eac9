/*
 * Prepares the principal context for one company code, then either shows a menu whose buttons each
 * open one screen, or, when "roteiro" is among the arguments, drives the same screens from code
 * and prints what they show. The scripted path takes the person register window built by
 * JanelaPessoa through save, search, alter and remove for a legal and a natural person. It then
 * runs the address search, saves and rereads the settings screen, and opens the NF-e settings and
 * the municipal code grid. Every scripted click goes through Clique and every field through Campo,
 * both by control name, so the script depends on the screens' control names.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DradaRix.CIH_WinForms;
using DradaRix.Controle.Criadores;
using DradaRix.Controle.Interfaces.CIH;
using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.DominioProblema.Constantes;
using SabreFramework.Integracao;
using SabreFramework.Seguranca.Autenticacao;

namespace DradaRixTelas.Exemplo
{
    /// <summary>
    /// Example: a program that uses the DradaRix screens. It prepares the context (active connection
    /// and logged company, as the host programs do) and opens each screen from a menu: the person
    /// register in a window with Salvar/Alterar/Remover/Limpar, the address search, the company's
    /// settings and the Setec municipal codes. With the argument "roteiro" it does the screens' jobs
    /// itself, as a user would, and prints what each screen shows. Needs PostgreSQL with the schema
    /// and the reference rows (pais, estado, cadastro_cidades, municipio_setec) and company [empresa]
    /// (default 1), whose connection the catalogue in SABRE_CONFIG names (scripts/setup.sh writes it).
    /// Usage: mono DradaRixTelas.Exemplo.exe [empresa] [roteiro]
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // The company is the first argument made only of digits, so it and "roteiro" can come
            // in either order; with no such argument it is "1".
            string empresa = args.FirstOrDefault(a => a.All(char.IsDigit)) ?? "1";
            var preparador = new PreparadorContextoPrincipalInterop { Credencial = new Credencial("exemplo", "") };
            // The active connection is set for the company code, then the company with that same
            // code is read through the facade and stored as the logged company.
            preparador.DefinaConexaoAtiva(empresa);
            preparador.AdicioneItemContextoPrincipal(ConstantesSabre.ObtenhaInstancia().EmpresaLogada, CriadorFachadaEmpresa.CrieFachadaEmpresa().Consultar(long.Parse(empresa)));
            Application.EnableVisualStyles();

            // The script never calls Application.Run, so no message loop runs; Clique makes up for
            // it by pumping pending messages after each click.
            if (args.Contains("roteiro"))
            {
                Roteiro();
                return;
            }
            var menu = new Form { Name = "frmTelasDradaRix", Text = "DradaRix", ClientSize = new Size(320, 210) };
            var lista = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            // In the menu, refusals from the register appear in a warning box, while the script
            // prints them to the console.
            Opcao(lista, "Cadastro de pessoas", () => JanelaPessoa(m => MessageBox.Show(m, "Cadastro de Pessoas", MessageBoxButtons.OK, MessageBoxIcon.Warning)).Show());
            Opcao(lista, "Pesquisa de endereços", () => new PesquisaEndereco().Apresentar());
            Opcao(lista, "Configurações", () => TelaConfiguracoes().Apresentar());
            Opcao(lista, "Configurações NF-e", () => new TelaConfiguracoesNfe().Show());
            Opcao(lista, "Códigos de municípios Setec", () => CriadorTela.CrieTelaCodigosMunicipiosSetec().Apresentar());
            menu.Controls.Add(lista);
            Application.Run(menu);
        }

        /// <summary>
        /// The action runs on every click, so each click opens a new instance of its screen.
        /// </summary>
        private static void Opcao(Control lista, string texto, Action abrir)
        {
            var botao = new Button { Text = texto, Width = 300, Height = 34 };
            botao.Click += (s, e) => abrir();
            lista.Controls.Add(botao);
        }

        /// <summary>The person register is a control: its window gives it the operations and shows what it refuses.</summary>
        private static Form JanelaPessoa(Action<string> avise)
        {
            var cadastro = new CadastroPessoa { Dock = DockStyle.Fill };
            // The window is the register's size plus 30 pixels of height, which leave room for the
            // toolbar.
            var janela = new Form { Name = "frmCadastroPessoa", Text = "Cadastro de Pessoas", ClientSize = cadastro.Size + new Size(0, 30) };
            var barra = new ToolStrip { Name = "tbrPessoa" };
            // Each toolbar button runs its operation and then passes every collected
            // inconsistency, joined one per line, to avise. A refused operation therefore reports
            // all its messages at once. Buttons are named "btnPessoa" plus the operation, which is
            // the name the script clicks.
            foreach (var operacao in new (string Nome, Action Acao)[] { ("Salvar", cadastro.Salvar), ("Alterar", cadastro.Alterar), ("Remover", cadastro.Remover), ("Limpar", cadastro.Limpar) })
                barra.Items.Add(new ToolStripButton(operacao.Nome, null, (s, e) =>
                {
                    operacao.Acao();
                    if (cadastro.Inconsistencias.Count > 0)
                        avise(string.Join(Environment.NewLine, cadastro.Inconsistencias));
                }) { Name = "btnPessoa" + operacao.Nome });
            // The fill-docked register goes in before the toolbar. WinForms lays out docked
            // controls starting from the last added, so the toolbar takes its strip at the top
            // first and the register fills what is left instead of lying under it.
            janela.Controls.Add(cadastro);
            janela.Controls.Add(barra);
            // ExibaTelaInicial runs at the window's first Show, after anything the caller set
            // before showing it.
            janela.Load += (s, e) => cadastro.ExibaTelaInicial();
            return janela;
        }

        private static TelaConfiguracoes TelaConfiguracoes()
        {
            var tela = new TelaConfiguracoes();
            // A bare TelaConfiguracoes has no controller. The controller is built for this screen
            // and then attached, which is why both the menu and the script obtain the screen here.
            tela.ControladorConfiguracoes = CriadorControladores.CrieControladorConfiguracoes(tela);
            return tela;
        }

        // ---- "roteiro": the screens' jobs done as a user would, with what each screen shows printed ----

        private static void Roteiro()
        {
            var janela = JanelaPessoa(m => Console.WriteLine("Recusada com a mensagem: " + m));
            // The window holds exactly one register; Single throws otherwise.
            var cadastro = janela.Controls.OfType<CadastroPessoa>().Single();
            // Leaving the code box empty opens the person search: the script starts in the phones instead.
            janela.ActiveControl = (Control)cadastro.ControleTelefone;
            janela.Show();
            Console.Write("Pessoa sem nome: ");
            // Saves with nothing filled, so the refusal message prints after "Pessoa sem nome: ".
            Clique(janela, "btnPessoaSalvar");

            // The legal person is registered, searched and altered, then removed before the
            // natural person is registered.
            var juridica = Pessoa(janela, cadastro, ETipoPessoa.Juridica, "DRADARIX EXEMPLO LTDA");
            Remova(janela, cadastro, juridica);
            var fisica = Pessoa(janela, cadastro, ETipoPessoa.Fisica, "MARIA EXEMPLO");
            // The natural person's only address is searched before that person is removed.
            PesquiseEndereco(cadastro.ObtenhaEnderecos().Single());
            Remova(janela, cadastro, fisica);

            var configuracoes = TelaConfiguracoes();
            configuracoes.Show();
            Console.WriteLine("Configurações: SMTP '" + Campo(configuracoes, "txtServidorSmtp").Text + "', UF '" + Campo(configuracoes, "txtUfEmpresa").Text + "'");
            // A blank state is filled so that the saved settings carry one.
            if (Campo(configuracoes, "txtUfEmpresa").Text == "")
                Campo(configuracoes, "txtUfEmpresa").Text = "GO";
            // The button answers a click only on the tab shown, as for a user.
            var abaNfe = (TabPage)Campo(configuracoes, "tabNfe");
            ((TabControl)abaNfe.Parent).SelectedTab = abaNfe;
            // The defaults button sits on the NF-e tab, which the lines above select first.
            Clique(configuracoes, "btConfiguracoesPadroes");
            configuracoes.PnlTrabalho.BtnSalvar.PerformClick();
            // Closing and building a new screen makes the printed reception address and
            // environment come from what the save stored, not from the edited screen.
            configuracoes.Close();
            configuracoes = TelaConfiguracoes();
            Console.WriteLine("Configurações gravadas e relidas: Recepção " + Campo(configuracoes, "txtWsNfeRecepcao").Text + ", ambiente " + configuracoes.TiposDeAmbienteSelecionado);

            var nfe = new TelaConfiguracoesNfe();
            nfe.Show();
            Console.WriteLine("Tela " + nfe.Text + " aberta");

            var municipios = (Form)CriadorTela.CrieTelaCodigosMunicipiosSetec();
            municipios.Show();
            var grade = (DataGridView)Campo(municipios, "dgvMunicipios");
            // Prints the row count and the first three cells of at most three rows.
            Console.WriteLine("Códigos de municípios Setec: " + grade.Rows.Count + " linhas; " +
                string.Join("; ", grade.Rows.Cast<DataGridViewRow>().Take(3).Select(l => l.Cells[0].Value + " " + l.Cells[1].Value + "-" + l.Cells[2].Value)));
        }

        /// <summary>Registers a person with two phones and an address, finds it by name and changes its name; gives its code.</summary>
        private static string Pessoa(Form janela, CadastroPessoa cadastro, ETipoPessoa tipo, string nome)
        {
            // Limpar first, so each person starts from an empty register.
            Clique(janela, "btnPessoaLimpar");
            cadastro.TipoPessoa = tipo;
            cadastro.Nome = nome;
            // Both CPF and CNPJ are filled whatever the type, so one call serves both kinds of
            // person.
            cadastro.CPF = "12345678909";
            cadastro.NomeFantasia = "DRADARIX";
            cadastro.CNPJ = "12345678000195";
            var telefones = (Control)cadastro.ControleTelefone;
            foreach (var numero in new[] { "3222-1000", "9999-2000" })
            {
                Clique(telefones, "btnNovo");
                cadastro.ControleTelefone.DDD = "62";
                // "3222-1000" gives Prefixo "3222" (Substring(0, 4)) and Sufixo "1000"
                // (Substring(5), past the hyphen at index 4).
                cadastro.ControleTelefone.Prefixo = numero.Substring(0, 4);
                cadastro.ControleTelefone.Sufixo = numero.Substring(5);
                cadastro.ControleTelefone.TipoTelefone = ETipoTelefone.Comercial;
                Clique(telefones, "btnSalvar");
            }
            var enderecos = (Control)cadastro.ControleEndereco;
            Clique(enderecos, "btnNovo");
            cadastro.ControleEndereco.Logradouro = "Rua do Exemplo";
            cadastro.ControleEndereco.Numero = "100";
            cadastro.ControleEndereco.Bairro = "Centro Exemplo";
            cadastro.ControleEndereco.CEP = "74000000";
            // The address takes the first city listed in the address control's combo.
            cadastro.ControleEndereco.Cidade = (ICidade)((ComboBox)Campo(enderecos, "cboCidade")).Items[0];
            cadastro.ControleEndereco.TipoEndereco = ETipoEndereco.Comercial;
            Clique(enderecos, "btnSalvar");
            Clique(janela, "btnPessoaSalvar");
            Console.WriteLine("Pessoa " + tipo + " incluída: código " + cadastro.Id);

            // The code must be kept before Limpar empties the register.
            var codigo = cadastro.Id;
            Clique(janela, "btnPessoaLimpar");
            var pesquisa = new PesquisaPessoa();
            pesquisa.Show();
            Campo(pesquisa, "txtCriterio").Text = nome;
            Clique(pesquisa, "btnPesquisa");
            // The name search may find several people with this name. Single keeps the one with
            // the saved code and throws if it is not among them.
            var achadas = pesquisa.ObtenhaGrade().Cast<IPessoa>().ToList();
            pesquisa.Close();
            cadastro.Id = achadas.Single(p => p.Codigo.ToString() == codigo).Codigo.ToString();
            // The register's search button loads the person with this code, so the name, phones
            // and address printed next are the ones read back.
            Clique(cadastro, "btnPesquisaPessoa");
            Console.WriteLine("Achada pelo nome (" + achadas.Count + "): " + cadastro.Id + " " + cadastro.Nome + ", telefones " +
                string.Join(" ", cadastro.ObtenhaTelefones().Select(t => t.ToString())) + ", endereço " + cadastro.ObtenhaEnderecos().Single());

            cadastro.Nome = nome + " ALTERADA";
            Clique(janela, "btnPessoaAlterar");
            // The name is read through the facade rather than the screen, to show what was stored.
            Console.WriteLine("Alterada: " + CriadorFachadaPessoa.CrieFachadaPessoa().ObtenhaPessoa(long.Parse(codigo)).Nome);
            return codigo;
        }

        private static void Remova(Form janela, CadastroPessoa cadastro, string codigo)
        {
            // The person is loaded by code first, so Remover acts on that person.
            cadastro.Id = codigo;
            Clique(cadastro, "btnPesquisaPessoa");
            Clique(janela, "btnPessoaRemover");
            // A null result from the facade means the row is gone.
            Console.WriteLine("Removida: código " + codigo + (CriadorFachadaPessoa.CrieFachadaPessoa().ObtenhaPessoa(long.Parse(codigo)) == null ? " já não existe" : " ainda existe"));
        }

        /// <summary>Narrows the address search to the address's country, state, city and neighbourhood and searches its street.</summary>
        private static void PesquiseEndereco(IEndereco endereco)
        {
            var pesquisa = new PesquisaEndereco();
            pesquisa.Show();
            // The city is reached through the address's neighbourhood.
            var cidade = endereco.Bairro.Cidade;
            // Choices go from country down to neighbourhood, each matched by its displayed text.
            Escolha(pesquisa, "cboPais", cidade.Estado.Pais.Descricao);
            Escolha(pesquisa, "cboEstado", cidade.Estado.Descricao);
            Escolha(pesquisa, "cboCidade", cidade.Nome);
            Escolha(pesquisa, "cboBairro", endereco.Bairro.Descricao);
            // "Rua do Ex" is a prefix of the street saved in Pessoa.
            Campo(pesquisa, "txtCriterio").Text = "Rua do Ex";
            Clique(pesquisa, "btnPesquisa");
            var grade = (DataGridView)Campo(pesquisa, "grdEnderecos");
            Console.WriteLine("Pesquisa de endereço em " + cidade.Estado.Pais.Descricao + " > " + cidade.Estado.Sigla + " > " + cidade.Nome + " > " + endereco.Bairro.Descricao + ": " +
                string.Join("; ", grade.Rows.Cast<DataGridViewRow>().Select(l => string.Join(" | ", l.Cells.Cast<DataGridViewCell>().Select(c => c.Value)))));
            pesquisa.Close();
        }

        private static void Escolha(Control tela, string combo, string texto)
        {
            var lista = (ComboBox)Campo(tela, combo);
            // First throws when no item's ToString matches the text.
            lista.SelectedItem = lista.Items.Cast<object>().First(i => i.ToString() == texto);
        }

        private static Control Campo(Control tela, string nome)
        {
            // Searches all descendants; Single requires exactly one control with the name.
            return tela.Controls.Find(nome, true).Single();
        }

        /// <summary>Clicks the button (or toolbar button) with this name inside the control.</summary>
        private static void Clique(Control tela, string nome)
        {
            // Toolbar items are not controls, so Find cannot see them. The fallback walks the
            // whole control tree and takes the first item of any ToolStrip with that name,
            // throwing if there is none.
            var botao = tela.Controls.Find(nome, true).OfType<Button>().FirstOrDefault();
            if (botao != null)
                botao.PerformClick();
            else
                Controles(tela).OfType<ToolStrip>().SelectMany(b => b.Items.Cast<ToolStripItem>()).First(i => i.Name == nome).PerformClick();
            // Without a message loop, this runs what the click posted before the script reads the
            // screen.
            Application.DoEvents();
        }

        private static System.Collections.Generic.IEnumerable<Control> Controles(Control raiz)
        {
            // Depth-first listing of the root and all its descendants, root first.
            return new[] { raiz }.Concat(raiz.Controls.Cast<Control>().SelectMany(Controles));
        }
    }
}
