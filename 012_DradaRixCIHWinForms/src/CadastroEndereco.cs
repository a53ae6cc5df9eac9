/*
 * Address editor driven by a controller: the constructor passes `this` to
 * ControladorCadastroEndereco, which reads and writes the fields through the properties and
 * reaches the address list through ObtenhaGrade, ObtenhaEnderecos and DefinaEnderecos. Each
 * toolbar button calls the controller and then clears both the grid selection and the fields, so
 * the screen returns to the state where the next Salvar adds an address. Choosing a grid row asks
 * the controller to copy that row into the fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DradaRix.Controle.Controladores;
using DradaRix.Controle.Interfaces.CIH;
using DradaRix.Controle.Interfaces.Controladores;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Apresentacao.Win;
using SabreFramework.Enumeradores;

namespace DradaRix.CIH_WinForms
{
    /// <summary>
    /// Editor da lista de endereços de uma pessoa: os campos do endereço digitado (ou trazido da
    /// pesquisa de endereços) sobre a grade dos endereços. Sem linha escolhida, Salvar inclui um
    /// endereço; com linha escolhida, grava sobre ela.
    /// </summary>
    public class CadastroEndereco : SbUserControl, ICadastroEndereco, ITela
    {
        /// <summary>
        /// Created only after InitializeComponent, so every control already exists when the
        /// controller receives this view.
        /// </summary>
        private readonly IControladorCadastroEndereco _ctrl;
        private ToolStrip tbrCRUD;
        private TextBox txtLogradouro, txtNumero, txtComplemento, txtBairro;
        private MaskedTextBox txtCEP;
        private ComboBox cboCidade, cboTipoEndereco;
        private DataGridView dgvEnderecos;
        private BindingSource bsEnderecos;

        public CadastroEndereco()
        {
            // Must run first: the combos, grid and binding source are created here, and the
            // following lines and LimparControles use them.
            InitializeComponent();
            _ctrl = new ControladorCadastroEndereco(this);
            // The type combo is filled once with every ETipoEndereco; the city combo stays empty
            // until Cidades is set.
            cboTipoEndereco.DataSource = EnumeradorAbstrato<ETipoEndereco>.ObtenhaTodos();
            LimparControles();
        }

        /// <summary>
        /// Not tied to any control; LimparControles resets it to 0.
        /// </summary>
        public long Codigo { get; set; }

        public string Logradouro
        {
            get { return txtLogradouro.Text; }
            set { txtLogradouro.Text = value; }
        }

        public string Numero
        {
            get { return txtNumero.Text; }
            set { txtNumero.Text = value; }
        }

        public string Complemento
        {
            get { return txtComplemento.Text; }
            set { txtComplemento.Text = value; }
        }

        public string Bairro
        {
            get { return txtBairro.Text; }
            set { txtBairro.Text = value; }
        }

        /// <summary>
        /// The mask uses ExcludePromptAndLiterals, so Text holds digits only: typing 01310-100
        /// reads back as "01310100".
        /// </summary>
        public string CEP
        {
            get { return txtCEP.Text; }
            set { txtCEP.Text = value; }
        }

        public ETipoEndereco TipoEndereco
        {
            // With no item chosen (SelectedIndex -1), `as` yields null rather than throwing.
            get { return cboTipoEndereco.SelectedItem as ETipoEndereco; }
            set { cboTipoEndereco.SelectedItem = value; }
        }

        public ICidade Cidade
        {
            get { return cboCidade.SelectedItem as ICidade; }
            set { cboCidade.SelectedItem = value; }
        }

        /// <summary>
        /// Write-only: the controller supplies the city list, and Cidade reads or sets the choice
        /// within it.
        /// </summary>
        public IList<ICidade> Cidades
        {
            set { cboCidade.DataSource = value; }
        }

        /// <summary>
        /// The controller gets the binding source itself, so list changes it makes show at once in
        /// the grid bound to it.
        /// </summary>
        public BindingSource ObtenhaGrade()
        {
            return bsEnderecos;
        }

        /// <summary>
        /// Empties both the list and the fields; DefinaEnderecos(null) empties only the list.
        /// </summary>
        public void Limpar()
        {
            bsEnderecos.Clear();
            LimparControles();
        }

        public void ExibaInconsistencias(IList<string> inconsistencias)
        {
            MessageBox.Show("Foram encontradas as seguintes inconsistências:\r\n\r\n" + string.Join("\r\n", inconsistencias), "Alerta",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Returns a new list, a snapshot of the grid's items; an item that is not an IEndereco
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public IList<IEndereco> ObtenhaEnderecos()
        {
            var enderecos = new List<IEndereco>();
            foreach (object endereco in bsEnderecos)
                enderecos.Add((IEndereco)endereco);
            return enderecos;
        }

        public void DefinaEnderecos(IList<IEndereco> enderecos)
        {
            // Clearing first means the grid shows only the given addresses; a null list leaves the
            // grid empty.
            bsEnderecos.Clear();
            if (enderecos != null)
                foreach (var endereco in enderecos)
                    bsEnderecos.Add(endereco);
        }

        private void LimparControles()
        {
            Codigo = 0;
            Logradouro = Numero = Complemento = Bairro = CEP = string.Empty;
            // With -1 neither combo has a choice, so TipoEndereco and Cidade read null until the
            // user picks one.
            cboTipoEndereco.SelectedIndex = -1;
            cboCidade.SelectedIndex = -1;
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // With no selected row, the next Salvar takes the Adicionar branch.
            dgvEnderecos.ClearSelection();
            LimparControles();
            txtLogradouro.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // On rejected data nothing is cleared, so the user keeps the typed values to correct
            // them.
            if (!_ctrl.DadosTelaOK())
                return;
            // Example: with a row chosen, Atualizar runs; the ClearSelection that follows makes a
            // second Salvar add instead.
            if (dgvEnderecos.SelectedRows.Count == 0)
                _ctrl.Adicionar();
            else
                _ctrl.Atualizar();
            dgvEnderecos.ClearSelection();
            LimparControles();
        }

        private void btnRemover_Click(object sender, EventArgs e)
        {
            if (dgvEnderecos.SelectedRows.Count == 0)
                return;
            _ctrl.Remover();
            dgvEnderecos.ClearSelection();
            LimparControles();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            // Cleared before the search so that saving the address it returns adds a new entry
            // rather than taking the Atualizar branch.
            dgvEnderecos.ClearSelection();
            using (var pesquisa = new PesquisaEndereco())
                _ctrl.BusqueEndereco(pesquisa);
        }

        private void dgvEnderecos_SelectionChanged(object sender, EventArgs e)
        {
            // SelectionChanged also fires when the selection empties, as after ClearSelection; the
            // count check stops the controller from filling fields from no row.
            if (dgvEnderecos.SelectedRows.Count > 0)
                _ctrl.AjudanteCaracterizacaoCIH();
        }

        /// <summary>
        /// The Fill grid is added first and the Top-docked controls after it, so the toolbar takes
        /// the top edge, the group box sits under it and the grid fills the rest; changing the Add
        /// order changes the layout.
        /// </summary>
        private void InitializeComponent()
        {
            bsEnderecos = new BindingSource { DataSource = typeof(IEndereco) };
            tbrCRUD = new ToolStrip { Name = "tbrCRUD" };
            tbrCRUD.Items.Add(Botao("btnNovo", "Novo", Properties.Resources.adicionar_novo1, btnNovo_Click));
            tbrCRUD.Items.Add(Botao("btnSalvar", "Salvar", Properties.Resources.edit_add, btnSalvar_Click));
            tbrCRUD.Items.Add(Botao("btnRemover", "Remover", Properties.Resources.editdelete, btnRemover_Click));
            tbrCRUD.Items.Add(Botao("btnPesquisar", "Pesquisar", Properties.Resources.Pesquisa, btnPesquisar_Click));

            var gpbEndereco = new GroupBox { Name = "gpbEndereco", Text = "Dados Endereço", Dock = DockStyle.Top, Height = 112 };
            txtLogradouro = Campo(gpbEndereco, new TextBox { Name = "txtLogradouro", MaxLength = 100 }, "Logradouro", 9, 30, 300);
            txtNumero = Campo(gpbEndereco, new TextBox { Name = "txtNumero", MaxLength = 9 }, "Número", 315, 30, 60);
            txtComplemento = Campo(gpbEndereco, new TextBox { Name = "txtComplemento", MaxLength = 100 }, "Complemento", 380, 30, 200);
            txtBairro = Campo(gpbEndereco, new TextBox { Name = "txtBairro", MaxLength = 100 }, "Bairro", 9, 76, 170);
            cboCidade = Campo(gpbEndereco, new ComboBox { Name = "cboCidade", DropDownStyle = ComboBoxStyle.DropDownList }, "Cidade", 185, 76, 170);
            txtCEP = Campo(gpbEndereco, new MaskedTextBox { Name = "txtCEP", Mask = "00000-000", TextMaskFormat = MaskFormat.ExcludePromptAndLiterals }, "CEP", 360, 76, 80);
            cboTipoEndereco = Campo(gpbEndereco, new ComboBox { Name = "cboTipoEndereco", DropDownStyle = ComboBoxStyle.DropDownList }, "Tipo", 445, 76, 135);

            dgvEnderecos = new DataGridView
            {
                Name = "dgvEnderecos", Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true, MultiSelect = false,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, DataSource = bsEnderecos
            };
            foreach (var coluna in new[] { "Logradouro", "Numero", "Complemento", "DescricaoBairro", "CEP", "TipoEndereco" })
                dgvEnderecos.Columns.Add(new DataGridViewTextBoxColumn { Name = "col" + coluna, DataPropertyName = coluna, HeaderText = coluna == "DescricaoBairro" ? "Bairro" : coluna });
            dgvEnderecos.SelectionChanged += dgvEnderecos_SelectionChanged;

            Controls.Add(dgvEnderecos);
            Controls.Add(gpbEndereco);
            Controls.Add(tbrCRUD);
            Name = "CadastroEndereco";
            Size = new Size(598, 261);
        }

        private static ToolStripButton Botao(string nome, string texto, Image imagem, EventHandler clique)
        {
            var botao = new ToolStripButton(texto, imagem, clique) { Name = nome, TextImageRelation = TextImageRelation.ImageAboveText };
            return botao;
        }

        /// <summary>
        /// Puts the label 16 px above the control at the same x, e.g. Logradouro at (9,30) gets its
        /// label at (9,14), and returns the control typed as T so no cast is needed.
        /// </summary>
        private static T Campo<T>(Control grupo, T controle, string rotulo, int x, int y, int largura) where T : Control
        {
            grupo.Controls.Add(new Label { Text = rotulo, Location = new Point(x, y - 16), AutoSize = true });
            controle.Location = new Point(x, y);
            controle.Width = largura;
            grupo.Controls.Add(controle);
            return controle;
        }
    }
}
