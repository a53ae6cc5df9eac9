/*
 * A Windows Forms user control that lists catalogued database connections in a read-only grid and
 * shows the selected entry's fields in an edit panel above it. The work of loading, converting and
 * saving the catalog is done by the inherited Controlador when it is an
 * IControladorCatalogoBancoDeDados. This control only exposes its text boxes and combo boxes as
 * properties for that controller to read and write. Selecting a grid row passes the
 * BindingSource's current item to the controller, which fills the fields through ToView. Saving
 * runs ToModel before GerarArquivo, so the model is built from the form's current values before
 * the file is written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SabreFramework.Apresentacao.Win;
using SabreFramework.Apresentacao.Win.Controles;
using SabreFramework.Apresentacao.Win.Controles.Agrupadores;
using SabreFramework.Utilitarios;
using SabreFramework.Apresentacao.Interfaces;
using TortaFen.Interfaces;
using SabreFramework.Enumeradores.Apresentacao;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Enumeradores.Persistencia;

namespace TortaFen
{
    /// <summary>
    /// Screen state is not kept here: StatusAtual is read from and written to the parent container.
    /// </summary>
    public class CatalogoBancoDeDados : SbControleOperacoesBasicas, ICatalogoBancoDeDados, ITela
    {
        public CatalogoBancoDeDados()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run after construction, once the controller is attached, because
        /// ApresentarCatalogoNaGrid calls through Controlador.
        /// </summary>
        public void InicieInformacoes()
        {
            // The edit panel stays locked until Limpar starts a new entry, so at first the user
            // only browses the grid.
            gpbDadosBanco.Enabled = false;

            // Skipped in the designer so that filling the combo boxes and calling the controller
            // happen only at run time.
            if (!UtilitarioSistema.SbDesignMode && !DesignMode)
            {
                cbxProvedor.DataSource = EnumeradorProvedorBancoDados.ObtenhaTodos();
                cbxBanco.DataSource = EnumeradorBaseDados.ObtenhaTodos();

                ApresentarCatalogoNaGrid();
            }
        }

        #region ICatalogoBancoDeDados Members

        public string Identificador
        {
            get { return txtIdentificador.Text; }
            set { txtIdentificador.Text = value; }
        }

        public string Descricao
        {
            get { return txtDescricao.Text; }
            set { txtDescricao.Text = value; }
        }

        public string Usuario
        {
            get { return txtUsuario.Text; }
            set { txtUsuario.Text = value; }
        }

        public string Senha
        {
            get { return txtSenha.Text; }
            set { txtSenha.Text = value; }
        }

        public string Nome
        {
            get { return txtNome.Text; }
            set { txtNome.Text = value; }
        }

        public string Servidor
        {
            get { return txtServidor.Text; }
            set { txtServidor.Text = value; }
        }

        public string Porta
        {
            get { return txtPorta.Text; }
            set { txtPorta.Text = value; }
        }

        public EnumeradorProvedorBancoDados Provedor
        {
            get
            {
                // Returns null when nothing is selected, for example after Limpar sets
                // SelectedIndex to -1.
                if (cbxProvedor.SelectedItem != null) return (EnumeradorProvedorBancoDados)cbxProvedor.SelectedItem;
                else return null;
            }
            set
            {
                // Assigning null or an item not in the DataSource list leaves the combo box with
                // no valid selection.
                cbxProvedor.SelectedItem = value;
            }
        }

        public EnumeradorBaseDados Banco
        {
            get
            {
                if (cbxBanco.SelectedItem != null) return (EnumeradorBaseDados)cbxBanco.SelectedItem;
                else return null;
            }
            set
            {
                cbxBanco.SelectedItem = value;
            }
        }

        /// <summary>
        /// The same BindingSource the grid is bound to, so its Current is the grid's selected row.
        /// </summary>
        public BindingSource BancosCatalogados
        {
            get
            {
                return bsBancoDados;
            }
        }

        public string MetaData
        {
            get
            {
                return txtMetaData.Text;
            }
            set
            {
                txtMetaData.Text = value;
            }
        }

        /// <summary>
        /// Does nothing when no controller is attached or the controller is of another type.
        /// </summary>
        public void ApresentarCatalogoNaGrid()
        {
            if (Controlador != null && Controlador is IControladorCatalogoBancoDeDados)
                (Controlador as IControladorCatalogoBancoDeDados).ApresentarCatalogoNaGrid();
        }

        #endregion

        /// <summary>
        /// Prepares the form for a new entry.
        /// </summary>
        public void Limpar()
        {
            // Both combo boxes are cleared first, so the Provedor and Banco getters return null
            // until the user picks a value.
            cbxBanco.SelectedIndex = -1;
            cbxProvedor.SelectedIndex = -1;

            gpbDadosBanco.Enabled = true;

            // Novo runs after the panel is enabled, so any values the controller sets land in
            // fields the user can already edit.
            if (Controlador != null) Controlador.Novo();
        }

        /// <summary>
        /// Without a parent that implements IControladoPorEstados, the getter reports Neutro and
        /// the setter discards the value.
        /// </summary>
        public EnumeradorStatusTela StatusAtual
        {
            get
            {
                if (Parent is SabreFramework.Apresentacao.Interfaces.IControladoPorEstados)
                    return (Parent as SabreFramework.Apresentacao.Interfaces.IControladoPorEstados).StatusAtual;
                return EnumeradorStatusTela.Neutro;
            }
            set
            {
                if (Parent is SabreFramework.Apresentacao.Interfaces.IControladoPorEstados)
                    (Parent as SabreFramework.Apresentacao.Interfaces.IControladoPorEstados).StatusAtual = value;
            }
        }

        public override void Pesquisar()
        { }

        /// <summary>
        /// Copies the form's values into the controller's model through ToModel.
        /// </summary>
        public void GerarModelo()
        {
            if (Controlador != null && Controlador is IControladorCatalogoBancoDeDados)
                (Controlador as IControladorCatalogoBancoDeDados).ToModel();
        }

        private void GdvBancosDadosSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (Controlador != null && Controlador is IControladorCatalogoBancoDeDados)
            {
                (Controlador as IControladorCatalogoBancoDeDados).BancoDados = BancosCatalogados.Current as IBancoDados;
                (Controlador as IControladorCatalogoBancoDeDados).ToView();
            }
        }

        #region ISbControleEntradaDados Members

        /// <summary>
        /// Builds the model, then writes the file, and confirms to the user.
        /// </summary>
        public void GravarXML()
        {
            GerarModelo();
            if (Controlador != null && Controlador is IControladorCatalogoBancoDeDados)
            {
                (Controlador as IControladorCatalogoBancoDeDados).GerarArquivo();
                // The success message appears only after GerarArquivo returns. If it throws, the
                // message is skipped.
                MessageBox.Show(this, "Arquivo gravado com sucesso!", "Configuração de conexões.", MessageBoxButtons.OK);
            }
        }

        private void GdvBancosDadosDataSourceChanged(object sender, EventArgs e)
        {
            if (Controlador != null && Controlador is IControladorCatalogoBancoDeDados)
            {
                (Controlador as IControladorCatalogoBancoDeDados).BancoDados = BancosCatalogados.Current as IBancoDados;
                (Controlador as IControladorCatalogoBancoDeDados).ToView();
            }
            StatusAtual = EnumeradorStatusTela.Observacao;
        }

        #endregion

        /// <summary>
        /// This is the handler wired to the grid's SelectionChanged in InitializeComponent.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (Controlador != null && Controlador is IControladorCatalogoBancoDeDados)
            {
                (Controlador as IControladorCatalogoBancoDeDados).BancoDados = BancosCatalogados.Current as IBancoDados;
                (Controlador as IControladorCatalogoBancoDeDados).ToView();
            }
            // Browsing a row switches the parent to Observacao, even when no suitable controller
            // is attached.
            StatusAtual = EnumeradorStatusTela.Observacao;
        }

        #region Basic Components

        private IContainer components = null;

        /// <summary>
        /// components holds the BindingSource, so disposing it here releases bsBancoDados along
        /// with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a horizontal split with the edit panel gpbDadosBanco on top and the
        /// grid below. The grid has AutoGenerateColumns off, so only the twelve declared columns
        /// appear, each bound to an IBancoDados property through DataPropertyName. The grid is
        /// read-only and allows only single full-row selection, so Current always refers to one
        /// entry.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gpbCatalogoBancos = new SabreFramework.Apresentacao.Win.Controles.Agrupadores.SbGroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.identificadorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descricaoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nomeBaseDadosDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.servidorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.usuarioDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.senhaDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.portaDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.metadataDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.providerInteropDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bancoInteropDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.providerDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bancoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bsBancoDados = new System.Windows.Forms.BindingSource(this.components);
            this.gpbDadosBanco = new SabreFramework.Apresentacao.Win.Controles.Agrupadores.SbGroupBox();
            this.txtIdentificador = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.lblIdentificador = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtMetaData = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.label10 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.label9 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.cbxBanco = new SabreFramework.Apresentacao.Win.Controles.SbComboBox();
            this.cbxProvedor = new SabreFramework.Apresentacao.Win.Controles.SbComboBox();
            this.txtServidor = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.label8 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.label6 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtPorta = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.label5 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtSenha = new SabreFramework.Apresentacao.Win.Controles.SbMaskedEdit();
            this.label4 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtUsuario = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.label3 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtNome = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.label2 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.label1 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtDescricao = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.splitContainer1 = new SabreFramework.Apresentacao.Win.Controles.Agrupadores.SbSplitContainer();
            this.gpbCatalogoBancos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBancoDados)).BeginInit();
            this.gpbDadosBanco.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpbCatalogoBancos
            // 
            this.gpbCatalogoBancos.Bloqueavel = false;
            this.gpbCatalogoBancos.Controls.Add(this.dataGridView1);
            this.gpbCatalogoBancos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpbCatalogoBancos.Habilitavel = true;
            this.gpbCatalogoBancos.ID = null;
            this.gpbCatalogoBancos.Indice = null;
            this.gpbCatalogoBancos.Location = new System.Drawing.Point(0, 0);
            this.gpbCatalogoBancos.Marcado = true;
            this.gpbCatalogoBancos.Name = "gpbCatalogoBancos";
            this.gpbCatalogoBancos.Nome = "gpbCatalogoBancos";
            this.gpbCatalogoBancos.Sabre.IndiceGlobalizacao = null;
            this.gpbCatalogoBancos.Size = new System.Drawing.Size(694, 272);
            this.gpbCatalogoBancos.TabIndex = 1;
            this.gpbCatalogoBancos.TabStop = false;
            this.gpbCatalogoBancos.Text = "Bancos Catalogados";
            this.gpbCatalogoBancos.Valor = "Bancos Catalogados";
            this.gpbCatalogoBancos.ValorInteiro = 0;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {            this.identificadorDataGridViewTextBoxColumn,            this.descricaoDataGridViewTextBoxColumn,            this.nomeBaseDadosDataGridViewTextBoxColumn,            this.servidorDataGridViewTextBoxColumn,            this.usuarioDataGridViewTextBoxColumn,            this.senhaDataGridViewTextBoxColumn,            this.portaDataGridViewTextBoxColumn,            this.metadataDataGridViewTextBoxColumn,            this.providerInteropDataGridViewTextBoxColumn,            this.bancoInteropDataGridViewTextBoxColumn,            this.providerDataGridViewTextBoxColumn,            this.bancoDataGridViewTextBoxColumn});
            this.dataGridView1.DataSource = this.bsBancoDados;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 16);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(688, 253);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // identificadorDataGridViewTextBoxColumn
            // 
            this.identificadorDataGridViewTextBoxColumn.DataPropertyName = "Identificador";
            this.identificadorDataGridViewTextBoxColumn.HeaderText = "Identificador";
            this.identificadorDataGridViewTextBoxColumn.Name = "identificadorDataGridViewTextBoxColumn";
            this.identificadorDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // descricaoDataGridViewTextBoxColumn
            // 
            this.descricaoDataGridViewTextBoxColumn.DataPropertyName = "Descricao";
            this.descricaoDataGridViewTextBoxColumn.HeaderText = "Descricao";
            this.descricaoDataGridViewTextBoxColumn.Name = "descricaoDataGridViewTextBoxColumn";
            this.descricaoDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // nomeBaseDadosDataGridViewTextBoxColumn
            // 
            this.nomeBaseDadosDataGridViewTextBoxColumn.DataPropertyName = "NomeBaseDados";
            this.nomeBaseDadosDataGridViewTextBoxColumn.HeaderText = "NomeBaseDados";
            this.nomeBaseDadosDataGridViewTextBoxColumn.Name = "nomeBaseDadosDataGridViewTextBoxColumn";
            this.nomeBaseDadosDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // servidorDataGridViewTextBoxColumn
            // 
            this.servidorDataGridViewTextBoxColumn.DataPropertyName = "Servidor";
            this.servidorDataGridViewTextBoxColumn.HeaderText = "Servidor";
            this.servidorDataGridViewTextBoxColumn.Name = "servidorDataGridViewTextBoxColumn";
            this.servidorDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // usuarioDataGridViewTextBoxColumn
            // 
            this.usuarioDataGridViewTextBoxColumn.DataPropertyName = "Usuario";
            this.usuarioDataGridViewTextBoxColumn.HeaderText = "Usuario";
            this.usuarioDataGridViewTextBoxColumn.Name = "usuarioDataGridViewTextBoxColumn";
            this.usuarioDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // senhaDataGridViewTextBoxColumn
            // 
            this.senhaDataGridViewTextBoxColumn.DataPropertyName = "Senha";
            this.senhaDataGridViewTextBoxColumn.HeaderText = "Senha";
            this.senhaDataGridViewTextBoxColumn.Name = "senhaDataGridViewTextBoxColumn";
            this.senhaDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // portaDataGridViewTextBoxColumn
            // 
            this.portaDataGridViewTextBoxColumn.DataPropertyName = "Porta";
            this.portaDataGridViewTextBoxColumn.HeaderText = "Porta";
            this.portaDataGridViewTextBoxColumn.Name = "portaDataGridViewTextBoxColumn";
            this.portaDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // metadataDataGridViewTextBoxColumn
            // 
            this.metadataDataGridViewTextBoxColumn.DataPropertyName = "Metadata";
            this.metadataDataGridViewTextBoxColumn.HeaderText = "Metadata";
            this.metadataDataGridViewTextBoxColumn.Name = "metadataDataGridViewTextBoxColumn";
            this.metadataDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // providerInteropDataGridViewTextBoxColumn
            // 
            this.providerInteropDataGridViewTextBoxColumn.DataPropertyName = "ProviderInterop";
            this.providerInteropDataGridViewTextBoxColumn.HeaderText = "ProviderInterop";
            this.providerInteropDataGridViewTextBoxColumn.Name = "providerInteropDataGridViewTextBoxColumn";
            this.providerInteropDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // bancoInteropDataGridViewTextBoxColumn
            // 
            this.bancoInteropDataGridViewTextBoxColumn.DataPropertyName = "BancoInterop";
            this.bancoInteropDataGridViewTextBoxColumn.HeaderText = "BancoInterop";
            this.bancoInteropDataGridViewTextBoxColumn.Name = "bancoInteropDataGridViewTextBoxColumn";
            this.bancoInteropDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // providerDataGridViewTextBoxColumn
            // 
            this.providerDataGridViewTextBoxColumn.DataPropertyName = "Provider";
            this.providerDataGridViewTextBoxColumn.HeaderText = "Provider";
            this.providerDataGridViewTextBoxColumn.Name = "providerDataGridViewTextBoxColumn";
            this.providerDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // bancoDataGridViewTextBoxColumn
            // 
            this.bancoDataGridViewTextBoxColumn.DataPropertyName = "Banco";
            this.bancoDataGridViewTextBoxColumn.HeaderText = "Banco";
            this.bancoDataGridViewTextBoxColumn.Name = "bancoDataGridViewTextBoxColumn";
            this.bancoDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // bsBancoDados
            // 
            this.bsBancoDados.DataSource = typeof(SabreFramework.Persistencia.Interfaces.IBancoDados);
            // 
            // gpbDadosBanco
            // 
            this.gpbDadosBanco.Bloqueavel = true;
            this.gpbDadosBanco.Controls.Add(this.txtIdentificador);
            this.gpbDadosBanco.Controls.Add(this.lblIdentificador);
            this.gpbDadosBanco.Controls.Add(this.txtMetaData);
            this.gpbDadosBanco.Controls.Add(this.label10);
            this.gpbDadosBanco.Controls.Add(this.label9);
            this.gpbDadosBanco.Controls.Add(this.cbxBanco);
            this.gpbDadosBanco.Controls.Add(this.cbxProvedor);
            this.gpbDadosBanco.Controls.Add(this.txtServidor);
            this.gpbDadosBanco.Controls.Add(this.label8);
            this.gpbDadosBanco.Controls.Add(this.label6);
            this.gpbDadosBanco.Controls.Add(this.txtPorta);
            this.gpbDadosBanco.Controls.Add(this.label5);
            this.gpbDadosBanco.Controls.Add(this.txtSenha);
            this.gpbDadosBanco.Controls.Add(this.label4);
            this.gpbDadosBanco.Controls.Add(this.txtUsuario);
            this.gpbDadosBanco.Controls.Add(this.label3);
            this.gpbDadosBanco.Controls.Add(this.txtNome);
            this.gpbDadosBanco.Controls.Add(this.label2);
            this.gpbDadosBanco.Controls.Add(this.label1);
            this.gpbDadosBanco.Controls.Add(this.txtDescricao);
            this.gpbDadosBanco.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpbDadosBanco.Habilitavel = true;
            this.gpbDadosBanco.ID = null;
            this.gpbDadosBanco.Indice = null;
            this.gpbDadosBanco.Location = new System.Drawing.Point(0, 0);
            this.gpbDadosBanco.Marcado = false;
            this.gpbDadosBanco.Name = "gpbDadosBanco";
            this.gpbDadosBanco.Nome = "gpbDadosBanco";
            this.gpbDadosBanco.Sabre.IndiceGlobalizacao = null;
            this.gpbDadosBanco.Size = new System.Drawing.Size(694, 151);
            this.gpbDadosBanco.TabIndex = 3;
            this.gpbDadosBanco.TabStop = false;
            this.gpbDadosBanco.Text = "Dados do Banco";
            this.gpbDadosBanco.Valor = "Dados do Banco";
            this.gpbDadosBanco.ValorInteiro = 0;
            // 
            // txtIdentificador
            // 
            this.txtIdentificador.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIdentificador.Conteudo = null;
            this.txtIdentificador.ID = null;
            this.txtIdentificador.Location = new System.Drawing.Point(78, 25);
            this.txtIdentificador.Marcado = false;
            this.txtIdentificador.Name = "txtIdentificador";
            this.txtIdentificador.Nome = "txtIdentificador";
            this.txtIdentificador.Size = new System.Drawing.Size(49, 20);
            this.txtIdentificador.TabIndex = 1;
            this.txtIdentificador.Valor = "";
            this.txtIdentificador.ValorInteiro = 0;
            // 
            // lblIdentificador
            // 
            this.lblIdentificador.AutoSize = true;
            this.lblIdentificador.ID = null;
            this.lblIdentificador.Indice = null;
            this.lblIdentificador.Location = new System.Drawing.Point(41, 29);
            this.lblIdentificador.Marcado = false;
            this.lblIdentificador.Name = "lblIdentificador";
            this.lblIdentificador.Nome = "lblIdentificador";
            this.lblIdentificador.Sabre.IndiceGlobalizacao = null;
            this.lblIdentificador.Size = new System.Drawing.Size(34, 13);
            this.lblIdentificador.TabIndex = 23;
            this.lblIdentificador.Text = "Ident.";
            this.lblIdentificador.Valor = "Ident.";
            this.lblIdentificador.ValorInteiro = 0;
            // 
            // txtMetaData
            // 
            this.txtMetaData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMetaData.Conteudo = null;
            this.txtMetaData.ID = null;
            this.txtMetaData.Location = new System.Drawing.Point(78, 105);
            this.txtMetaData.Marcado = false;
            this.txtMetaData.Margin = new System.Windows.Forms.Padding(2);
            this.txtMetaData.Name = "txtMetaData";
            this.txtMetaData.Nome = "txtMetaData";
            this.txtMetaData.Size = new System.Drawing.Size(410, 20);
            this.txtMetaData.TabIndex = 10;
            this.txtMetaData.Valor = "";
            this.txtMetaData.ValorInteiro = 0;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ID = null;
            this.label10.Indice = null;
            this.label10.Location = new System.Drawing.Point(18, 108);
            this.label10.Marcado = false;
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Nome = "label10";
            this.label10.Sabre.IndiceGlobalizacao = null;
            this.label10.Size = new System.Drawing.Size(57, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "Meta Data";
            this.label10.Valor = "Meta Data";
            this.label10.ValorInteiro = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ID = null;
            this.label9.Indice = null;
            this.label9.Location = new System.Drawing.Point(513, 54);
            this.label9.Marcado = false;
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Nome = "label9";
            this.label9.Sabre.IndiceGlobalizacao = null;
            this.label9.Size = new System.Drawing.Size(41, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "Banco:";
            this.label9.Valor = "Banco:";
            this.label9.ValorInteiro = 0;
            // 
            // cbxBanco
            // 
            this.cbxBanco.FormattingEnabled = true;
            this.cbxBanco.Habilitavel = true;
            this.cbxBanco.ID = null;
            this.cbxBanco.Location = new System.Drawing.Point(556, 51);
            this.cbxBanco.Marcado = false;
            this.cbxBanco.Margin = new System.Windows.Forms.Padding(2);
            this.cbxBanco.Name = "cbxBanco";
            this.cbxBanco.Nome = "cbxBanco";
            this.cbxBanco.Size = new System.Drawing.Size(116, 21);
            this.cbxBanco.TabIndex = 7;
            this.cbxBanco.Valor = "";
            this.cbxBanco.ValorBooleano = false;
            this.cbxBanco.ValorInteiro = -1;
            // 
            // cbxProvedor
            // 
            this.cbxProvedor.FormattingEnabled = true;
            this.cbxProvedor.Habilitavel = true;
            this.cbxProvedor.ID = null;
            this.cbxProvedor.Location = new System.Drawing.Point(556, 24);
            this.cbxProvedor.Marcado = false;
            this.cbxProvedor.Name = "cbxProvedor";
            this.cbxProvedor.Nome = "cbxProvedor";
            this.cbxProvedor.Size = new System.Drawing.Size(116, 21);
            this.cbxProvedor.TabIndex = 4;
            this.cbxProvedor.Valor = "";
            this.cbxProvedor.ValorBooleano = false;
            this.cbxProvedor.ValorInteiro = -1;
            // 
            // txtServidor
            // 
            this.txtServidor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtServidor.Conteudo = null;
            this.txtServidor.ID = null;
            this.txtServidor.Location = new System.Drawing.Point(322, 25);
            this.txtServidor.Marcado = false;
            this.txtServidor.Name = "txtServidor";
            this.txtServidor.Nome = "txtServidor";
            this.txtServidor.Size = new System.Drawing.Size(70, 20);
            this.txtServidor.TabIndex = 2;
            this.txtServidor.Valor = "";
            this.txtServidor.ValorInteiro = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ID = null;
            this.label8.Indice = null;
            this.label8.Location = new System.Drawing.Point(270, 28);
            this.label8.Marcado = false;
            this.label8.Name = "label8";
            this.label8.Nome = "label8";
            this.label8.Sabre.IndiceGlobalizacao = null;
            this.label8.Size = new System.Drawing.Size(49, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "Servidor:";
            this.label8.Valor = "Servidor:";
            this.label8.ValorInteiro = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ID = null;
            this.label6.Indice = null;
            this.label6.Location = new System.Drawing.Point(500, 27);
            this.label6.Marcado = false;
            this.label6.Name = "label6";
            this.label6.Nome = "label6";
            this.label6.Sabre.IndiceGlobalizacao = null;
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Provedor:";
            this.label6.Valor = "Provedor:";
            this.label6.ValorInteiro = 0;
            // 
            // txtPorta
            // 
            this.txtPorta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPorta.Conteudo = null;
            this.txtPorta.ID = null;
            this.txtPorta.Location = new System.Drawing.Point(435, 25);
            this.txtPorta.Marcado = false;
            this.txtPorta.Name = "txtPorta";
            this.txtPorta.Nome = "txtPorta";
            this.txtPorta.Size = new System.Drawing.Size(53, 20);
            this.txtPorta.TabIndex = 3;
            this.txtPorta.Valor = "";
            this.txtPorta.ValorInteiro = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ID = null;
            this.label5.Indice = null;
            this.label5.Location = new System.Drawing.Point(397, 29);
            this.label5.Marcado = false;
            this.label5.Name = "label5";
            this.label5.Nome = "label5";
            this.label5.Sabre.IndiceGlobalizacao = null;
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Porta:";
            this.label5.Valor = "Porta:";
            this.label5.ValorInteiro = 0;
            // 
            // txtSenha
            // 
            this.txtSenha.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSenha.ID = null;
            this.txtSenha.Location = new System.Drawing.Point(322, 77);
            this.txtSenha.Marcado = false;
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.Nome = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new System.Drawing.Size(166, 20);
            this.txtSenha.TabIndex = 9;
            this.txtSenha.UseSystemPasswordChar = true;
            this.txtSenha.Valor = "";
            this.txtSenha.ValorInteiro = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ID = null;
            this.label4.Indice = null;
            this.label4.Location = new System.Drawing.Point(278, 80);
            this.label4.Marcado = false;
            this.label4.Name = "label4";
            this.label4.Nome = "label4";
            this.label4.Sabre.IndiceGlobalizacao = null;
            this.label4.Size = new System.Drawing.Size(41, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Senha:";
            this.label4.Valor = "Senha:";
            this.label4.ValorInteiro = 0;
            // 
            // txtUsuario
            // 
            this.txtUsuario.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUsuario.Conteudo = null;
            this.txtUsuario.ID = null;
            this.txtUsuario.Location = new System.Drawing.Point(322, 51);
            this.txtUsuario.Marcado = false;
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Nome = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(166, 20);
            this.txtUsuario.TabIndex = 6;
            this.txtUsuario.Valor = "";
            this.txtUsuario.ValorInteiro = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ID = null;
            this.label3.Indice = null;
            this.label3.Location = new System.Drawing.Point(276, 55);
            this.label3.Marcado = false;
            this.label3.Name = "label3";
            this.label3.Nome = "label3";
            this.label3.Sabre.IndiceGlobalizacao = null;
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Usuário";
            this.label3.Valor = "Usuário";
            this.label3.ValorInteiro = 0;
            // 
            // txtNome
            // 
            this.txtNome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNome.Conteudo = null;
            this.txtNome.ID = null;
            this.txtNome.Location = new System.Drawing.Point(78, 52);
            this.txtNome.Marcado = false;
            this.txtNome.Name = "txtNome";
            this.txtNome.Nome = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(178, 20);
            this.txtNome.TabIndex = 5;
            this.txtNome.Valor = "";
            this.txtNome.ValorInteiro = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ID = null;
            this.label2.Indice = null;
            this.label2.Location = new System.Drawing.Point(40, 55);
            this.label2.Marcado = false;
            this.label2.Name = "label2";
            this.label2.Nome = "label2";
            this.label2.Sabre.IndiceGlobalizacao = null;
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Nome";
            this.label2.Valor = "Nome";
            this.label2.ValorInteiro = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ID = null;
            this.label1.Indice = null;
            this.label1.Location = new System.Drawing.Point(39, 80);
            this.label1.Marcado = false;
            this.label1.Name = "label1";
            this.label1.Nome = "label1";
            this.label1.Sabre.IndiceGlobalizacao = null;
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Descr.";
            this.label1.Valor = "Descr.";
            this.label1.ValorInteiro = 0;
            // 
            // txtDescricao
            // 
            this.txtDescricao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescricao.Conteudo = null;
            this.txtDescricao.ID = null;
            this.txtDescricao.Location = new System.Drawing.Point(78, 77);
            this.txtDescricao.Marcado = false;
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.Nome = "txtDescricao";
            this.txtDescricao.Size = new System.Drawing.Size(178, 20);
            this.txtDescricao.TabIndex = 8;
            this.txtDescricao.Valor = "";
            this.txtDescricao.ValorInteiro = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Bloqueavel = false;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Habilitavel = true;
            this.splitContainer1.ID = null;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Marcado = false;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Nome = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gpbDadosBanco);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gpbCatalogoBancos);
            this.splitContainer1.Size = new System.Drawing.Size(694, 427);
            this.splitContainer1.SplitterDistance = 151;
            this.splitContainer1.TabIndex = 4;
            this.splitContainer1.Valor = "";
            this.splitContainer1.ValorInteiro = -1;
            // 
            // CatalogoBancoDeDados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "CatalogoBancoDeDados";
            this.Size = new System.Drawing.Size(694, 427);
            this.gpbCatalogoBancos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBancoDados)).EndInit();
            this.gpbDadosBanco.ResumeLayout(false);
            this.gpbDadosBanco.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private SbGroupBox gpbCatalogoBancos;
        private SbGroupBox gpbDadosBanco;
        private SbLabel label2;
        private SbLabel label1;
        private SbTextEdit txtDescricao;
        private SbTextEdit txtNome;
        private SbLabel label4;
        private SbTextEdit txtUsuario;
        private SbLabel label3;
        /// <summary>
        /// A masked edit that shows the system password character instead of the typed text.
        /// </summary>
        private SbMaskedEdit txtSenha;
        private SbTextEdit txtPorta;
        private SbLabel label5;
        private SbLabel label6;
        private SbLabel label8;
        private SbTextEdit txtServidor;
        private SbComboBox cbxProvedor;
        private SbLabel label9;
        private SbComboBox cbxBanco;
        private SbTextEdit txtMetaData;
        private SbLabel label10;
        private SbLabel lblIdentificador;
        private SbTextEdit txtIdentificador;
        /// <summary>
        /// Its DataSource is set to the IBancoDados type, which gives the grid its column schema
        /// before the controller supplies real items.
        /// </summary>
        private System.Windows.Forms.BindingSource bsBancoDados;
        private SbSplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn identificadorDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn descricaoDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nomeBaseDadosDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn servidorDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn usuarioDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn senhaDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn portaDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn metadataDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn providerInteropDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn bancoInteropDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn providerDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn bancoDataGridViewTextBoxColumn;
    }
}
