namespace TortaFen
{
    partial class PainelParametrosAplicacao
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sbGroupBox1 = new SabreFramework.Apresentacao.Win.Controles.Agrupadores.SbGroupBox();
            this.sbGroupBox2 = new SabreFramework.Apresentacao.Win.Controles.Agrupadores.SbGroupBox();
            this.btnConfirmar = new SabreFramework.Apresentacao.Win.Controles.SbSimpleButton();
            this.cbxTipo = new SabreFramework.Apresentacao.Win.Controles.SbComboBox();
            this.sbSimpleButton2 = new SabreFramework.Apresentacao.Win.Controles.SbSimpleButton();
            this.sbSimpleButton1 = new SabreFramework.Apresentacao.Win.Controles.SbSimpleButton();
            this.sbGroupBox3 = new SabreFramework.Apresentacao.Win.Controles.Agrupadores.SbGroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.identificadorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iValorParametroAplicacaoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sbLabel4 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtValor = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.sbLabel3 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtIdentificador = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.sbLabel2 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtDescricao = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.sbLabel5 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtNomeParametro = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.sbLabel1 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.sbGroupBox1.SuspendLayout();
            this.sbGroupBox2.SuspendLayout();
            this.sbGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iValorParametroAplicacaoBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // sbGroupBox1
            // 
            this.sbGroupBox1.Bloqueavel = false;
            this.sbGroupBox1.Controls.Add(this.sbGroupBox2);
            this.sbGroupBox1.Controls.Add(this.txtDescricao);
            this.sbGroupBox1.Controls.Add(this.sbLabel5);
            this.sbGroupBox1.Controls.Add(this.txtNomeParametro);
            this.sbGroupBox1.Controls.Add(this.sbLabel1);
            this.sbGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sbGroupBox1.Habilitavel = true;
            this.sbGroupBox1.ID = null;
            this.sbGroupBox1.Indice = "24";
            this.sbGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.sbGroupBox1.Marcado = false;
            this.sbGroupBox1.Name = "sbGroupBox1";
            this.sbGroupBox1.Nome = "sbGroupBox1";
            this.sbGroupBox1.Sabre.IndiceGlobalizacao = "24";
            this.sbGroupBox1.Size = new System.Drawing.Size(384, 351);
            this.sbGroupBox1.TabIndex = 2;
            this.sbGroupBox1.TabStop = false;
            this.sbGroupBox1.Text = "Configuração Parâmetros Sistema";
            this.sbGroupBox1.Valor = "Configuração Parâmetros Sistema";
            this.sbGroupBox1.ValorInteiro = 0;
            // 
            // sbGroupBox2
            // 
            this.sbGroupBox2.Bloqueavel = false;
            this.sbGroupBox2.Controls.Add(this.btnConfirmar);
            this.sbGroupBox2.Controls.Add(this.cbxTipo);
            this.sbGroupBox2.Controls.Add(this.sbSimpleButton2);
            this.sbGroupBox2.Controls.Add(this.sbSimpleButton1);
            this.sbGroupBox2.Controls.Add(this.sbGroupBox3);
            this.sbGroupBox2.Controls.Add(this.sbLabel4);
            this.sbGroupBox2.Controls.Add(this.txtValor);
            this.sbGroupBox2.Controls.Add(this.sbLabel3);
            this.sbGroupBox2.Controls.Add(this.txtIdentificador);
            this.sbGroupBox2.Controls.Add(this.sbLabel2);
            this.sbGroupBox2.Habilitavel = true;
            this.sbGroupBox2.ID = null;
            this.sbGroupBox2.Indice = "25";
            this.sbGroupBox2.Location = new System.Drawing.Point(7, 78);
            this.sbGroupBox2.Marcado = false;
            this.sbGroupBox2.Name = "sbGroupBox2";
            this.sbGroupBox2.Nome = "sbGroupBox2";
            this.sbGroupBox2.Sabre.IndiceGlobalizacao = "25";
            this.sbGroupBox2.Size = new System.Drawing.Size(371, 267);
            this.sbGroupBox2.TabIndex = 2;
            this.sbGroupBox2.TabStop = false;
            this.sbGroupBox2.Text = "Valores parâmetro";
            this.sbGroupBox2.Valor = "Valores parâmetro";
            this.sbGroupBox2.ValorInteiro = 0;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.ID = "46747496";
            this.btnConfirmar.Image = global::TortaFen.Properties.Resources.confirmar32x32;
            this.btnConfirmar.Location = new System.Drawing.Point(326, 115);
            this.btnConfirmar.Marcado = false;
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Nome = "btnConfirmar";
            this.btnConfirmar.Sabre.IndiceGlobalizacao = null;
            this.btnConfirmar.Size = new System.Drawing.Size(39, 42);
            this.btnConfirmar.TabIndex = 8;
            this.btnConfirmar.UseVisualStyleBackColor = true;
            this.btnConfirmar.Valor = "";
            this.btnConfirmar.ValorInteiro = 0;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // cbxTipo
            // 
            this.cbxTipo.FormattingEnabled = true;
            this.cbxTipo.Habilitavel = true;
            this.cbxTipo.ID = null;
            this.cbxTipo.Location = new System.Drawing.Point(93, 74);
            this.cbxTipo.Marcado = false;
            this.cbxTipo.Name = "cbxTipo";
            this.cbxTipo.Nome = "cbxTipo";
            this.cbxTipo.Size = new System.Drawing.Size(272, 21);
            this.cbxTipo.TabIndex = 7;
            this.cbxTipo.Valor = "";
            this.cbxTipo.ValorBooleano = false;
            this.cbxTipo.ValorInteiro = -1;
            // 
            // sbSimpleButton2
            // 
            this.sbSimpleButton2.ID = "59244756";
            this.sbSimpleButton2.Image = global::TortaFen.Properties.Resources.editdelete;
            this.sbSimpleButton2.Location = new System.Drawing.Point(204, 115);
            this.sbSimpleButton2.Marcado = false;
            this.sbSimpleButton2.Name = "sbSimpleButton2";
            this.sbSimpleButton2.Nome = "sbSimpleButton2";
            this.sbSimpleButton2.Sabre.IndiceGlobalizacao = null;
            this.sbSimpleButton2.Size = new System.Drawing.Size(39, 42);
            this.sbSimpleButton2.TabIndex = 6;
            this.sbSimpleButton2.UseVisualStyleBackColor = true;
            this.sbSimpleButton2.Valor = "";
            this.sbSimpleButton2.ValorInteiro = 0;
            this.sbSimpleButton2.Click += new System.EventHandler(this.sbSimpleButton2_Click);
            // 
            // sbSimpleButton1
            // 
            this.sbSimpleButton1.ID = "64826170";
            this.sbSimpleButton1.Image = global::TortaFen.Properties.Resources.edit_add;
            this.sbSimpleButton1.Location = new System.Drawing.Point(159, 115);
            this.sbSimpleButton1.Marcado = false;
            this.sbSimpleButton1.Name = "sbSimpleButton1";
            this.sbSimpleButton1.Nome = "sbSimpleButton1";
            this.sbSimpleButton1.Sabre.IndiceGlobalizacao = null;
            this.sbSimpleButton1.Size = new System.Drawing.Size(39, 42);
            this.sbSimpleButton1.TabIndex = 5;
            this.sbSimpleButton1.UseVisualStyleBackColor = true;
            this.sbSimpleButton1.Valor = "";
            this.sbSimpleButton1.ValorInteiro = 0;
            this.sbSimpleButton1.Click += new System.EventHandler(this.sbSimpleButton1_Click);
            // 
            // sbGroupBox3
            // 
            this.sbGroupBox3.Bloqueavel = false;
            this.sbGroupBox3.Controls.Add(this.dataGridView1);
            this.sbGroupBox3.Habilitavel = true;
            this.sbGroupBox3.ID = null;
            this.sbGroupBox3.Indice = "28";
            this.sbGroupBox3.Location = new System.Drawing.Point(7, 163);
            this.sbGroupBox3.Marcado = true;
            this.sbGroupBox3.Name = "sbGroupBox3";
            this.sbGroupBox3.Nome = "sbGroupBox3";
            this.sbGroupBox3.Sabre.IndiceGlobalizacao = "28";
            this.sbGroupBox3.Size = new System.Drawing.Size(358, 98);
            this.sbGroupBox3.TabIndex = 4;
            this.sbGroupBox3.TabStop = false;
            this.sbGroupBox3.Text = "Valores associados";
            this.sbGroupBox3.Valor = "Valores associados";
            this.sbGroupBox3.ValorInteiro = 0;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.identificadorDataGridViewTextBoxColumn,
            this.valorDataGridViewTextBoxColumn,
            this.tipoDataGridViewTextBoxColumn});
            this.dataGridView1.DataSource = this.iValorParametroAplicacaoBindingSource;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 16);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(352, 79);
            this.dataGridView1.TabIndex = 0;
            // 
            // identificadorDataGridViewTextBoxColumn
            // 
            this.identificadorDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.identificadorDataGridViewTextBoxColumn.DataPropertyName = "Identificador";
            this.identificadorDataGridViewTextBoxColumn.HeaderText = "Identificador";
            this.identificadorDataGridViewTextBoxColumn.Name = "identificadorDataGridViewTextBoxColumn";
            // 
            // valorDataGridViewTextBoxColumn
            // 
            this.valorDataGridViewTextBoxColumn.DataPropertyName = "Valor";
            this.valorDataGridViewTextBoxColumn.HeaderText = "Valor";
            this.valorDataGridViewTextBoxColumn.Name = "valorDataGridViewTextBoxColumn";
            // 
            // tipoDataGridViewTextBoxColumn
            // 
            this.tipoDataGridViewTextBoxColumn.DataPropertyName = "TipoParametro";
            this.tipoDataGridViewTextBoxColumn.HeaderText = "Tipo";
            this.tipoDataGridViewTextBoxColumn.Name = "tipoDataGridViewTextBoxColumn";
            this.tipoDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // iValorParametroAplicacaoBindingSource
            // 
            this.iValorParametroAplicacaoBindingSource.DataSource = typeof(global::SabreFramework.DominioProblema.Interfaces.IValorParametroAplicacao);
            // 
            // sbLabel4
            // 
            this.sbLabel4.AutoSize = true;
            this.sbLabel4.ID = null;
            this.sbLabel4.Indice = "29";
            this.sbLabel4.Location = new System.Drawing.Point(13, 77);
            this.sbLabel4.Marcado = false;
            this.sbLabel4.Name = "sbLabel4";
            this.sbLabel4.Nome = "sbLabel3";
            this.sbLabel4.Sabre.IndiceGlobalizacao = "29";
            this.sbLabel4.Size = new System.Drawing.Size(28, 13);
            this.sbLabel4.TabIndex = 2;
            this.sbLabel4.Text = "Tipo";
            this.sbLabel4.Valor = "Tipo";
            this.sbLabel4.ValorInteiro = 0;
            // 
            // txtValor
            // 
            this.txtValor.Conteudo = null;
            this.txtValor.ID = null;
            this.txtValor.Location = new System.Drawing.Point(93, 48);
            this.txtValor.Marcado = false;
            this.txtValor.Name = "txtValor";
            this.txtValor.Nome = "txtValor";
            this.txtValor.Size = new System.Drawing.Size(272, 20);
            this.txtValor.TabIndex = 3;
            this.txtValor.Valor = "";
            this.txtValor.ValorInteiro = 0;
            // 
            // sbLabel3
            // 
            this.sbLabel3.AutoSize = true;
            this.sbLabel3.ID = null;
            this.sbLabel3.Indice = "26";
            this.sbLabel3.Location = new System.Drawing.Point(14, 51);
            this.sbLabel3.Marcado = false;
            this.sbLabel3.Name = "sbLabel3";
            this.sbLabel3.Nome = "sbLabel3";
            this.sbLabel3.Sabre.IndiceGlobalizacao = "26";
            this.sbLabel3.Size = new System.Drawing.Size(31, 13);
            this.sbLabel3.TabIndex = 2;
            this.sbLabel3.Text = "Valor";
            this.sbLabel3.Valor = "Valor";
            this.sbLabel3.ValorInteiro = 0;
            // 
            // txtIdentificador
            // 
            this.txtIdentificador.Conteudo = null;
            this.txtIdentificador.ID = null;
            this.txtIdentificador.Location = new System.Drawing.Point(93, 24);
            this.txtIdentificador.Marcado = false;
            this.txtIdentificador.Name = "txtIdentificador";
            this.txtIdentificador.Nome = "txtIdentificador";
            this.txtIdentificador.Size = new System.Drawing.Size(272, 20);
            this.txtIdentificador.TabIndex = 1;
            this.txtIdentificador.Valor = "";
            this.txtIdentificador.ValorInteiro = 0;
            // 
            // sbLabel2
            // 
            this.sbLabel2.AutoSize = true;
            this.sbLabel2.ID = null;
            this.sbLabel2.Indice = "27";
            this.sbLabel2.Location = new System.Drawing.Point(11, 27);
            this.sbLabel2.Marcado = false;
            this.sbLabel2.Name = "sbLabel2";
            this.sbLabel2.Nome = "sbLabel2";
            this.sbLabel2.Sabre.IndiceGlobalizacao = "27";
            this.sbLabel2.Size = new System.Drawing.Size(65, 13);
            this.sbLabel2.TabIndex = 0;
            this.sbLabel2.Text = "Identificador";
            this.sbLabel2.Valor = "Identificador";
            this.sbLabel2.ValorInteiro = 0;
            // 
            // txtDescricao
            // 
            this.txtDescricao.Conteudo = null;
            this.txtDescricao.ID = null;
            this.txtDescricao.Location = new System.Drawing.Point(97, 46);
            this.txtDescricao.Marcado = false;
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.Nome = "txtDescricao";
            this.txtDescricao.Size = new System.Drawing.Size(272, 20);
            this.txtDescricao.TabIndex = 1;
            this.txtDescricao.Valor = "";
            this.txtDescricao.ValorInteiro = 0;
            // 
            // sbLabel5
            // 
            this.sbLabel5.AutoSize = true;
            this.sbLabel5.ID = null;
            this.sbLabel5.Indice = "0";
            this.sbLabel5.Location = new System.Drawing.Point(10, 49);
            this.sbLabel5.Marcado = false;
            this.sbLabel5.Name = "sbLabel5";
            this.sbLabel5.Nome = "sbLabel1";
            this.sbLabel5.Sabre.IndiceGlobalizacao = "0";
            this.sbLabel5.Size = new System.Drawing.Size(55, 13);
            this.sbLabel5.TabIndex = 0;
            this.sbLabel5.Text = "Descrição";
            this.sbLabel5.Valor = "Descrição";
            this.sbLabel5.ValorInteiro = 0;
            // 
            // txtNomeParametro
            // 
            this.txtNomeParametro.Conteudo = null;
            this.txtNomeParametro.ID = null;
            this.txtNomeParametro.Location = new System.Drawing.Point(98, 20);
            this.txtNomeParametro.Marcado = false;
            this.txtNomeParametro.Name = "txtNomeParametro";
            this.txtNomeParametro.Nome = "txtNomeParametro";
            this.txtNomeParametro.Size = new System.Drawing.Size(272, 20);
            this.txtNomeParametro.TabIndex = 1;
            this.txtNomeParametro.Valor = "";
            this.txtNomeParametro.ValorInteiro = 0;
            // 
            // sbLabel1
            // 
            this.sbLabel1.AutoSize = true;
            this.sbLabel1.ID = null;
            this.sbLabel1.Indice = "2";
            this.sbLabel1.Location = new System.Drawing.Point(11, 23);
            this.sbLabel1.Marcado = false;
            this.sbLabel1.Name = "sbLabel1";
            this.sbLabel1.Nome = "sbLabel1";
            this.sbLabel1.Sabre.IndiceGlobalizacao = "2";
            this.sbLabel1.Size = new System.Drawing.Size(35, 13);
            this.sbLabel1.TabIndex = 0;
            this.sbLabel1.Text = "Nome";
            this.sbLabel1.Valor = "Nome";
            this.sbLabel1.ValorInteiro = 0;
            // 
            // PainelParametrosAplicacao
            // 
            this.ClientSize = new System.Drawing.Size(384, 351);
            this.Controls.Add(this.sbGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PainelParametrosAplicacao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.sbGroupBox1.ResumeLayout(false);
            this.sbGroupBox1.PerformLayout();
            this.sbGroupBox2.ResumeLayout(false);
            this.sbGroupBox2.PerformLayout();
            this.sbGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iValorParametroAplicacaoBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private SabreFramework.Apresentacao.Win.Controles.Agrupadores.SbGroupBox sbGroupBox1;
        private SabreFramework.Apresentacao.Win.Controles.Agrupadores.SbGroupBox sbGroupBox2;
        private SabreFramework.Apresentacao.Win.Controles.SbComboBox cbxTipo;
        private SabreFramework.Apresentacao.Win.Controles.SbSimpleButton sbSimpleButton2;
        private SabreFramework.Apresentacao.Win.Controles.SbSimpleButton sbSimpleButton1;
        private SabreFramework.Apresentacao.Win.Controles.Agrupadores.SbGroupBox sbGroupBox3;
        private System.Windows.Forms.DataGridView dataGridView1;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel sbLabel4;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtValor;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel sbLabel3;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtIdentificador;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel sbLabel2;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtNomeParametro;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel sbLabel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn identificadorDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valorDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn tipoDataGridViewTextBoxColumn;
        private System.Windows.Forms.BindingSource iValorParametroAplicacaoBindingSource;
        private SabreFramework.Apresentacao.Win.Controles.SbSimpleButton btnConfirmar;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtDescricao;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel sbLabel5;
    }
}
