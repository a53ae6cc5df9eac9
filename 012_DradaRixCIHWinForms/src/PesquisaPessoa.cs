/*
 * Modal search dialog: the controller from CriadorControladorPesquisa reads the filter through
 * TipoFiltro and ValorFiltro and fills the grid through ObtenhaGrade. Apresentar blocks until the
 * dialog closes, after which ObtemResultado returns the chosen person.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DradaRix.Controle.Criadores;
using DradaRix.Controle.Interfaces.CIH;
using DradaRix.Controle.Interfaces.Controladores;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Apresentacao.Win;

namespace DradaRix.CIH_WinForms
{
    /// <summary>
    /// Pesquisa de pessoas por código, nome ou CPF: a pessoa escolhida na grade (duplo clique ou
    /// Enter) é o resultado e fecha a janela.
    /// </summary>
    public class PesquisaPessoa : FormBaseWin, IPesquisaPessoa
    {
        private readonly IControladorPesquisaPessoa _ctrl;
        private ComboBox cboCriterio;
        private TextBox txtCriterio;
        private DataGridView dgvPessoas;
        private BindingSource bsPessoas;
        /// <summary>
        /// Stays null if the dialog closes without a choice, so ObtemResultado then returns null.
        /// </summary>
        private IPessoa _pessoa;

        public PesquisaPessoa()
        {
            InitializeComponent();
            _ctrl = CriadorControladorPesquisa.CrieControladorPesquisaPessoa(this);
            cboCriterio.Items.AddRange(new object[] { EFiltrosPesquisa.Nome, EFiltrosPesquisa.Codigo, EFiltrosPesquisa.CPF });
            // Index 0 makes Nome the default filter.
            cboCriterio.SelectedIndex = 0;
        }

        public void ExecutaConsulta()
        {
            _ctrl.PesquisaPessoa();
        }

        public IPessoa ObtemResultado()
        {
            return _pessoa;
        }

        public string ValorFiltro()
        {
            return txtCriterio.Text;
        }

        public EFiltrosPesquisa TipoFiltro()
        {
            return cboCriterio.SelectedItem as EFiltrosPesquisa;
        }

        public BindingSource ObtenhaGrade()
        {
            return bsPessoas;
        }

        public void Apresentar()
        {
            ShowDialog();
        }

        private void SelecionarPessoa()
        {
            // The grid's rows are not bound, so moving in the grid never moves bsPessoas; the
            // position is copied from the row index before Current is read.
            if (dgvPessoas.CurrentRow != null)
                bsPessoas.Position = dgvPessoas.CurrentRow.Index;
            _pessoa = bsPessoas.Current as IPessoa;
            Close();
        }

        private void InitializeComponent()
        {
            bsPessoas = new BindingSource();
            cboCriterio = new ComboBox { Name = "cboCriterio", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Width = 110 };
            txtCriterio = new TextBox { Name = "txtCriterio", MaxLength = 100, Location = new Point(128, 12), Width = 300 };
            var btnPesquisa = new Button { Name = "btnPesquisa", Text = "Pesquisar", Location = new Point(434, 11), Width = 80 };
            btnPesquisa.Click += (s, e) => ExecutaConsulta();
            dgvPessoas = new DataGridView
            {
                Name = "dgvPessoas", Location = new Point(12, 42), Size = new Size(502, 300), AutoGenerateColumns = false, ReadOnly = true,
                MultiSelect = false, AllowUserToAddRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            // Bound, Mono takes the columns from the first person's own class, which a list of physical and legal
            // persons breaks: the rows are filled from IPessoa, in the list's order.
            bsPessoas.ListChanged += (s, e) => { dgvPessoas.Rows.Clear(); foreach (IPessoa p in bsPessoas) dgvPessoas.Rows.Add(p.Codigo, p.Nome, p.TipoPessoa); };
            dgvPessoas.Columns.Add(new DataGridViewTextBoxColumn { Name = "colCodigo", DataPropertyName = "Codigo", HeaderText = "Código", Width = 70 });
            dgvPessoas.Columns.Add(new DataGridViewTextBoxColumn { Name = "colNome", DataPropertyName = "Nome", HeaderText = "Nome", Width = 330 });
            dgvPessoas.Columns.Add(new DataGridViewTextBoxColumn { Name = "colTipoPessoa", DataPropertyName = "TipoPessoa", HeaderText = "Tipo", Width = 80 });
            dgvPessoas.DoubleClick += (s, e) => SelecionarPessoa();
            dgvPessoas.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) SelecionarPessoa(); };
            AcceptButton = btnPesquisa;
            Controls.AddRange(new Control[] { cboCriterio, txtCriterio, btnPesquisa, dgvPessoas });
            ClientSize = new Size(526, 354);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "PesquisaPessoa";
            Text = "Pesquisa de Pessoas";
        }
    }
}
