namespace TortaFen
{
    partial class PainelPropriedadesAplicacao
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ofdCaminho = new System.Windows.Forms.OpenFileDialog();
            this.lblCultura = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtNomeAplicacao = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.txtCaminhoAplicacao = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.lblNomeApp = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.cbkRemoto = new SabreFramework.Apresentacao.Win.Controles.SbCheckBox();
            this.lblCaminhoApp = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.btnCaminhoAplicacao = new SabreFramework.Apresentacao.Win.Controles.SbSimpleButton();
            this.lblAssemblies = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.lblConfApp = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtArquivoConfigSrv = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.lblConexao = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.cbxConexao = new SabreFramework.Apresentacao.Win.Controles.SbComboBox();
            this.btnArquivoConfSrv = new SabreFramework.Apresentacao.Win.Controles.SbSimpleButton();
            this.cbxCultura = new SabreFramework.Apresentacao.Win.Controles.SbComboBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.dgvAssemblies = new System.Windows.Forms.DataGridView();
            this.nomeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.estaNoClienteDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.estaNoServerDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.assemblySistemaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dgvParametros = new System.Windows.Forms.DataGridView();
            this.nomeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descricaoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.parametroAplicacaoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblModulos = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.cbxModulos = new SabreFramework.Apresentacao.Win.Controles.SbComboBox();
            this.toolTipConfiguracoes = new System.Windows.Forms.ToolTip(this.components);
            this.btnExcluirModulo = new SabreFramework.Apresentacao.Win.Controles.SbSimpleButton();
            this.btnIncluirModulo = new SabreFramework.Apresentacao.Win.Controles.SbSimpleButton();
            this.btnEditarParametro = new SabreFramework.Apresentacao.Win.Controles.SbSimpleButton();
            this.btnExcluirParametro = new SabreFramework.Apresentacao.Win.Controles.SbSimpleButton();
            this.btnAdicionarParametro = new SabreFramework.Apresentacao.Win.Controles.SbSimpleButton();
            this.btnRemove = new SabreFramework.Apresentacao.Win.Controles.SbSimpleButton();
            this.btnAdd = new SabreFramework.Apresentacao.Win.Controles.SbSimpleButton();
            this.lblVersao = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtVersao = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssemblies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assemblySistemaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParametros)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parametroAplicacaoBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCultura
            // 
            this.lblCultura.AutoSize = true;
            this.lblCultura.ID = null;
            this.lblCultura.Indice = null;
            this.lblCultura.Location = new System.Drawing.Point(58, 12);
            this.lblCultura.Marcado = false;
            this.lblCultura.Name = "lblCultura";
            this.lblCultura.Nome = "lblCultura";
            this.lblCultura.Sabre.IndiceGlobalizacao = null;
            this.lblCultura.Size = new System.Drawing.Size(43, 13);
            this.lblCultura.TabIndex = 0;
            this.lblCultura.Text = "Cultura:";
            this.lblCultura.Valor = "Cultura:";
            this.lblCultura.ValorInteiro = 0;
            // 
            // txtNomeAplicacao
            // 
            this.txtNomeAplicacao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNomeAplicacao.Conteudo = null;
            this.txtNomeAplicacao.ID = null;
            this.txtNomeAplicacao.Location = new System.Drawing.Point(108, 36);
            this.txtNomeAplicacao.Marcado = false;
            this.txtNomeAplicacao.Name = "txtNomeAplicacao";
            this.txtNomeAplicacao.Nome = "txtNomeAplicacao";
            this.txtNomeAplicacao.Size = new System.Drawing.Size(206, 20);
            this.txtNomeAplicacao.TabIndex = 3;
            this.txtNomeAplicacao.Valor = "";
            this.txtNomeAplicacao.ValorInteiro = 0;
            // 
            // txtCaminhoAplicacao
            // 
            this.txtCaminhoAplicacao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCaminhoAplicacao.Conteudo = null;
            this.txtCaminhoAplicacao.ID = null;
            this.txtCaminhoAplicacao.Location = new System.Drawing.Point(108, 65);
            this.txtCaminhoAplicacao.Marcado = false;
            this.txtCaminhoAplicacao.Name = "txtCaminhoAplicacao";
            this.txtCaminhoAplicacao.Nome = "txtCaminhoAplicacao";
            this.txtCaminhoAplicacao.Size = new System.Drawing.Size(485, 20);
            this.txtCaminhoAplicacao.TabIndex = 4;
            this.txtCaminhoAplicacao.Valor = "";
            this.txtCaminhoAplicacao.ValorInteiro = 0;
            // 
            // lblNomeApp
            // 
            this.lblNomeApp.AutoSize = true;
            this.lblNomeApp.ID = null;
            this.lblNomeApp.Indice = null;
            this.lblNomeApp.Location = new System.Drawing.Point(13, 43);
            this.lblNomeApp.Marcado = false;
            this.lblNomeApp.Name = "lblNomeApp";
            this.lblNomeApp.Nome = "lblNomeApp";
            this.lblNomeApp.Sabre.IndiceGlobalizacao = null;
            this.lblNomeApp.Size = new System.Drawing.Size(88, 13);
            this.lblNomeApp.TabIndex = 5;
            this.lblNomeApp.Text = "Nome Aplicação:";
            this.lblNomeApp.Valor = "Nome Aplicação:";
            this.lblNomeApp.ValorInteiro = 0;
            // 
            // cbkRemoto
            // 
            this.cbkRemoto.AutoSize = true;
            this.cbkRemoto.ID = null;
            this.cbkRemoto.Indice = null;
            this.cbkRemoto.Location = new System.Drawing.Point(503, 11);
            this.cbkRemoto.Marcado = false;
            this.cbkRemoto.Name = "cbkRemoto";
            this.cbkRemoto.Nome = "cbkRemoto";
            this.cbkRemoto.Sabre.IndiceGlobalizacao = null;
            this.cbkRemoto.Size = new System.Drawing.Size(123, 17);
            this.cbkRemoto.TabIndex = 6;
            this.cbkRemoto.Text = "Servidor está remoto";
            this.cbkRemoto.UseVisualStyleBackColor = true;
            this.cbkRemoto.ValorInteiro = 0;
            // 
            // lblCaminhoApp
            // 
            this.lblCaminhoApp.AutoSize = true;
            this.lblCaminhoApp.ID = null;
            this.lblCaminhoApp.Indice = null;
            this.lblCaminhoApp.Location = new System.Drawing.Point(25, 68);
            this.lblCaminhoApp.Marcado = false;
            this.lblCaminhoApp.Name = "lblCaminhoApp";
            this.lblCaminhoApp.Nome = "lblCaminhoApp";
            this.lblCaminhoApp.Sabre.IndiceGlobalizacao = null;
            this.lblCaminhoApp.Size = new System.Drawing.Size(76, 13);
            this.lblCaminhoApp.TabIndex = 7;
            this.lblCaminhoApp.Text = "Caminho App.:";
            this.lblCaminhoApp.Valor = "Caminho App.:";
            this.lblCaminhoApp.ValorInteiro = 0;
            // 
            // btnCaminhoAplicacao
            // 
            this.btnCaminhoAplicacao.ID = "4731931";
            this.btnCaminhoAplicacao.Location = new System.Drawing.Point(599, 62);
            this.btnCaminhoAplicacao.Marcado = false;
            this.btnCaminhoAplicacao.Name = "btnCaminhoAplicacao";
            this.btnCaminhoAplicacao.Nome = "btnCaminhoAplicacao";
            this.btnCaminhoAplicacao.Sabre.IndiceGlobalizacao = null;
            this.btnCaminhoAplicacao.Size = new System.Drawing.Size(27, 23);
            this.btnCaminhoAplicacao.TabIndex = 8;
            this.btnCaminhoAplicacao.Text = "...";
            this.btnCaminhoAplicacao.UseVisualStyleBackColor = true;
            this.btnCaminhoAplicacao.Valor = "...";
            this.btnCaminhoAplicacao.ValorInteiro = 0;
            this.btnCaminhoAplicacao.Click += new System.EventHandler(this.btnCaminhoAplicacao_Click);
            // 
            // lblAssemblies
            // 
            this.lblAssemblies.AutoSize = true;
            this.lblAssemblies.ID = null;
            this.lblAssemblies.Indice = null;
            this.lblAssemblies.Location = new System.Drawing.Point(105, 178);
            this.lblAssemblies.Marcado = false;
            this.lblAssemblies.Name = "lblAssemblies";
            this.lblAssemblies.Nome = "lblAssemblies";
            this.lblAssemblies.Sabre.IndiceGlobalizacao = null;
            this.lblAssemblies.Size = new System.Drawing.Size(103, 13);
            this.lblAssemblies.TabIndex = 12;
            this.lblAssemblies.Text = "Binários necessários";
            this.lblAssemblies.Valor = "Binários necessários";
            this.lblAssemblies.ValorInteiro = 0;
            // 
            // lblConfApp
            // 
            this.lblConfApp.AutoSize = true;
            this.lblConfApp.ID = null;
            this.lblConfApp.Indice = null;
            this.lblConfApp.Location = new System.Drawing.Point(5, 305);
            this.lblConfApp.Marcado = false;
            this.lblConfApp.Name = "lblConfApp";
            this.lblConfApp.Nome = "lblConfApp";
            this.lblConfApp.Sabre.IndiceGlobalizacao = null;
            this.lblConfApp.Size = new System.Drawing.Size(96, 13);
            this.lblConfApp.TabIndex = 13;
            this.lblConfApp.Text = "Arquivo Conf. Srv.:";
            this.lblConfApp.Valor = "Arquivo Conf. Srv.:";
            this.lblConfApp.ValorInteiro = 0;
            // 
            // txtArquivoConfigSrv
            // 
            this.txtArquivoConfigSrv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtArquivoConfigSrv.Conteudo = null;
            this.txtArquivoConfigSrv.ID = null;
            this.txtArquivoConfigSrv.Location = new System.Drawing.Point(108, 298);
            this.txtArquivoConfigSrv.Marcado = false;
            this.txtArquivoConfigSrv.Name = "txtArquivoConfigSrv";
            this.txtArquivoConfigSrv.Nome = "txtArquivoConfigSrv";
            this.txtArquivoConfigSrv.Size = new System.Drawing.Size(485, 20);
            this.txtArquivoConfigSrv.TabIndex = 14;
            this.txtArquivoConfigSrv.Valor = "";
            this.txtArquivoConfigSrv.ValorInteiro = 0;
            // 
            // lblConexao
            // 
            this.lblConexao.AutoSize = true;
            this.lblConexao.ID = null;
            this.lblConexao.Indice = null;
            this.lblConexao.Location = new System.Drawing.Point(49, 336);
            this.lblConexao.Marcado = false;
            this.lblConexao.Name = "lblConexao";
            this.lblConexao.Nome = "lblConexao";
            this.lblConexao.Sabre.IndiceGlobalizacao = null;
            this.lblConexao.Size = new System.Drawing.Size(52, 13);
            this.lblConexao.TabIndex = 15;
            this.lblConexao.Text = "Conexao:";
            this.lblConexao.Valor = "Conexao:";
            this.lblConexao.ValorInteiro = 0;
            // 
            // cbxConexao
            // 
            this.cbxConexao.FormattingEnabled = true;
            this.cbxConexao.Habilitavel = true;
            this.cbxConexao.ID = null;
            this.cbxConexao.Location = new System.Drawing.Point(108, 328);
            this.cbxConexao.Marcado = false;
            this.cbxConexao.Name = "cbxConexao";
            this.cbxConexao.Nome = "cbxConexao";
            this.cbxConexao.Size = new System.Drawing.Size(485, 21);
            this.cbxConexao.TabIndex = 16;
            this.cbxConexao.Valor = "";
            this.cbxConexao.ValorBooleano = false;
            this.cbxConexao.ValorInteiro = -1;
            // 
            // btnArquivoConfSrv
            // 
            this.btnArquivoConfSrv.ID = "23595454";
            this.btnArquivoConfSrv.Location = new System.Drawing.Point(599, 295);
            this.btnArquivoConfSrv.Marcado = false;
            this.btnArquivoConfSrv.Name = "btnArquivoConfSrv";
            this.btnArquivoConfSrv.Nome = "btnArquivoConfSrv";
            this.btnArquivoConfSrv.Sabre.IndiceGlobalizacao = null;
            this.btnArquivoConfSrv.Size = new System.Drawing.Size(27, 23);
            this.btnArquivoConfSrv.TabIndex = 17;
            this.btnArquivoConfSrv.Text = "...";
            this.btnArquivoConfSrv.UseVisualStyleBackColor = true;
            this.btnArquivoConfSrv.Valor = "...";
            this.btnArquivoConfSrv.ValorInteiro = 0;
            this.btnArquivoConfSrv.Click += new System.EventHandler(this.btnArquivoConfSrv_Click);
            // 
            // cbxCultura
            // 
            this.cbxCultura.FormattingEnabled = true;
            this.cbxCultura.Habilitavel = true;
            this.cbxCultura.ID = null;
            this.cbxCultura.Location = new System.Drawing.Point(108, 9);
            this.cbxCultura.Marcado = false;
            this.cbxCultura.Name = "cbxCultura";
            this.cbxCultura.Nome = "cbxCultura";
            this.cbxCultura.Size = new System.Drawing.Size(389, 21);
            this.cbxCultura.TabIndex = 18;
            this.cbxCultura.Valor = "";
            this.cbxCultura.ValorBooleano = false;
            this.cbxCultura.ValorInteiro = -1;
            // 
            // dgvAssemblies
            // 
            this.dgvAssemblies.AllowUserToDeleteRows = false;
            this.dgvAssemblies.AutoGenerateColumns = false;
            this.dgvAssemblies.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAssemblies.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nomeDataGridViewTextBoxColumn,
            this.estaNoClienteDataGridViewCheckBoxColumn,
            this.estaNoServerDataGridViewCheckBoxColumn});
            this.dgvAssemblies.DataSource = this.assemblySistemaBindingSource;
            this.dgvAssemblies.Location = new System.Drawing.Point(108, 194);
            this.dgvAssemblies.Name = "dgvAssemblies";
            this.dgvAssemblies.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAssemblies.Size = new System.Drawing.Size(518, 95);
            this.dgvAssemblies.TabIndex = 19;
            // 
            // nomeDataGridViewTextBoxColumn
            // 
            this.nomeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nomeDataGridViewTextBoxColumn.DataPropertyName = "Nome";
            this.nomeDataGridViewTextBoxColumn.HeaderText = "Nome";
            this.nomeDataGridViewTextBoxColumn.Name = "nomeDataGridViewTextBoxColumn";
            // 
            // estaNoClienteDataGridViewCheckBoxColumn
            // 
            this.estaNoClienteDataGridViewCheckBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.estaNoClienteDataGridViewCheckBoxColumn.DataPropertyName = "EstaNoCliente";
            this.estaNoClienteDataGridViewCheckBoxColumn.HeaderText = "EstaNoCliente";
            this.estaNoClienteDataGridViewCheckBoxColumn.Name = "estaNoClienteDataGridViewCheckBoxColumn";
            this.estaNoClienteDataGridViewCheckBoxColumn.Width = 80;
            // 
            // estaNoServerDataGridViewCheckBoxColumn
            // 
            this.estaNoServerDataGridViewCheckBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.estaNoServerDataGridViewCheckBoxColumn.DataPropertyName = "EstaNoServer";
            this.estaNoServerDataGridViewCheckBoxColumn.HeaderText = "EstaNoServer";
            this.estaNoServerDataGridViewCheckBoxColumn.Name = "estaNoServerDataGridViewCheckBoxColumn";
            this.estaNoServerDataGridViewCheckBoxColumn.Width = 79;
            // 
            // assemblySistemaBindingSource
            // 
            this.assemblySistemaBindingSource.DataSource = typeof(SabreFramework.Distribuicao.AssemblyModulo);
            // 
            // dgvParametros
            // 
            this.dgvParametros.AutoGenerateColumns = false;
            this.dgvParametros.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParametros.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nomeDataGridViewTextBoxColumn1,
            this.descricaoDataGridViewTextBoxColumn});
            this.dgvParametros.DataSource = this.parametroAplicacaoBindingSource;
            this.dgvParametros.Location = new System.Drawing.Point(108, 355);
            this.dgvParametros.Name = "dgvParametros";
            this.dgvParametros.Size = new System.Drawing.Size(518, 132);
            this.dgvParametros.TabIndex = 23;
            // 
            // nomeDataGridViewTextBoxColumn1
            // 
            this.nomeDataGridViewTextBoxColumn1.DataPropertyName = "Nome";
            this.nomeDataGridViewTextBoxColumn1.HeaderText = "Nome";
            this.nomeDataGridViewTextBoxColumn1.Name = "nomeDataGridViewTextBoxColumn1";
            // 
            // descricaoDataGridViewTextBoxColumn
            // 
            this.descricaoDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descricaoDataGridViewTextBoxColumn.DataPropertyName = "Descricao";
            this.descricaoDataGridViewTextBoxColumn.HeaderText = "Descricao";
            this.descricaoDataGridViewTextBoxColumn.Name = "descricaoDataGridViewTextBoxColumn";
            // 
            // parametroAplicacaoBindingSource
            // 
            this.parametroAplicacaoBindingSource.DataSource = typeof(SabreFramework.DominioProblema.Sistema.ParametroAplicacao);
            // 
            // lblModulos
            // 
            this.lblModulos.AutoSize = true;
            this.lblModulos.ID = null;
            this.lblModulos.Indice = null;
            this.lblModulos.Location = new System.Drawing.Point(51, 157);
            this.lblModulos.Marcado = false;
            this.lblModulos.Name = "lblModulos";
            this.lblModulos.Nome = "sbLabel1";
            this.lblModulos.Sabre.IndiceGlobalizacao = null;
            this.lblModulos.Size = new System.Drawing.Size(50, 13);
            this.lblModulos.TabIndex = 25;
            this.lblModulos.Text = "Modulos:";
            this.lblModulos.Valor = "Modulos:";
            this.lblModulos.ValorInteiro = 0;
            // 
            // cbxModulos
            // 
            this.cbxModulos.FormattingEnabled = true;
            this.cbxModulos.Habilitavel = true;
            this.cbxModulos.ID = null;
            this.cbxModulos.Location = new System.Drawing.Point(108, 154);
            this.cbxModulos.Marcado = false;
            this.cbxModulos.Name = "cbxModulos";
            this.cbxModulos.Nome = "sbComboBox1";
            this.cbxModulos.Size = new System.Drawing.Size(485, 21);
            this.cbxModulos.TabIndex = 26;
            this.cbxModulos.Valor = "";
            this.cbxModulos.ValorBooleano = false;
            this.cbxModulos.ValorInteiro = -1;
            this.cbxModulos.SelectionChangeCommitted += new System.EventHandler(this.cbxModulos_SelectionChangeCommitted);
            // 
            // btnExcluirModulo
            // 
            this.btnExcluirModulo.AutoSize = true;
            this.btnExcluirModulo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnExcluirModulo.ID = "63173312";
            this.btnExcluirModulo.Image = global::TortaFen.Properties.Resources.modulos_del;
            this.btnExcluirModulo.Location = new System.Drawing.Point(168, 90);
            this.btnExcluirModulo.Marcado = false;
            this.btnExcluirModulo.Name = "btnExcluirModulo";
            this.btnExcluirModulo.Nome = "btnExcluirModulo";
            this.btnExcluirModulo.Sabre.IndiceGlobalizacao = null;
            this.btnExcluirModulo.Size = new System.Drawing.Size(54, 54);
            this.btnExcluirModulo.TabIndex = 28;
            this.toolTipConfiguracoes.SetToolTip(this.btnExcluirModulo, "Exclur o módulo serecionado.");
            this.btnExcluirModulo.UseVisualStyleBackColor = true;
            this.btnExcluirModulo.Valor = "";
            this.btnExcluirModulo.ValorInteiro = 0;
            this.btnExcluirModulo.Click += new System.EventHandler(this.btnExcluirModulo_Click);
            // 
            // btnIncluirModulo
            // 
            this.btnIncluirModulo.AutoSize = true;
            this.btnIncluirModulo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnIncluirModulo.ID = "57446994";
            this.btnIncluirModulo.Image = global::TortaFen.Properties.Resources.modulos_add;
            this.btnIncluirModulo.Location = new System.Drawing.Point(108, 90);
            this.btnIncluirModulo.Marcado = false;
            this.btnIncluirModulo.Name = "btnIncluirModulo";
            this.btnIncluirModulo.Nome = "btnIncluirModulo";
            this.btnIncluirModulo.Sabre.IndiceGlobalizacao = null;
            this.btnIncluirModulo.Size = new System.Drawing.Size(54, 54);
            this.btnIncluirModulo.TabIndex = 27;
            this.toolTipConfiguracoes.SetToolTip(this.btnIncluirModulo, "Incluir um novo modulo para o sistema.");
            this.btnIncluirModulo.UseVisualStyleBackColor = true;
            this.btnIncluirModulo.Valor = "";
            this.btnIncluirModulo.ValorInteiro = 0;
            this.btnIncluirModulo.Click += new System.EventHandler(this.btnIncluirModulo_Click);
            // 
            // btnEditarParametro
            // 
            this.btnEditarParametro.ID = "32476968";
            this.btnEditarParametro.Image = global::TortaFen.Properties.Resources.editar;
            this.btnEditarParametro.Location = new System.Drawing.Point(65, 401);
            this.btnEditarParametro.Marcado = false;
            this.btnEditarParametro.Name = "btnEditarParametro";
            this.btnEditarParametro.Nome = "btnEditarParametro";
            this.btnEditarParametro.Sabre.IndiceGlobalizacao = null;
            this.btnEditarParametro.Size = new System.Drawing.Size(37, 40);
            this.btnEditarParametro.TabIndex = 24;
            this.btnEditarParametro.UseVisualStyleBackColor = true;
            this.btnEditarParametro.Valor = "";
            this.btnEditarParametro.ValorInteiro = 0;
            this.btnEditarParametro.Click += new System.EventHandler(this.btnEditarParametro_Click);
            // 
            // btnExcluirParametro
            // 
            this.btnExcluirParametro.ID = "56737218";
            this.btnExcluirParametro.Image = global::TortaFen.Properties.Resources.editdelete;
            this.btnExcluirParametro.Location = new System.Drawing.Point(65, 447);
            this.btnExcluirParametro.Marcado = false;
            this.btnExcluirParametro.Name = "btnExcluirParametro";
            this.btnExcluirParametro.Nome = "btnRemove";
            this.btnExcluirParametro.Sabre.IndiceGlobalizacao = null;
            this.btnExcluirParametro.Size = new System.Drawing.Size(37, 40);
            this.btnExcluirParametro.TabIndex = 22;
            this.btnExcluirParametro.UseVisualStyleBackColor = true;
            this.btnExcluirParametro.Valor = "";
            this.btnExcluirParametro.ValorInteiro = 0;
            // 
            // btnAdicionarParametro
            // 
            this.btnAdicionarParametro.ID = "32476968";
            this.btnAdicionarParametro.Image = global::TortaFen.Properties.Resources.edit_add;
            this.btnAdicionarParametro.Location = new System.Drawing.Point(65, 355);
            this.btnAdicionarParametro.Marcado = false;
            this.btnAdicionarParametro.Name = "btnAdicionarParametro";
            this.btnAdicionarParametro.Nome = "btnAdicionarParametro";
            this.btnAdicionarParametro.Sabre.IndiceGlobalizacao = null;
            this.btnAdicionarParametro.Size = new System.Drawing.Size(37, 40);
            this.btnAdicionarParametro.TabIndex = 21;
            this.btnAdicionarParametro.UseVisualStyleBackColor = true;
            this.btnAdicionarParametro.Valor = "";
            this.btnAdicionarParametro.ValorInteiro = 0;
            this.btnAdicionarParametro.Click += new System.EventHandler(this.btnAdicionarParametro_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.ID = "56737218";
            this.btnRemove.Image = global::TortaFen.Properties.Resources.editdelete;
            this.btnRemove.Location = new System.Drawing.Point(64, 249);
            this.btnRemove.Marcado = false;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Nome = "btnRemove";
            this.btnRemove.Sabre.IndiceGlobalizacao = null;
            this.btnRemove.Size = new System.Drawing.Size(37, 40);
            this.btnRemove.TabIndex = 10;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Valor = "";
            this.btnRemove.ValorInteiro = 0;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.ID = "32311939";
            this.btnAdd.Image = global::TortaFen.Properties.Resources.edit_add;
            this.btnAdd.Location = new System.Drawing.Point(64, 195);
            this.btnAdd.Marcado = false;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Nome = "btnAdd";
            this.btnAdd.Sabre.IndiceGlobalizacao = null;
            this.btnAdd.Size = new System.Drawing.Size(37, 40);
            this.btnAdd.TabIndex = 9;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Valor = "";
            this.btnAdd.ValorInteiro = 0;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblVersao
            // 
            this.lblVersao.AutoSize = true;
            this.lblVersao.ID = null;
            this.lblVersao.Indice = "56";
            this.lblVersao.Location = new System.Drawing.Point(333, 42);
            this.lblVersao.Marcado = false;
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Nome = "lblVersao";
            this.lblVersao.Sabre.IndiceGlobalizacao = "56";
            this.lblVersao.Size = new System.Drawing.Size(50, 13);
            this.lblVersao.TabIndex = 29;
            this.lblVersao.Text = "Versão";
            this.lblVersao.Valor = "Versão";
            this.lblVersao.ValorInteiro = 0;
            // 
            // txtVersao
            // 
            this.txtVersao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVersao.Conteudo = null;
            this.txtVersao.ID = null;
            this.txtVersao.Location = new System.Drawing.Point(378, 36);
            this.txtVersao.Marcado = false;
            this.txtVersao.Name = "txtVersao";
            this.txtVersao.Nome = "txtVersao";
            this.txtVersao.Size = new System.Drawing.Size(215, 20);
            this.txtVersao.TabIndex = 30;
            this.txtVersao.Valor = "";
            this.txtVersao.ValorInteiro = 0;
            // 
            // PainelPropriedadesAplicacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtVersao);
            this.Controls.Add(this.lblVersao);
            this.Controls.Add(this.btnExcluirModulo);
            this.Controls.Add(this.btnIncluirModulo);
            this.Controls.Add(this.cbxModulos);
            this.Controls.Add(this.lblModulos);
            this.Controls.Add(this.btnEditarParametro);
            this.Controls.Add(this.dgvParametros);
            this.Controls.Add(this.btnExcluirParametro);
            this.Controls.Add(this.btnAdicionarParametro);
            this.Controls.Add(this.dgvAssemblies);
            this.Controls.Add(this.cbxCultura);
            this.Controls.Add(this.btnArquivoConfSrv);
            this.Controls.Add(this.cbxConexao);
            this.Controls.Add(this.lblConexao);
            this.Controls.Add(this.txtArquivoConfigSrv);
            this.Controls.Add(this.lblConfApp);
            this.Controls.Add(this.lblAssemblies);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCaminhoAplicacao);
            this.Controls.Add(this.lblCaminhoApp);
            this.Controls.Add(this.cbkRemoto);
            this.Controls.Add(this.lblNomeApp);
            this.Controls.Add(this.txtCaminhoAplicacao);
            this.Controls.Add(this.txtNomeAplicacao);
            this.Controls.Add(this.lblCultura);
            this.Name = "PainelPropriedadesAplicacao";
            this.Size = new System.Drawing.Size(644, 503);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssemblies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assemblySistemaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParametros)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parametroAplicacaoBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog ofdCaminho;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel lblCultura;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtNomeAplicacao;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtCaminhoAplicacao;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel lblNomeApp;
        private SabreFramework.Apresentacao.Win.Controles.SbCheckBox cbkRemoto;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel lblCaminhoApp;
        private SabreFramework.Apresentacao.Win.Controles.SbSimpleButton btnCaminhoAplicacao;
        private SabreFramework.Apresentacao.Win.Controles.SbSimpleButton btnAdd;
        private SabreFramework.Apresentacao.Win.Controles.SbSimpleButton btnRemove;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel lblAssemblies;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel lblConfApp;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtArquivoConfigSrv;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel lblConexao;
        private SabreFramework.Apresentacao.Win.Controles.SbComboBox cbxConexao;
        private SabreFramework.Apresentacao.Win.Controles.SbSimpleButton btnArquivoConfSrv;
        private SabreFramework.Apresentacao.Win.Controles.SbComboBox cbxCultura;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.DataGridView dgvAssemblies;
        private System.Windows.Forms.DataGridViewTextBoxColumn nomeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn estaNoClienteDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn estaNoServerDataGridViewCheckBoxColumn;
        private System.Windows.Forms.BindingSource assemblySistemaBindingSource;
        private SabreFramework.Apresentacao.Win.Controles.SbSimpleButton btnAdicionarParametro;
        private SabreFramework.Apresentacao.Win.Controles.SbSimpleButton btnExcluirParametro;
        private System.Windows.Forms.DataGridView dgvParametros;
        private System.Windows.Forms.DataGridViewTextBoxColumn nomeDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn descricaoDataGridViewTextBoxColumn;
        private System.Windows.Forms.BindingSource parametroAplicacaoBindingSource;
        private SabreFramework.Apresentacao.Win.Controles.SbSimpleButton btnEditarParametro;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel lblModulos;
        private SabreFramework.Apresentacao.Win.Controles.SbComboBox cbxModulos;
        private SabreFramework.Apresentacao.Win.Controles.SbSimpleButton btnIncluirModulo;
        private System.Windows.Forms.ToolTip toolTipConfiguracoes;
        private SabreFramework.Apresentacao.Win.Controles.SbSimpleButton btnExcluirModulo;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel lblVersao;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtVersao;
    }
}
