namespace MivoZa.CIH_WinForms.Movimentações {
    partial class FormBaixaRetornoPagamento {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.metroLabel11 = new MetroFramework.Controls.MetroLabel();
            this.txtQtdTotal = new MetroFramework.Controls.MetroLabel();
            this.metroLabel9 = new MetroFramework.Controls.MetroLabel();
            this.txtValorTotal = new MetroFramework.Controls.MetroLabel();
            this.txtDescricaoTotalizador = new MetroFramework.Controls.MetroLabel();
            this.bBuscarDiretorio = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblQuintoBotao = new System.Windows.Forms.Label();
            this.lblQuartoBotao = new System.Windows.Forms.Label();
            this.lblSegundoBotao = new System.Windows.Forms.Label();
            this.lblTerceiroBotao = new System.Windows.Forms.Label();
            this.lblPrimeiroBotao = new System.Windows.Forms.Label();
            this.bSair = new System.Windows.Forms.Button();
            this.bDescontarTitulos = new System.Windows.Forms.Button();
            this.bBaixarTitulos = new System.Windows.Forms.Button();
            this.bAbrirArquivo = new System.Windows.Forms.Button();
            this.bVisualizar = new System.Windows.Forms.Button();
            this.lblArquiv = new MetroFramework.Controls.MetroLabel();
            this.txtDiretorioArquivo = new System.Windows.Forms.TextBox();
            this.txtDescricaoConfiguracao = new System.Windows.Forms.TextBox();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.txtCodigoConfiguracao = new System.Windows.Forms.TextBox();
            this.gridBoletos = new MetroFramework.Controls.MetroGrid();
            this.Objeto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.X = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.StatusTitulo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodigoOcorrencia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ocorrencia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataOcorrencia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Documento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NossoNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cliente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Vencimento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Valor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBoletos)).BeginInit();
            this.SuspendLayout();
            // 
            // metroLabel11
            // 
            this.metroLabel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            this.metroLabel11.FontSize = MetroFramework.MetroLabelSize.Small;
            this.metroLabel11.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel11.ForeColor = System.Drawing.Color.White;
            this.metroLabel11.Location = new System.Drawing.Point(426, 415);
            this.metroLabel11.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.metroLabel11.Name = "metroLabel11";
            this.metroLabel11.Size = new System.Drawing.Size(83, 27);
            this.metroLabel11.TabIndex = 165;
            this.metroLabel11.Text = "Quantidade:";
            this.metroLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.metroLabel11.UseCustomBackColor = true;
            this.metroLabel11.UseCustomForeColor = true;
            // 
            // txtQtdTotal
            // 
            this.txtQtdTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            this.txtQtdTotal.FontSize = MetroFramework.MetroLabelSize.Small;
            this.txtQtdTotal.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.txtQtdTotal.ForeColor = System.Drawing.Color.White;
            this.txtQtdTotal.Location = new System.Drawing.Point(509, 415);
            this.txtQtdTotal.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.txtQtdTotal.Name = "txtQtdTotal";
            this.txtQtdTotal.Size = new System.Drawing.Size(83, 27);
            this.txtQtdTotal.TabIndex = 164;
            this.txtQtdTotal.Text = "0";
            this.txtQtdTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtQtdTotal.UseCustomBackColor = true;
            this.txtQtdTotal.UseCustomForeColor = true;
            // 
            // metroLabel9
            // 
            this.metroLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            this.metroLabel9.FontSize = MetroFramework.MetroLabelSize.Small;
            this.metroLabel9.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel9.ForeColor = System.Drawing.Color.White;
            this.metroLabel9.Location = new System.Drawing.Point(592, 415);
            this.metroLabel9.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.metroLabel9.Name = "metroLabel9";
            this.metroLabel9.Size = new System.Drawing.Size(83, 27);
            this.metroLabel9.TabIndex = 163;
            this.metroLabel9.Text = "Valores:";
            this.metroLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.metroLabel9.UseCustomBackColor = true;
            this.metroLabel9.UseCustomForeColor = true;
            // 
            // txtValorTotal
            // 
            this.txtValorTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            this.txtValorTotal.FontSize = MetroFramework.MetroLabelSize.Small;
            this.txtValorTotal.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.txtValorTotal.ForeColor = System.Drawing.Color.White;
            this.txtValorTotal.Location = new System.Drawing.Point(675, 415);
            this.txtValorTotal.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.txtValorTotal.Name = "txtValorTotal";
            this.txtValorTotal.Size = new System.Drawing.Size(133, 27);
            this.txtValorTotal.TabIndex = 162;
            this.txtValorTotal.Text = "0,00";
            this.txtValorTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtValorTotal.UseCustomBackColor = true;
            this.txtValorTotal.UseCustomForeColor = true;
            // 
            // txtDescricaoTotalizador
            // 
            this.txtDescricaoTotalizador.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            this.txtDescricaoTotalizador.FontSize = MetroFramework.MetroLabelSize.Small;
            this.txtDescricaoTotalizador.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.txtDescricaoTotalizador.ForeColor = System.Drawing.Color.White;
            this.txtDescricaoTotalizador.Location = new System.Drawing.Point(7, 415);
            this.txtDescricaoTotalizador.Margin = new System.Windows.Forms.Padding(3, 0, 3, 15);
            this.txtDescricaoTotalizador.Name = "txtDescricaoTotalizador";
            this.txtDescricaoTotalizador.Size = new System.Drawing.Size(801, 27);
            this.txtDescricaoTotalizador.TabIndex = 161;
            this.txtDescricaoTotalizador.Text = "Total de Liquidações";
            this.txtDescricaoTotalizador.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtDescricaoTotalizador.UseCustomBackColor = true;
            this.txtDescricaoTotalizador.UseCustomForeColor = true;
            // 
            // bBuscarDiretorio
            // 
            this.bBuscarDiretorio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            this.bBuscarDiretorio.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            this.bBuscarDiretorio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bBuscarDiretorio.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bBuscarDiretorio.ForeColor = System.Drawing.Color.White;
            this.bBuscarDiretorio.Location = new System.Drawing.Point(785, 83);
            this.bBuscarDiretorio.Name = "bBuscarDiretorio";
            this.bBuscarDiretorio.Size = new System.Drawing.Size(27, 27);
            this.bBuscarDiretorio.TabIndex = 160;
            this.bBuscarDiretorio.Text = "...";
            this.bBuscarDiretorio.UseVisualStyleBackColor = false;
            this.bBuscarDiretorio.Click += new System.EventHandler(this.bBuscarDiretorio_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.bSair);
            this.panel1.Controls.Add(this.bDescontarTitulos);
            this.panel1.Controls.Add(this.bBaixarTitulos);
            this.panel1.Controls.Add(this.bAbrirArquivo);
            this.panel1.Controls.Add(this.bVisualizar);
            this.panel1.Location = new System.Drawing.Point(-9, 457);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(834, 70);
            this.panel1.TabIndex = 159;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(172)))));
            this.panel2.Controls.Add(this.lblQuintoBotao);
            this.panel2.Controls.Add(this.lblQuartoBotao);
            this.panel2.Controls.Add(this.lblSegundoBotao);
            this.panel2.Controls.Add(this.lblTerceiroBotao);
            this.panel2.Controls.Add(this.lblPrimeiroBotao);
            this.panel2.Location = new System.Drawing.Point(0, 52);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(922, 18);
            this.panel2.TabIndex = 88;
            // 
            // lblQuintoBotao
            // 
            this.lblQuintoBotao.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(172)))));
            this.lblQuintoBotao.ForeColor = System.Drawing.Color.White;
            this.lblQuintoBotao.Location = new System.Drawing.Point(354, 1);
            this.lblQuintoBotao.Name = "lblQuintoBotao";
            this.lblQuintoBotao.Size = new System.Drawing.Size(80, 13);
            this.lblQuintoBotao.TabIndex = 92;
            this.lblQuintoBotao.Text = " F5";
            this.lblQuintoBotao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblQuartoBotao
            // 
            this.lblQuartoBotao.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(172)))));
            this.lblQuartoBotao.ForeColor = System.Drawing.Color.White;
            this.lblQuartoBotao.Location = new System.Drawing.Point(265, 1);
            this.lblQuartoBotao.Name = "lblQuartoBotao";
            this.lblQuartoBotao.Size = new System.Drawing.Size(80, 13);
            this.lblQuartoBotao.TabIndex = 90;
            this.lblQuartoBotao.Text = " F4";
            this.lblQuartoBotao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSegundoBotao
            // 
            this.lblSegundoBotao.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(172)))));
            this.lblSegundoBotao.ForeColor = System.Drawing.Color.White;
            this.lblSegundoBotao.Location = new System.Drawing.Point(93, 1);
            this.lblSegundoBotao.Name = "lblSegundoBotao";
            this.lblSegundoBotao.Size = new System.Drawing.Size(80, 13);
            this.lblSegundoBotao.TabIndex = 5;
            this.lblSegundoBotao.Text = " F2";
            this.lblSegundoBotao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTerceiroBotao
            // 
            this.lblTerceiroBotao.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(172)))));
            this.lblTerceiroBotao.ForeColor = System.Drawing.Color.White;
            this.lblTerceiroBotao.Location = new System.Drawing.Point(179, 1);
            this.lblTerceiroBotao.Name = "lblTerceiroBotao";
            this.lblTerceiroBotao.Size = new System.Drawing.Size(80, 13);
            this.lblTerceiroBotao.TabIndex = 4;
            this.lblTerceiroBotao.Text = " F3";
            this.lblTerceiroBotao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPrimeiroBotao
            // 
            this.lblPrimeiroBotao.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(172)))));
            this.lblPrimeiroBotao.ForeColor = System.Drawing.Color.White;
            this.lblPrimeiroBotao.Location = new System.Drawing.Point(7, 1);
            this.lblPrimeiroBotao.Name = "lblPrimeiroBotao";
            this.lblPrimeiroBotao.Size = new System.Drawing.Size(80, 13);
            this.lblPrimeiroBotao.TabIndex = 3;
            this.lblPrimeiroBotao.Text = " F1";
            this.lblPrimeiroBotao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bSair
            // 
            this.bSair.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bSair.FlatAppearance.BorderSize = 0;
            this.bSair.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(172)))));
            this.bSair.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(172)))));
            this.bSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSair.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSair.ForeColor = System.Drawing.Color.White;
            this.bSair.Location = new System.Drawing.Point(351, 3);
            this.bSair.Name = "bSair";
            this.bSair.Size = new System.Drawing.Size(80, 50);
            this.bSair.TabIndex = 93;
            this.bSair.Text = "Sair";
            this.bSair.UseVisualStyleBackColor = true;
            this.bSair.Click += new System.EventHandler(this.bSair_Click);
            // 
            // bDescontarTitulos
            // 
            this.bDescontarTitulos.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bDescontarTitulos.FlatAppearance.BorderSize = 0;
            this.bDescontarTitulos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(172)))));
            this.bDescontarTitulos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(172)))));
            this.bDescontarTitulos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bDescontarTitulos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDescontarTitulos.ForeColor = System.Drawing.Color.White;
            this.bDescontarTitulos.Location = new System.Drawing.Point(179, 3);
            this.bDescontarTitulos.Name = "bDescontarTitulos";
            this.bDescontarTitulos.Size = new System.Drawing.Size(80, 50);
            this.bDescontarTitulos.TabIndex = 9;
            this.bDescontarTitulos.Text = "Descontar Titulos";
            this.bDescontarTitulos.UseVisualStyleBackColor = true;
            this.bDescontarTitulos.Click += new System.EventHandler(this.bDescontarTitulos_Click);
            // 
            // bBaixarTitulos
            // 
            this.bBaixarTitulos.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bBaixarTitulos.FlatAppearance.BorderSize = 0;
            this.bBaixarTitulos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(172)))));
            this.bBaixarTitulos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(172)))));
            this.bBaixarTitulos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bBaixarTitulos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bBaixarTitulos.ForeColor = System.Drawing.Color.White;
            this.bBaixarTitulos.Location = new System.Drawing.Point(93, 3);
            this.bBaixarTitulos.Name = "bBaixarTitulos";
            this.bBaixarTitulos.Size = new System.Drawing.Size(80, 50);
            this.bBaixarTitulos.TabIndex = 8;
            this.bBaixarTitulos.Text = "Baixar Titulos";
            this.bBaixarTitulos.UseVisualStyleBackColor = true;
            this.bBaixarTitulos.Click += new System.EventHandler(this.bBaixarTitulos_Click);
            // 
            // bAbrirArquivo
            // 
			this.bAbrirArquivo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(( (int)(((byte)(128)))), ( (int)(((byte)(255)))), ( (int)(((byte)(255)))));
            this.bAbrirArquivo.FlatAppearance.BorderSize = 0;
            this.bAbrirArquivo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(( (int)(((byte)(0)))), ( (int)(((byte)(104)))), ( (int)(((byte)(172)))));
            this.bAbrirArquivo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(( (int)(((byte)(0)))), ( (int)(((byte)(104)))), ( (int)(((byte)(172)))));
            this.bAbrirArquivo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bAbrirArquivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bAbrirArquivo.ForeColor = System.Drawing.Color.White;
            this.bAbrirArquivo.Location = new System.Drawing.Point(7, 3);
            this.bAbrirArquivo.Name = "bAbrirArquivo";
            this.bAbrirArquivo.Size = new System.Drawing.Size(80, 50);
            this.bAbrirArquivo.TabIndex = 7;
            this.bAbrirArquivo.Text = "Abrir Arquivo";
            this.bAbrirArquivo.UseVisualStyleBackColor = true;
            this.bAbrirArquivo.Click += new System.EventHandler(this.bAbrirArquivo_Click);
            // 
            // bVisualizar
            // 
            this.bVisualizar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.bVisualizar.FlatAppearance.BorderSize = 0;
            this.bVisualizar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bVisualizar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bVisualizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bVisualizar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bVisualizar.ForeColor = System.Drawing.Color.White;
            this.bVisualizar.Location = new System.Drawing.Point(268, 3);
            this.bVisualizar.Name = "bVisualizar";
            this.bVisualizar.Size = new System.Drawing.Size(80, 50);
            this.bVisualizar.TabIndex = 91;
            this.bVisualizar.Text = "Visualizar";
            this.bVisualizar.UseVisualStyleBackColor = true;
            this.bVisualizar.Click += new System.EventHandler(this.bVisualizar_Click);
            // 
            // lblArquiv
            // 
            this.lblArquiv.AutoSize = true;
            this.lblArquiv.Location = new System.Drawing.Point(437, 61);
            this.lblArquiv.Name = "lblArquiv";
            this.lblArquiv.Size = new System.Drawing.Size(125, 19);
            this.lblArquiv.TabIndex = 158;
            this.lblArquiv.Text = "Arquivo de Retorno";
            // 
            // txtDiretorioArquivo
            // 
            this.txtDiretorioArquivo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDiretorioArquivo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiretorioArquivo.Location = new System.Drawing.Point(437, 83);
            this.txtDiretorioArquivo.Margin = new System.Windows.Forms.Padding(15, 3, 15, 15);
            this.txtDiretorioArquivo.Name = "txtDiretorioArquivo";
            this.txtDiretorioArquivo.Size = new System.Drawing.Size(350, 27);
            this.txtDiretorioArquivo.TabIndex = 154;
            // 
            // txtDescricaoConfiguracao
            // 
            this.txtDescricaoConfiguracao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescricaoConfiguracao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescricaoConfiguracao.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescricaoConfiguracao.Location = new System.Drawing.Point(161, 83);
            this.txtDescricaoConfiguracao.Margin = new System.Windows.Forms.Padding(15, 3, 15, 15);
            this.txtDescricaoConfiguracao.Name = "txtDescricaoConfiguracao";
            this.txtDescricaoConfiguracao.ReadOnly = true;
            this.txtDescricaoConfiguracao.Size = new System.Drawing.Size(246, 27);
            this.txtDescricaoConfiguracao.TabIndex = 157;
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.Location = new System.Drawing.Point(12, 61);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(88, 19);
            this.metroLabel3.TabIndex = 156;
            this.metroLabel3.Text = "Configuração";
            // 
            // txtCodigoConfiguracao
            // 
            this.txtCodigoConfiguracao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCodigoConfiguracao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodigoConfiguracao.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodigoConfiguracao.Location = new System.Drawing.Point(12, 83);
            this.txtCodigoConfiguracao.Margin = new System.Windows.Forms.Padding(15, 3, 15, 15);
            this.txtCodigoConfiguracao.Name = "txtCodigoConfiguracao";
            this.txtCodigoConfiguracao.Size = new System.Drawing.Size(119, 27);
            this.txtCodigoConfiguracao.TabIndex = 153;
            this.txtCodigoConfiguracao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodigoConfiguracao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigoConfiguracao_KeyDown);
            // 
            // gridBoletos
            // 
            this.gridBoletos.AllowUserToAddRows = false;
            this.gridBoletos.AllowUserToDeleteRows = false;
            this.gridBoletos.AllowUserToResizeRows = false;
            this.gridBoletos.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gridBoletos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridBoletos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridBoletos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridBoletos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridBoletos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridBoletos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Objeto,
            this.X,
            this.StatusTitulo,
            this.CodigoOcorrencia,
            this.Ocorrencia,
            this.DataOcorrencia,
            this.Documento,
            this.NossoNumero,
            this.Cliente,
            this.Vencimento,
            this.Valor});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(136, 136, 136);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridBoletos.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridBoletos.EnableHeadersVisualStyles = false;
            this.gridBoletos.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridBoletos.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gridBoletos.Location = new System.Drawing.Point(8, 115);
            this.gridBoletos.Name = "gridBoletos";
            this.gridBoletos.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridBoletos.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridBoletos.RowHeadersWidth = 51;
            this.gridBoletos.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridBoletos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridBoletos.Size = new System.Drawing.Size(801, 297);
            this.gridBoletos.TabIndex = 155;
            this.gridBoletos.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridBoletos_CellContentClick);
            this.gridBoletos.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridBoletos_CellContentDoubleClick);
            // 
            // Objeto
            // 
            this.Objeto.HeaderText = "Objeto";
            this.Objeto.MinimumWidth = 6;
            this.Objeto.Name = "Objeto";
            this.Objeto.Visible = false;
            this.Objeto.Width = 125;
            // 
            // X
            // 
            this.X.HeaderText = "X";
            this.X.MinimumWidth = 6;
            this.X.Name = "X";
            this.X.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.X.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.X.Width = 20;
            // 
            // StatusTitulo
            // 
            this.StatusTitulo.HeaderText = "Status do Titulo";
            this.StatusTitulo.MinimumWidth = 6;
            this.StatusTitulo.Name = "StatusTitulo";
            this.StatusTitulo.ReadOnly = true;
            this.StatusTitulo.Width = 120;
            // 
            // CodigoOcorrencia
            // 
            this.CodigoOcorrencia.HeaderText = "Código Ocorrência";
            this.CodigoOcorrencia.MinimumWidth = 6;
            this.CodigoOcorrencia.Name = "CodigoOcorrencia";
            this.CodigoOcorrencia.ReadOnly = true;
            this.CodigoOcorrencia.Visible = false;
            this.CodigoOcorrencia.Width = 125;
            // 
            // Ocorrencia
            // 
            this.Ocorrencia.HeaderText = "Ocorrência";
            this.Ocorrencia.MinimumWidth = 6;
            this.Ocorrencia.Name = "Ocorrencia";
            this.Ocorrencia.ReadOnly = true;
            this.Ocorrencia.Width = 120;
            // 
            // DataOcorrencia
            // 
            this.DataOcorrencia.HeaderText = "Data Ocorrência";
            this.DataOcorrencia.MinimumWidth = 6;
            this.DataOcorrencia.Name = "DataOcorrencia";
            this.DataOcorrencia.ReadOnly = true;
            this.DataOcorrencia.Width = 120;
            // 
            // Documento
            // 
            this.Documento.HeaderText = "Documento";
            this.Documento.MinimumWidth = 6;
            this.Documento.Name = "Documento";
            this.Documento.ReadOnly = true;
            this.Documento.Width = 90;
            // 
            // NossoNumero
            // 
            this.NossoNumero.HeaderText = "Nosso Número";
            this.NossoNumero.MinimumWidth = 6;
            this.NossoNumero.Name = "NossoNumero";
            this.NossoNumero.ReadOnly = true;
            this.NossoNumero.Width = 110;
            // 
            // Cliente
            // 
            this.Cliente.HeaderText = "Cliente";
            this.Cliente.MinimumWidth = 6;
            this.Cliente.Name = "Cliente";
            this.Cliente.ReadOnly = true;
            this.Cliente.Width = 200;
            // 
            // Vencimento
            // 
            this.Vencimento.HeaderText = "Vencimento";
            this.Vencimento.MinimumWidth = 6;
            this.Vencimento.Name = "Vencimento";
            this.Vencimento.ReadOnly = true;
            this.Vencimento.Width = 70;
            // 
            // Valor
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Valor.DefaultCellStyle = dataGridViewCellStyle4;
            this.Valor.HeaderText = "Valor";
            this.Valor.MinimumWidth = 6;
            this.Valor.Name = "Valor";
            this.Valor.ReadOnly = true;
            this.Valor.Width = 90;
            // 
            // FormBaixaRetornoPagamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(816, 529);
            this.Controls.Add(this.metroLabel11);
            this.Controls.Add(this.txtQtdTotal);
            this.Controls.Add(this.metroLabel9);
            this.Controls.Add(this.txtValorTotal);
            this.Controls.Add(this.txtDescricaoTotalizador);
            this.Controls.Add(this.bBuscarDiretorio);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblArquiv);
            this.Controls.Add(this.txtDiretorioArquivo);
            this.Controls.Add(this.txtDescricaoConfiguracao);
            this.Controls.Add(this.metroLabel3);
            this.Controls.Add(this.txtCodigoConfiguracao);
            this.Controls.Add(this.gridBoletos);
            this.KeyPreview = true;
            this.Name = "FormBaixaRetornoPagamento";
            this.Text = "Baixa Retorno Pagamento";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBaixaRetorno_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridBoletos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private MetroFramework.Controls.MetroLabel metroLabel11;
        private MetroFramework.Controls.MetroLabel txtQtdTotal;
        private MetroFramework.Controls.MetroLabel metroLabel9;
        private MetroFramework.Controls.MetroLabel txtValorTotal;
        private MetroFramework.Controls.MetroLabel txtDescricaoTotalizador;
        private System.Windows.Forms.Button bBuscarDiretorio;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblQuintoBotao;
        private System.Windows.Forms.Label lblQuartoBotao;
        private System.Windows.Forms.Label lblSegundoBotao;
        private System.Windows.Forms.Label lblTerceiroBotao;
        private System.Windows.Forms.Label lblPrimeiroBotao;
        private System.Windows.Forms.Button bSair;
        private System.Windows.Forms.Button bDescontarTitulos;
        private System.Windows.Forms.Button bBaixarTitulos;
        private System.Windows.Forms.Button bAbrirArquivo;
        private System.Windows.Forms.Button bVisualizar;
        private MetroFramework.Controls.MetroLabel lblArquiv;
        private System.Windows.Forms.TextBox txtDiretorioArquivo;
        private System.Windows.Forms.TextBox txtDescricaoConfiguracao;
        private MetroFramework.Controls.MetroLabel metroLabel3;
        private System.Windows.Forms.TextBox txtCodigoConfiguracao;
        private MetroFramework.Controls.MetroGrid gridBoletos;
        private System.Windows.Forms.DataGridViewTextBoxColumn Objeto;
        private System.Windows.Forms.DataGridViewCheckBoxColumn X;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusTitulo;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodigoOcorrencia;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ocorrencia;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataOcorrencia;
        private System.Windows.Forms.DataGridViewTextBoxColumn Documento;
        private System.Windows.Forms.DataGridViewTextBoxColumn NossoNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cliente;
        private System.Windows.Forms.DataGridViewTextBoxColumn Vencimento;
        private System.Windows.Forms.DataGridViewTextBoxColumn Valor;
    }
}
