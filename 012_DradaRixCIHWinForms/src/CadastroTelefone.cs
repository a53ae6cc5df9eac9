/*
 * A user control that edits a list of phone numbers. Masked fields for DDD, prefix and suffix,
 * plus a type combo, are read and written by a controller built with this view. A grid bound to
 * iTelefoneBindingSource shows the list. The Novo, Salvar and Remover buttons set _status and call
 * the controller, and AlterarStatusTela then enables or disables controls to match _status.
 * DefinaTelefones and ObtenhaTelefones move the whole list into and out of the grid.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Apresentacao.Win;
using DradaRix.Controle.Interfaces.CIH;
using SabreFramework.Enumeradores.Apresentacao;
using DradaRix.Controle.Interfaces.Controladores;
using DradaRix.Controle.Controladores;
using SabreFramework.Enumeradores;

namespace DradaRix.CIH_WinForms
{
    public class CadastroTelefone : SbUserControl, ICadastroTelefone, ITela
    {
        private long _codigo;
        /// <summary>
        /// Starts as Nulo, so the constructor's AlterarStatusTela call leaves only Novo enabled and
        /// the group box disabled.
        /// </summary>
        private EnumeradorEstadosTela _status = EnumeradorEstadosTela.Nulo;
        private IControladorCadastroTelefone _ctrl;

        private IContainer components = null;
        private ToolStrip tbrCRUD;
        private ToolStripButton btnSalvar;
        private ToolStripButton btnRemover;
        private ToolStripButton btnNovo;
        private MaskedTextBox txtDDD;
        private Label lblDDD;
        private MaskedTextBox txtPrefixo;
        private Label lblSeparador;
        private MaskedTextBox txtSufixo;
        private Label lblTipoTelefone;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private GroupBox gpbTelefone;
        private ToolStripSeparator toolStripSeparator3;
        private Label label1;
        private Label label2;
        private DataGridViewTextBoxColumn _DDD;
        private DataGridViewTextBoxColumn _Prefixo;
        private DataGridViewTextBoxColumn _Sufixo;
        private DataGridView dgvFones;
        private BindingSource iTelefoneBindingSource;
        private Label label4;
        private Label label3;
        private ComboBox cboTipoTel;
        private DataGridViewTextBoxColumn dDDDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn prefixoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn sufixoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn tipoDataGridViewTextBoxColumn;

        #region Construtor

        public CadastroTelefone()
        {
            InitializeComponent();
            // The controller is created after InitializeComponent, so the controls already exist
            // when it is given this view; the combo is filled afterwards by IniciarControles.
            _ctrl = new ControladorCadastroTelefone(this);
            IniciarControles();
            AlterarStatusTela();
        }

        #endregion

        #region Propriedades

        public EnumeradorEstadosTela StatusTela
        {
            get { return _status; }
        }


        public long Codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }

        public string DDD
        {
            get { return txtDDD.Text; }
            set { txtDDD.Text = value; }
        }

        public string Prefixo
        {
            get { return txtPrefixo.Text; }
            set { txtPrefixo.Text = value; }
        }

        public string Sufixo
        {
            get { return txtSufixo.Text; }
            set { txtSufixo.Text = value; }
        }

        public ETipoTelefone TipoTelefone
        {
            // Yields null when nothing is selected, because of the as cast, and also after
            // LimparControles sets SelectedIndex to -1.
            get { return cboTipoTel.SelectedItem as ETipoTelefone; }
            set { cboTipoTel.SelectedItem = value; }
        }

        #endregion

        #region Métodos

        public BindingSource ObtenhaGrade()
        {
            return iTelefoneBindingSource;
        }

        public void Limpar()
        {
            iTelefoneBindingSource.Clear();
            LimparControles();
        }

        /// <summary>
        /// Numbers each message from 1, so two entries "a" and "b" give the lines "1 - a" and "2 -
        /// b" under the heading.
        /// </summary>
        public void ExibaInconsistencias(IList<string> inconsistencias)
        {
            var mensagem = "";
            short i = 0;
            foreach(var inconsistencia in inconsistencias)
            {
                mensagem = mensagem + ++i + " - " + inconsistencia + "\r\n";
            }
            MessageBox.Show("Foram encontradas as seguintes inconsistênias:\r\n\r\n" + mensagem, "Alerta", 
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Builds a new list on each call from the binding source's current items; an item that is
        /// not an ITelefone becomes null through the as cast.
        /// </summary>
        public IList<ITelefone> ObtenhaTelefones()
        {
            IList<ITelefone> telefones = new List<ITelefone>();
            foreach(object obj in iTelefoneBindingSource)
                telefones.Add(obj as ITelefone);
            return telefones;
        }
        
        /// <summary>
        /// Clears before checking for null, so a null argument leaves the grid empty rather than
        /// unchanged.
        /// </summary>
        public void DefinaTelefones(IList<ITelefone> telefones)
        {
            iTelefoneBindingSource.Clear();
            if(telefones == null)
                return;
            foreach(var telefone in telefones)
                iTelefoneBindingSource.Add(telefone);
        }
        #endregion

        #region Métodos auxiliares
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // When the controller rejects the screen data, nothing changes: the status, the
            // selection and the fields are kept.
            if(!_ctrl.DadosTelaOK())
                return;
            
            _status = EnumeradorEstadosTela.Gravando;
            AlterarStatusTela();

            // With no selected row the fields are added as a new phone; with a selected row that
            // phone is updated. MultiSelect is off, so there is at most one selected row.
            if(dgvFones.SelectedRows.Count == 0)
                _ctrl.Adicionar();
            else
                _ctrl.Atualizar();

            dgvFones.ClearSelection();
            LimparControles();
            // The status is still Gravando, but the selection was just cleared, so this disables
            // everything except Novo.
            AlterarStatusTela();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            _status = EnumeradorEstadosTela.Incluindo;
            AlterarStatusTela();

            dgvFones.ClearSelection();
            LimparControles();
            txtDDD.Focus();
        }

        private void btnRemover_Click(object sender, EventArgs e)
        {
            // Removing needs a selected row; without one the click does nothing.
            if(dgvFones.SelectedRows.Count == 0)
                return;
            _status = EnumeradorEstadosTela.Excluindo;
            AlterarStatusTela();

            _ctrl.Remover();
            dgvFones.ClearSelection();
            LimparControles();
            // Going back to Gravando with no selection leaves only Novo enabled, the same end
            // state as after a save.
            _status = EnumeradorEstadosTela.Gravando;
            AlterarStatusTela();
        }

        private void LimparControles()
        {
            Codigo = 0;
            DDD = string.Empty;
            Sufixo = string.Empty;
            Prefixo = string.Empty;
            cboTipoTel.SelectedIndex = -1;
        }

        private void IniciarControles()
        {
            // The combo is filled only at run time, not inside the designer.
            if(!DesignMode)
            {
                cboTipoTel.DataSource = EnumeradorAbstrato<ETipoTelefone>.ObtenhaTodos();
                cboTipoTel.SelectedIndex = -1;
            }
        }

        private void AlterarStatusTela()
        {
            switch(_status)
            {
                case EnumeradorEstadosTela.Nulo:
                    HabilitarControlesCRUDTelefone(false);
                    btnNovo.Enabled = true;
                    gpbTelefone.Enabled = false;
                    break;

                case EnumeradorEstadosTela.Incluindo:
                    HabilitarControlesCRUDTelefone(true);
                    btnNovo.Enabled = false;
                    btnRemover.Enabled = false;
                    gpbTelefone.Enabled = true;
                    break;

                case EnumeradorEstadosTela.Gravando:
                    HabilitarControlesCRUDTelefone(true);
                    // Gravando enables every control first, then takes them back when the list is
                    // empty or no row is selected. For example, with 3 phones and none selected,
                    // only Novo and the group box stay enabled.
                    if(iTelefoneBindingSource.Count == 0 || dgvFones.SelectedRows.Count == 0)
                    {
                        HabilitarControlesCRUDTelefone(false);
                        btnNovo.Enabled = true;
                    }
                    gpbTelefone.Enabled = true;
                    break;

                case EnumeradorEstadosTela.Excluindo:
                    HabilitarControlesCRUDTelefone(false);
                    gpbTelefone.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Does not touch gpbTelefone; each caller sets that itself.
        /// </summary>
        private void HabilitarControlesCRUDTelefone(bool habilitar)
        {
            btnNovo.Enabled = habilitar;
            btnSalvar.Enabled = habilitar;
            btnRemover.Enabled = habilitar;
            txtDDD.Enabled = habilitar;
            txtPrefixo.Enabled = habilitar;
            txtSufixo.Enabled = habilitar;
            cboTipoTel.Enabled = habilitar;
        }

        #endregion

        #region Eventos
        private void dgvFones_SelectionChanged(object sender, EventArgs e)
        {
            _ctrl.AjudanteCaracterizacaoCIH();

            // Incluindo is kept, so a selection change while adding a phone does not leave
            // insertion mode.
            if(iTelefoneBindingSource.Count > 0
                && !_status.Equals(EnumeradorEstadosTela.Incluindo))
                _status = EnumeradorEstadosTela.Gravando;

            AlterarStatusTela();
        }

        private void CadastroTelefone_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is turned into Tab so it moves focus to the next field; Handled stops the
            // Enter key from being processed further.
            if(e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                SendKeys.Send("{tab}");
            }
        }

        #endregion

        /// <summary>
        /// The components container owns iTelefoneBindingSource, so it is disposed here together
        /// with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid columns bind to the ITelefone properties DDD, Prefixo, Sufixo and Tipo through
        /// DataPropertyName. Because the masked boxes use ExcludePromptAndLiterals, their Text
        /// holds digits only: with the mask "(000)", DDD returns "011" rather than "(011)".
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tbrCRUD = new ToolStrip();
            btnNovo = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            btnSalvar = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            btnRemover = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            txtDDD = new MaskedTextBox();
            lblDDD = new Label();
            txtPrefixo = new MaskedTextBox();
            lblSeparador = new Label();
            txtSufixo = new MaskedTextBox();
            lblTipoTelefone = new Label();
            gpbTelefone = new GroupBox();
            label4 = new Label();
            label3 = new Label();
            dgvFones = new DataGridView();
            dDDDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            prefixoDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            sufixoDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            tipoDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            iTelefoneBindingSource = new BindingSource(components);
            label2 = new Label();
            label1 = new Label();
            cboTipoTel = new ComboBox();
            tbrCRUD.SuspendLayout();
            gpbTelefone.SuspendLayout();
            ((ISupportInitialize)dgvFones).BeginInit();
            ((ISupportInitialize)iTelefoneBindingSource).BeginInit();
            SuspendLayout();
            // 
            // tbrCRUD
            // 
            tbrCRUD.Items.AddRange(new ToolStripItem[] {
                btnNovo,
                toolStripSeparator3,
                btnSalvar,
                toolStripSeparator1,
                btnRemover,
                toolStripSeparator2});
            tbrCRUD.Location = new System.Drawing.Point(0, 0);
            tbrCRUD.Name = "tbrCRUD";
            tbrCRUD.Size = new System.Drawing.Size(448, 36);
            tbrCRUD.TabIndex = 2;
            // 
            // btnNovo
            // 
            btnNovo.BackgroundImageLayout = ImageLayout.None;
            btnNovo.Image = Properties.Resources.adicionar_novo1;
            btnNovo.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnNovo.Name = "btnNovo";
            btnNovo.Size = new System.Drawing.Size(36, 33);
            btnNovo.Text = "Novo";
            btnNovo.TextImageRelation = TextImageRelation.ImageAboveText;
            btnNovo.Click += btnNovo_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(6, 36);
            // 
            // btnSalvar
            // 
            btnSalvar.Image = Properties.Resources.edit_add;
            btnSalvar.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSalvar.Name = "btnSalvar";
            btnSalvar.Size = new System.Drawing.Size(41, 33);
            btnSalvar.Text = "Salvar";
            btnSalvar.TextImageRelation = TextImageRelation.ImageAboveText;
            btnSalvar.Click += btnSalvar_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // btnRemover
            // 
            btnRemover.Image = Properties.Resources.editdelete;
            btnRemover.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnRemover.Name = "btnRemover";
            btnRemover.Size = new System.Drawing.Size(54, 33);
            btnRemover.Text = "Remover";
            btnRemover.TextImageRelation = TextImageRelation.ImageAboveText;
            btnRemover.Click += btnRemover_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 36);
            // 
            // txtDDD
            // 
            txtDDD.BorderStyle = BorderStyle.FixedSingle;
            txtDDD.Location = new System.Drawing.Point(9, 34);
            txtDDD.Mask = "(000)";
            txtDDD.Name = "txtDDD";
            txtDDD.Size = new System.Drawing.Size(36, 20);
            txtDDD.TabIndex = 0;
            txtDDD.TextAlign = HorizontalAlignment.Center;
            txtDDD.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            // 
            // lblDDD
            // 
            lblDDD.AutoSize = true;
            lblDDD.Location = new System.Drawing.Point(9, 18);
            lblDDD.Name = "lblDDD";
            lblDDD.Size = new System.Drawing.Size(31, 13);
            lblDDD.TabIndex = 5;
            lblDDD.Text = "DDD";
            // 
            // txtPrefixo
            // 
            txtPrefixo.BorderStyle = BorderStyle.FixedSingle;
            txtPrefixo.Location = new System.Drawing.Point(57, 34);
            txtPrefixo.Mask = "0000";
            txtPrefixo.Name = "txtPrefixo";
            txtPrefixo.Size = new System.Drawing.Size(34, 20);
            txtPrefixo.TabIndex = 1;
            txtPrefixo.TextAlign = HorizontalAlignment.Center;
            txtPrefixo.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            // 
            // lblSeparador
            // 
            lblSeparador.AutoSize = true;
            lblSeparador.Location = new System.Drawing.Point(85, 59);
            lblSeparador.Name = "lblSeparador";
            lblSeparador.Size = new System.Drawing.Size(10, 13);
            lblSeparador.TabIndex = 7;
            lblSeparador.Text = "-";
            // 
            // txtSufixo
            // 
            txtSufixo.BorderStyle = BorderStyle.FixedSingle;
            txtSufixo.Location = new System.Drawing.Point(104, 34);
            txtSufixo.Mask = "0000";
            txtSufixo.Name = "txtSufixo";
            txtSufixo.Size = new System.Drawing.Size(34, 20);
            txtSufixo.TabIndex = 2;
            txtSufixo.TextAlign = HorizontalAlignment.Center;
            txtSufixo.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            // 
            // lblTipoTelefone
            // 
            lblTipoTelefone.AutoSize = true;
            lblTipoTelefone.Location = new System.Drawing.Point(212, 18);
            lblTipoTelefone.Name = "lblTipoTelefone";
            lblTipoTelefone.Size = new System.Drawing.Size(73, 13);
            lblTipoTelefone.TabIndex = 10;
            lblTipoTelefone.Text = "Tipo Telefone";
            // 
            // gpbTelefone
            // 
            gpbTelefone.Controls.Add(label4);
            gpbTelefone.Controls.Add(label3);
            gpbTelefone.Controls.Add(dgvFones);
            gpbTelefone.Controls.Add(label2);
            gpbTelefone.Controls.Add(label1);
            gpbTelefone.Controls.Add(txtDDD);
            gpbTelefone.Controls.Add(lblTipoTelefone);
            gpbTelefone.Controls.Add(lblDDD);
            gpbTelefone.Controls.Add(txtPrefixo);
            gpbTelefone.Controls.Add(txtSufixo);
            gpbTelefone.Controls.Add(cboTipoTel);
            gpbTelefone.Dock = DockStyle.Fill;
            gpbTelefone.Location = new System.Drawing.Point(0, 36);
            gpbTelefone.Name = "gpbTelefone";
            gpbTelefone.Size = new System.Drawing.Size(448, 222);
            gpbTelefone.TabIndex = 12;
            gpbTelefone.TabStop = false;
            gpbTelefone.Text = "Dados Telefones";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(102, 18);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(36, 13);
            label4.TabIndex = 16;
            label4.Text = "Sufixo";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(54, 18);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(39, 13);
            label3.TabIndex = 15;
            label3.Text = "Prefixo";
            // 
            // dgvFones
            // 
            dgvFones.AllowUserToAddRows = false;
            dgvFones.AllowUserToDeleteRows = false;
            dgvFones.AllowUserToResizeColumns = false;
            dgvFones.AllowUserToResizeRows = false;
            dgvFones.AutoGenerateColumns = false;
            dgvFones.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFones.Columns.AddRange(new DataGridViewColumn[] {
                dDDDataGridViewTextBoxColumn,
                prefixoDataGridViewTextBoxColumn,
                sufixoDataGridViewTextBoxColumn,
                tipoDataGridViewTextBoxColumn});
            dgvFones.DataSource = iTelefoneBindingSource;
            dgvFones.Dock = DockStyle.Bottom;
            dgvFones.Location = new System.Drawing.Point(3, 74);
            dgvFones.MultiSelect = false;
            dgvFones.Name = "dgvFones";
            dgvFones.ReadOnly = true;
            dgvFones.RowHeadersVisible = false;
            dgvFones.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvFones.Size = new System.Drawing.Size(442, 145);
            dgvFones.TabIndex = 4;
            dgvFones.SelectionChanged += dgvFones_SelectionChanged;
            // 
            // dDDDataGridViewTextBoxColumn
            // 
            dDDDataGridViewTextBoxColumn.DataPropertyName = "DDD";
            dDDDataGridViewTextBoxColumn.HeaderText = "DDD";
            dDDDataGridViewTextBoxColumn.Name = "dDDDataGridViewTextBoxColumn";
            dDDDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // prefixoDataGridViewTextBoxColumn
            // 
            prefixoDataGridViewTextBoxColumn.DataPropertyName = "Prefixo";
            prefixoDataGridViewTextBoxColumn.HeaderText = "Prefixo";
            prefixoDataGridViewTextBoxColumn.Name = "prefixoDataGridViewTextBoxColumn";
            prefixoDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // sufixoDataGridViewTextBoxColumn
            // 
            sufixoDataGridViewTextBoxColumn.DataPropertyName = "Sufixo";
            sufixoDataGridViewTextBoxColumn.HeaderText = "Sufixo";
            sufixoDataGridViewTextBoxColumn.Name = "sufixoDataGridViewTextBoxColumn";
            sufixoDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // tipoDataGridViewTextBoxColumn
            // 
            tipoDataGridViewTextBoxColumn.DataPropertyName = "Tipo";
            tipoDataGridViewTextBoxColumn.HeaderText = "Tipo";
            tipoDataGridViewTextBoxColumn.Name = "tipoDataGridViewTextBoxColumn";
            tipoDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // iTelefoneBindingSource
            // 
            iTelefoneBindingSource.DataSource = typeof(ITelefone);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(46, 38);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(10, 13);
            label2.TabIndex = 13;
            label2.Text = "-";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(93, 38);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(10, 13);
            label1.TabIndex = 12;
            label1.Text = ":";
            // 
            // cboTipoTel
            // 
            cboTipoTel.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTipoTel.FormattingEnabled = true;
            cboTipoTel.Location = new System.Drawing.Point(214, 34);
            cboTipoTel.Name = "cboTipoTel";
            cboTipoTel.Size = new System.Drawing.Size(86, 21);
            cboTipoTel.TabIndex = 3;
            // 
            // CadastroTelefone
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gpbTelefone);
            Controls.Add(lblSeparador);
            Controls.Add(tbrCRUD);
            Name = "CadastroTelefone";
            Size = new System.Drawing.Size(448, 258);
            KeyPress += CadastroTelefone_KeyPress;
            tbrCRUD.ResumeLayout(false);
            tbrCRUD.PerformLayout();
            gpbTelefone.ResumeLayout(false);
            gpbTelefone.PerformLayout();
            ((ISupportInitialize)dgvFones).EndInit();
            ((ISupportInitialize)iTelefoneBindingSource).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
