using System;
using System.Windows.Forms;
using DradaRix.Controle.Interfaces.CIH;
using SabreFramework.Apresentacao.Win;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.Controle.Interfaces.Controladores;
using DradaRix.Controle.Criadores;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Apresentacao.Win.Controles;

namespace DradaRix.CIH_WinForms
{
    /// <summary>
    /// Classe que implementa a Pesquisa de Endereco
    /// será responsável por implementar a interface IPesquisa de acordo com o modelo passado.
    /// </summary>
    public class PesquisaEndereco : FormBaseWin, IPesquisaEndereco
    { 

        #region Atributos

        /// <summary>
        /// Holds bsEndereco and the tooltip so Dispose releases them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private DevExpress.XtraGrid.GridControl grdEnderecos;
        private DevExpress.XtraGrid.Views.Grid.GridView gridConsulta;
        private ComboBox cboCriterio;
        private Button btnPesquisa;
        private TextBox txtCriterio;
        private ComboBox cboEstado;
        private ComboBox cboPais;
        private ComboBox cboBairro;
        private ComboBox cboCidade;
        private DevExpress.XtraGrid.Columns.GridColumn gclNumero;
        private DevExpress.XtraGrid.Columns.GridColumn gclLogradouro;
        private DevExpress.XtraGrid.Columns.GridColumn gclCEP;
        private SbLabel lblBairro;
        private SbLabel lblCidade;
        private SbLabel lblEstado;
        private SbLabel lblPais;
        /// <summary>
        /// The grid reads its rows from here, and SelectedIndex reads Current from here. It is
        /// owned by components and disposed with the form.
        /// </summary>
        private BindingSource bsEndereco;
        private ToolTip toolTipbtnPesquisar;

        /// <summary>
        /// Atributo que referencia o resultado da filtragem do endereco.
        /// </summary>
        private IEndereco _endereco;

        /// <summary>
        /// Atributo que representa o controle da Pesquisa de Endereco.
        /// </summary>
        private IControladorPesquisaEndereco _crtl;

        #endregion

        #region Construtor

        /// <summary>
        /// Monta a Janela, cria o controlador da pesquisa e inicializa os controles.
        /// </summary>
        public PesquisaEndereco()
        {
            // The layout must be built first. It creates the combos and wires their
            // SelectedIndexChanged handlers, and those handlers call _crtl. So the controller has
            // to exist before IniciarControles fills the country combo.
            InitializeComponent();
         
            // Cria o controle de Pesquisa de Endereco.
            _crtl = CriadorControladorPesquisa.CrieControladorPesquisaEndereco(this);
            // Inicializa os controles da tela.
            IniciarControles();
        }

        #endregion Construtor

        #region Metodos

        #region Interface IPesquisaEndereco.

        /// <summary>
        /// Executa a busca usando critério e valor select na junção do país, estado e cidade.
        /// </summary>
        public void ExecutaConsulta()
        {
            // Encapsula a chamada do controle.
            _crtl.PesquisaEndereco();
        }

        /// <summary>
        /// Recupera o endereco quando estiver selecionado na grid.
        /// </summary>
        /// <returns></returns>
        public IEndereco ObtemResultado()
        {
            // This is null unless a row was picked or Endereco was set from outside.
            return this.Endereco;
        }

        /// <summary>
        /// Recupera o valor da Filtragem colocado em txtCriterio.
        /// </summary>
        /// <returns></returns>
        public string ValorFiltro()
        {
            // This may be empty. The box limits input to 100 characters.
            return this.txtCriterio.Text;
        }

        /// <summary>
        /// Recupera o tipo do filtro no cboCriterio.
        /// </summary>
        /// <returns></returns>
        public EFiltrosPesquisa TipoFiltro()
        {
            // The as cast yields null when nothing is selected.
            return this.cboCriterio.SelectedItem as EFiltrosPesquisa;
        }

        /// <summary>
        /// Recupera a fonte de dados da grade de enderecos.
        /// </summary>
        /// <returns></returns>
        public BindingSource ObtenhaGrade()
        {
            // The grid is bound to this source. Whatever the controller puts here is shown, and
            // its Current row is what gets picked.
            return this.bsEndereco;
        }

        /// <summary>
        /// Recupera o bairro selecionado no cboBairro.
        /// </summary>
        /// <returns></returns>
        public IBairro ObtenhaBairro()
        {
            // This is null when the city has no neighbourhoods or none is selected.
            return this.cboBairro.SelectedItem as IBairro;
        }

        /// <summary>
        /// Apresenta a interface com a ação showdialog
        /// </summary>
        public void Apresentar()
        {
            // ShowDialog blocks until Close, so ObtemResultado is only meaningful after this
            // returns.
            this.ShowDialog();
        }

        /// <summary>
        /// Seta o foco imediatamente para a Grade de Enderecos.
        /// </summary>
        public void SetFocusGrade()
        {
            this.grdEnderecos.Focus();            
        }

        #endregion

        /// <summary>
        /// Dispara a Consulta da Pesquisa mediante click em btnPesquisa.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPesquisa_Click(object sender, EventArgs e)
        {
            // Encapsula a chamada do controle.
            ExecutaConsulta();
        }

        /// <summary>
        /// Popula o combo cboEstado mediante a seleção de um país.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboPais_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Verifica se o Pais foi selecionado.
            if (this.Pais != null)
            {
                // Popula cboEstado atraves do país selecionado.
                cboEstado.DataSource = _crtl.ObtenhaEstados(this.Pais);
                cboEstado.Enabled = true;
                // Index 0 would throw on an empty list. Selecting the first state starts the city
                // load.
                cboEstado.SelectedIndex = cboEstado.Items.Count > 0 ? 0 : -1;
            }
            else
            {
                // Reseta o estado, pois o pais não foi selecionado.
                cboEstado.SelectedIndex = -1;
                // The selection is cleared before the list is dropped, so a bound state combo
                // raises its change event with no state. That handler then resets the city combo,
                // and the city handler resets the neighbourhood combo.
                cboEstado.DataSource = null;
                cboEstado.Enabled = false;
            }
        }

        /// <summary>
        /// Recupera o País selecionado.
        /// </summary>
        /// <returns></returns>
        protected IPais Pais
        {
            // This is null when no country is selected or the item is not an IPais. The state
            // cascade treats that as "reset".
            get { return cboPais.SelectedItem as IPais; }
        }


        /// <summary>
        /// Popula o combo cboCidade através de um estado selecionado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboEstado_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Estado != null)
            {
                // Popula cboCidade mediante a um estado selecionado.
                cboCidade.DataSource = _crtl.ObtenhaCidades(this.Estado);
                cboCidade.Enabled = true;
                // Index 0 would throw on an empty list. Selecting the first city starts the
                // neighbourhood load.
                cboCidade.SelectedIndex = cboCidade.Items.Count > 0 ? 0 : -1;
            }
            else
            {
                // Reseta cidade pois o estado não foi selecionado.
                cboCidade.SelectedIndex = -1;
                // The selection is cleared before unbinding, so the city handler also resets the
                // neighbourhood combo.
                cboCidade.DataSource = null;
                cboCidade.Enabled = false;
            }
        }

        /// <summary>
        /// Recupera o estado selecionado.
        /// </summary>
        /// <returns></returns>
        protected IEstado Estado
        {
            get { return cboEstado.SelectedItem as IEstado; }
        }

        /// <summary>
        /// Popula o combo cboBairro mediante a seleção de uma cidade.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboCidade_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Cidade != null)
            {
                // Popula o combo cboBairro mediante uma cidade selecionada.
                cboBairro.DataSource = _crtl.ObtenhaBairros(this.Cidade);
                cboBairro.Enabled = true;
                // The neighbourhood combo has no change handler, so selecting here loads nothing
                // further.
                cboBairro.SelectedIndex = cboBairro.Items.Count > 0 ? 0 : -1;
            }
            else
            {
                // Reseta o bairro pois a cidade não foi selecionada.
                cboBairro.SelectedIndex = -1;
                cboBairro.DataSource = null;
                cboBairro.Enabled = false;
            }
        }

        /// <summary>
        /// Recupera a cidade selecionada.
        /// </summary>
        /// <returns></returns>
        protected ICidade Cidade
        {
            get { return cboCidade.SelectedItem as ICidade; }
        }

        /// <summary>
        /// Propriedadde que recupera o endereco selecionado para o controlador.
        /// </summary>
        /// <returns></returns>
        public IEndereco Endereco
        {
            get { return _endereco; }
            set { _endereco = value; }
        }

        /// <summary>
        /// Inicializa os controles da tela.
        /// </summary>
        private void IniciarControles()
        {
            // Inicia os combos.
            cboPais.DataSource = _crtl.ObtenhaPaises();
            // Selecting the first country fires cboPais_SelectedIndexChanged, which fills the
            // states, then the cities, then the neighbourhoods in turn. An empty list gives -1
            // because index 0 would throw on an empty combo.
            cboPais.SelectedIndex = cboPais.Items.Count > 0 ? 0 : -1;
           
            //Inicia o combo de tipo de filtragem.
            cboCriterio.Items.Add(EFiltrosPesquisa.Logradouro);
            // This is the only criterion offered. With nothing selected, TipoFiltro returns null.
            cboCriterio.SelectedItem = EFiltrosPesquisa.Logradouro;
        }

        /// <summary>
        /// Ao pressionar enter pula o campo, como um tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PesquisaEndereco_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Mediante a pressão do <enter>.
            if (e.KeyChar == 13)
            {
                // Cancela comportamento no formulário.
                e.Handled = true;
                // Envia o <Tab>.
                SendKeys.Send("{tab}");
            }
        }

        /// <summary>
        /// Seleciona o endereço e fecha a tela mediante o dblclick de um registro na grade.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdEnderecos_DoubleClick(object sender, EventArgs e)
        {
            SelecionarEndereco();
        }

        /// <summary>
        /// Seleciona o endereco e fecha a tela mediante a pressão de uma tecla na grade.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdEnderecos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key that produces a character reaches this handler, not just Enter. Typing in
            // the grid picks the current row and closes the dialog.
            SelecionarEndereco();
        }

        /// <summary>
        /// Seleciona o endereco corrente da grade e fecha a tela.
        /// </summary>
        private void SelecionarEndereco()
        {
            // Recupera o endereco para utilização no controlador.
            _endereco = bsEndereco.Current as IEndereco;
            // Current is null when the grid has no rows, so the dialog can close with a null
            // result. Closing the window any other way leaves _endereco as it was.
            this.Close();            
        }


        #endregion Metodos

        #region Métodos Auxiliares

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicializa os componentes da tela.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboBairro = new System.Windows.Forms.ComboBox();
            this.cboCidade = new System.Windows.Forms.ComboBox();
            this.cboEstado = new System.Windows.Forms.ComboBox();
            this.cboPais = new System.Windows.Forms.ComboBox();
            this.lblBairro = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.lblCidade = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.lblEstado = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.lblPais = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.btnPesquisa = new System.Windows.Forms.Button();
            this.txtCriterio = new System.Windows.Forms.TextBox();
            this.cboCriterio = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.grdEnderecos = new DevExpress.XtraGrid.GridControl();
            this.bsEndereco = new System.Windows.Forms.BindingSource(this.components);
            this.gridConsulta = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gclNumero = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gclLogradouro = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gclCEP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolTipbtnPesquisar = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEnderecos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEndereco)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridConsulta)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboBairro);
            this.groupBox1.Controls.Add(this.cboCidade);
            this.groupBox1.Controls.Add(this.cboEstado);
            this.groupBox1.Controls.Add(this.cboPais);
            this.groupBox1.Controls.Add(this.lblBairro);
            this.groupBox1.Controls.Add(this.lblCidade);
            this.groupBox1.Controls.Add(this.lblEstado);
            this.groupBox1.Controls.Add(this.lblPais);
            this.groupBox1.Controls.Add(this.btnPesquisa);
            this.groupBox1.Controls.Add(this.txtCriterio);
            this.groupBox1.Controls.Add(this.cboCriterio);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(581, 92);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Critérios";
            // 
            // cboBairro
            // 
            this.cboBairro.FormattingEnabled = true;
            this.cboBairro.Location = new System.Drawing.Point(410, 32);
            this.cboBairro.Name = "cboBairro";
            this.cboBairro.Size = new System.Drawing.Size(160, 21);
            this.cboBairro.TabIndex = 3;
            // 
            // cboCidade
            // 
            this.cboCidade.Enabled = false;
            this.cboCidade.FormattingEnabled = true;
            this.cboCidade.Location = new System.Drawing.Point(235, 32);
            this.cboCidade.Name = "cboCidade";
            this.cboCidade.Size = new System.Drawing.Size(169, 21);
            this.cboCidade.TabIndex = 2;
            this.cboCidade.SelectedIndexChanged += new System.EventHandler(this.cboCidade_SelectedIndexChanged);
            // 
            // cboEstado
            // 
            this.cboEstado.Enabled = false;
            this.cboEstado.FormattingEnabled = true;
            this.cboEstado.Location = new System.Drawing.Point(139, 32);
            this.cboEstado.Name = "cboEstado";
            this.cboEstado.Size = new System.Drawing.Size(90, 21);
            this.cboEstado.TabIndex = 1;
            this.cboEstado.SelectedIndexChanged += new System.EventHandler(this.cboEstado_SelectedIndexChanged);
            // 
            // cboPais
            // 
            this.cboPais.FormattingEnabled = true;
            this.cboPais.Location = new System.Drawing.Point(12, 32);
            this.cboPais.Name = "cboPais";
            this.cboPais.Size = new System.Drawing.Size(121, 21);
            this.cboPais.TabIndex = 0;
            this.cboPais.SelectedIndexChanged += new System.EventHandler(this.cboPais_SelectedIndexChanged);
            // 
            // lblBairro
            // 
            this.lblBairro.AutoSize = true;
            this.lblBairro.Habilitado = true;
            this.lblBairro.ID = null;
            this.lblBairro.Indice = null;
            this.lblBairro.Location = new System.Drawing.Point(407, 16);
            this.lblBairro.Marcado = false;
            this.lblBairro.Name = "lblBairro";
            this.lblBairro.Nome = "lblBairro";
            this.lblBairro.Sabre.IndiceGlobalizacao = null;
            this.lblBairro.Size = new System.Drawing.Size(34, 13);
            this.lblBairro.TabIndex = 14;
            this.lblBairro.Text = "Bairro";
            this.lblBairro.Valor = "Bairro";
            this.lblBairro.ValorInteiro = 0;
            // 
            // lblCidade
            // 
            this.lblCidade.AutoSize = true;
            this.lblCidade.Habilitado = true;
            this.lblCidade.ID = null;
            this.lblCidade.Indice = null;
            this.lblCidade.Location = new System.Drawing.Point(232, 16);
            this.lblCidade.Marcado = false;
            this.lblCidade.Name = "lblCidade";
            this.lblCidade.Nome = "lblCidade";
            this.lblCidade.Sabre.IndiceGlobalizacao = null;
            this.lblCidade.Size = new System.Drawing.Size(40, 13);
            this.lblCidade.TabIndex = 13;
            this.lblCidade.Text = "Cidade";
            this.lblCidade.Valor = "Cidade";
            this.lblCidade.ValorInteiro = 0;
            // 
            // lblEstado
            // 
            this.lblEstado.AutoSize = true;
            this.lblEstado.Habilitado = true;
            this.lblEstado.ID = null;
            this.lblEstado.Indice = null;
            this.lblEstado.Location = new System.Drawing.Point(136, 16);
            this.lblEstado.Marcado = false;
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Nome = "lblEstado";
            this.lblEstado.Sabre.IndiceGlobalizacao = null;
            this.lblEstado.Size = new System.Drawing.Size(40, 13);
            this.lblEstado.TabIndex = 12;
            this.lblEstado.Text = "Estado";
            this.lblEstado.Valor = "Estado";
            this.lblEstado.ValorInteiro = 0;
            // 
            // lblPais
            // 
            this.lblPais.AutoSize = true;
            this.lblPais.Habilitado = true;
            this.lblPais.ID = null;
            this.lblPais.Indice = null;
            this.lblPais.Location = new System.Drawing.Point(12, 16);
            this.lblPais.Marcado = false;
            this.lblPais.Name = "lblPais";
            this.lblPais.Nome = "lblPais";
            this.lblPais.Sabre.IndiceGlobalizacao = null;
            this.lblPais.Size = new System.Drawing.Size(27, 13);
            this.lblPais.TabIndex = 11;
            this.lblPais.Text = "Pais";
            this.lblPais.Valor = "Pais";
            this.lblPais.ValorInteiro = 0;
            // 
            // btnPesquisa
            // 
            this.btnPesquisa.Location = new System.Drawing.Point(496, 59);
            this.btnPesquisa.Name = "btnPesquisa";
            this.btnPesquisa.Size = new System.Drawing.Size(75, 21);
            this.btnPesquisa.TabIndex = 6;
            this.btnPesquisa.Text = "Pesquisar";
            this.toolTipbtnPesquisar.SetToolTip(this.btnPesquisa, "Informe um valor para a pesquisa");
            this.btnPesquisa.UseVisualStyleBackColor = true;
            this.btnPesquisa.Click += new System.EventHandler(this.btnPesquisa_Click);
            // 
            // txtCriterio
            // 
            this.txtCriterio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCriterio.Location = new System.Drawing.Point(139, 59);
            this.txtCriterio.MaxLength = 100;
            this.txtCriterio.Name = "txtCriterio";
            this.txtCriterio.Size = new System.Drawing.Size(351, 20);
            this.txtCriterio.TabIndex = 5;
            // 
            // cboCriterio
            // 
            this.cboCriterio.FormattingEnabled = true;
            this.cboCriterio.Location = new System.Drawing.Point(12, 59);
            this.cboCriterio.Name = "cboCriterio";
            this.cboCriterio.Size = new System.Drawing.Size(121, 21);
            this.cboCriterio.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.grdEnderecos);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 92);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(581, 318);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Consulta";
            // 
            // grdEnderecos
            // 
            this.grdEnderecos.DataSource = this.bsEndereco;
            this.grdEnderecos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdEnderecos.Location = new System.Drawing.Point(3, 16);
            this.grdEnderecos.MainView = this.gridConsulta;
            this.grdEnderecos.Name = "grdEnderecos";
            this.grdEnderecos.Size = new System.Drawing.Size(575, 299);
            this.grdEnderecos.TabIndex = 7;
            this.grdEnderecos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridConsulta});
            this.grdEnderecos.DoubleClick += new System.EventHandler(this.grdEnderecos_DoubleClick);
            this.grdEnderecos.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.grdEnderecos_KeyPress);
            // 
            // bsEndereco
            // 
            this.bsEndereco.DataSource = typeof(DradaRix.PrototipoCriador.Interfaces.DominioProblema.IEndereco);
            // 
            // gridConsulta
            // 
            this.gridConsulta.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gclNumero,
            this.gclLogradouro,
            this.gclCEP});
            this.gridConsulta.GridControl = this.grdEnderecos;
            this.gridConsulta.GroupPanelText = "Arraste o cabeçalho de uma coluna até aqui para agrupar pela coluna";
            this.gridConsulta.Name = "gridConsulta";
            this.gridConsulta.OptionsBehavior.Editable = false;
            // 
            // gclNumero
            // 
            this.gclNumero.FieldName = "Numero";
            this.gclNumero.Caption = "Número";
            this.gclNumero.Name = "gclNumero";
            this.gclNumero.Visible = true;
            this.gclNumero.VisibleIndex = 0;
            this.gclNumero.Width = 90;
            // 
            // gclLogradouro
            // 
            this.gclLogradouro.FieldName = "Logradouro";
            this.gclLogradouro.Caption = "Logradouro";
            this.gclLogradouro.Name = "gclLogradouro";
            this.gclLogradouro.Visible = true;
            this.gclLogradouro.VisibleIndex = 1;
            this.gclLogradouro.Width = 355;
            // 
            // gclCEP
            // 
            this.gclCEP.FieldName = "CEP";
            this.gclCEP.Caption = "CEP";
            this.gclCEP.Name = "gclCEP";
            this.gclCEP.Visible = true;
            this.gclCEP.VisibleIndex = 2;
            this.gclCEP.Width = 122;
            // 
            // PesquisaEndereco
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 410);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "PesquisaEndereco";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pesquisa de Endereços";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PesquisaEndereco_KeyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdEnderecos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEndereco)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridConsulta)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
