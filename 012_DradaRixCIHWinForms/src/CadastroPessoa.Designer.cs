namespace DradaRix.CIH_WinForms
{
    partial class CadastroPessoa
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDtNascimento = new System.Windows.Forms.Label();
            this.txtNome = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblTipo = new System.Windows.Forms.Label();
            this.cboTipoPessoa = new System.Windows.Forms.ComboBox();
            this.mskCPF = new System.Windows.Forms.MaskedTextBox();
            this.lblCPF = new System.Windows.Forms.Label();
            this.cboSexo = new System.Windows.Forms.ComboBox();
            this.lblSexo = new System.Windows.Forms.Label();
            this.mskCNPJ = new System.Windows.Forms.MaskedTextBox();
            this.lblCNPJ = new System.Windows.Forms.Label();
            this.txtNomeFantasia = new System.Windows.Forms.TextBox();
            this.lblNomeFantasia = new System.Windows.Forms.Label();
            this.mskDtNascimento = new System.Windows.Forms.MaskedTextBox();
            this.tabControlEndTel = new System.Windows.Forms.TabControl();
            this.tabPageEnderecos = new System.Windows.Forms.TabPage();
            this.cadastroEndereco1 = new DradaRix.CIH_WinForms.CadastroEndereco();
            this.tabPageTelefones = new System.Windows.Forms.TabPage();
            this.cadastroTelefone1 = new DradaRix.CIH_WinForms.CadastroTelefone();
            this.btnPesquisaPessoa = new System.Windows.Forms.Button();
            this.gpbDadosPessoa = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodigoPessoa = new System.Windows.Forms.TextBox();
            this.grbPessoaJuridica = new System.Windows.Forms.GroupBox();
            this.grbPessoaFisica = new System.Windows.Forms.GroupBox();
            this.tabControlEndTel.SuspendLayout();
            this.tabPageEnderecos.SuspendLayout();
            this.tabPageTelefones.SuspendLayout();
            this.gpbDadosPessoa.SuspendLayout();
            this.grbPessoaJuridica.SuspendLayout();
            this.grbPessoaFisica.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDtNascimento
            // 
            this.lblDtNascimento.AutoSize = true;
            this.lblDtNascimento.Location = new System.Drawing.Point(443, 47);
            this.lblDtNascimento.Name = "lblDtNascimento";
            this.lblDtNascimento.Size = new System.Drawing.Size(92, 13);
            this.lblDtNascimento.TabIndex = 2;
            this.lblDtNascimento.Text = "Data Nascimento:";
            // 
            // txtNome
            // 
            this.txtNome.BackColor = System.Drawing.SystemColors.Window;
            this.txtNome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNome.Location = new System.Drawing.Point(147, 19);
            this.txtNome.MaxLength = 100;
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(351, 20);
            this.txtNome.TabIndex = 2;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(6, 48);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(35, 13);
            this.lblEmail.TabIndex = 6;
            this.lblEmail.Text = "Email:";
            // 
            // txtEmail
            // 
            this.txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmail.Location = new System.Drawing.Point(50, 45);
            this.txtEmail.MaxLength = 100;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(316, 20);
            this.txtEmail.TabIndex = 4;
            // 
            // lblTipo
            // 
            this.lblTipo.AutoSize = true;
            this.lblTipo.Location = new System.Drawing.Point(504, 22);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new System.Drawing.Size(31, 13);
            this.lblTipo.TabIndex = 8;
            this.lblTipo.Text = "Tipo:";
            // 
            // cboTipoPessoa
            // 
            this.cboTipoPessoa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipoPessoa.FormattingEnabled = true;
            this.cboTipoPessoa.Location = new System.Drawing.Point(541, 18);
            this.cboTipoPessoa.Name = "cboTipoPessoa";
            this.cboTipoPessoa.Size = new System.Drawing.Size(65, 21);
            this.cboTipoPessoa.TabIndex = 3;
            this.cboTipoPessoa.SelectedIndexChanged += new System.EventHandler(this.cboTipoPessoa_SelectedIndexChanged);
            // 
            // mskCPF
            // 
            this.mskCPF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mskCPF.Location = new System.Drawing.Point(65, 46);
            this.mskCPF.Mask = "000.000.000-00";
            this.mskCPF.Name = "mskCPF";
            this.mskCPF.Size = new System.Drawing.Size(83, 20);
            this.mskCPF.TabIndex = 7;
            this.mskCPF.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // lblCPF
            // 
            this.lblCPF.AutoSize = true;
            this.lblCPF.Location = new System.Drawing.Point(6, 49);
            this.lblCPF.Name = "lblCPF";
            this.lblCPF.Size = new System.Drawing.Size(30, 13);
            this.lblCPF.TabIndex = 16;
            this.lblCPF.Text = "CPF:";
            // 
            // cboSexo
            // 
            this.cboSexo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSexo.FormattingEnabled = true;
            this.cboSexo.Location = new System.Drawing.Point(65, 16);
            this.cboSexo.Name = "cboSexo";
            this.cboSexo.Size = new System.Drawing.Size(72, 21);
            this.cboSexo.TabIndex = 6;
            // 
            // lblSexo
            // 
            this.lblSexo.AutoSize = true;
            this.lblSexo.Location = new System.Drawing.Point(6, 20);
            this.lblSexo.Name = "lblSexo";
            this.lblSexo.Size = new System.Drawing.Size(34, 13);
            this.lblSexo.TabIndex = 12;
            this.lblSexo.Text = "Sexo:";
            // 
            // mskCNPJ
            // 
            this.mskCNPJ.Location = new System.Drawing.Point(96, 46);
            this.mskCNPJ.Mask = "00.000.000/0000-00";
            this.mskCNPJ.Name = "mskCNPJ";
            this.mskCNPJ.Size = new System.Drawing.Size(100, 20);
            this.mskCNPJ.TabIndex = 9;
            this.mskCNPJ.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // lblCNPJ
            // 
            this.lblCNPJ.AutoSize = true;
            this.lblCNPJ.Location = new System.Drawing.Point(9, 49);
            this.lblCNPJ.Name = "lblCNPJ";
            this.lblCNPJ.Size = new System.Drawing.Size(37, 13);
            this.lblCNPJ.TabIndex = 18;
            this.lblCNPJ.Text = "CNPJ:";
            // 
            // txtNomeFantasia
            // 
            this.txtNomeFantasia.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNomeFantasia.Location = new System.Drawing.Point(96, 16);
            this.txtNomeFantasia.MaxLength = 100;
            this.txtNomeFantasia.Name = "txtNomeFantasia";
            this.txtNomeFantasia.Size = new System.Drawing.Size(311, 20);
            this.txtNomeFantasia.TabIndex = 8;
            // 
            // lblNomeFantasia
            // 
            this.lblNomeFantasia.AutoSize = true;
            this.lblNomeFantasia.Location = new System.Drawing.Point(9, 19);
            this.lblNomeFantasia.Name = "lblNomeFantasia";
            this.lblNomeFantasia.Size = new System.Drawing.Size(81, 13);
            this.lblNomeFantasia.TabIndex = 16;
            this.lblNomeFantasia.Text = "Nome Fantasia:";
            // 
            // mskDtNascimento
            // 
            this.mskDtNascimento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mskDtNascimento.Location = new System.Drawing.Point(540, 45);
            this.mskDtNascimento.Mask = "00/00/0000";
            this.mskDtNascimento.Name = "mskDtNascimento";
            this.mskDtNascimento.Size = new System.Drawing.Size(65, 20);
            this.mskDtNascimento.TabIndex = 5;
            this.mskDtNascimento.ValidatingType = typeof(System.DateTime);
            // 
            // tabControlEndTel
            // 
            this.tabControlEndTel.CausesValidation = false;
            this.tabControlEndTel.Controls.Add(this.tabPageEnderecos);
            this.tabControlEndTel.Controls.Add(this.tabPageTelefones);
            this.tabControlEndTel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControlEndTel.Location = new System.Drawing.Point(0, 142);
            this.tabControlEndTel.Name = "tabControlEndTel";
            this.tabControlEndTel.SelectedIndex = 0;
            this.tabControlEndTel.Size = new System.Drawing.Size(612, 293);
            this.tabControlEndTel.TabIndex = 3;
            // 
            // tabPageEnderecos
            // 
            this.tabPageEnderecos.Controls.Add(this.cadastroEndereco1);
            this.tabPageEnderecos.Location = new System.Drawing.Point(4, 22);
            this.tabPageEnderecos.Name = "tabPageEnderecos";
            this.tabPageEnderecos.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEnderecos.Size = new System.Drawing.Size(604, 267);
            this.tabPageEnderecos.TabIndex = 0;
            this.tabPageEnderecos.Text = "Endereços";
            this.tabPageEnderecos.UseVisualStyleBackColor = true;
            // 
            // cadastroEndereco1
            // 
            this.cadastroEndereco1.Bairro = "";
            this.cadastroEndereco1.CEP = "";
            this.cadastroEndereco1.Codigo = ((long)(0));
            this.cadastroEndereco1.Complemento = "";
            this.cadastroEndereco1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cadastroEndereco1.Location = new System.Drawing.Point(3, 3);
            this.cadastroEndereco1.Logradouro = "";
            this.cadastroEndereco1.Name = "cadastroEndereco1";
            this.cadastroEndereco1.Numero = "";
            this.cadastroEndereco1.Size = new System.Drawing.Size(598, 261);
            this.cadastroEndereco1.TabIndex = 0;
            this.cadastroEndereco1.TipoEndereco = null;
            // 
            // tabPageTelefones
            // 
            this.tabPageTelefones.Controls.Add(this.cadastroTelefone1);
            this.tabPageTelefones.Location = new System.Drawing.Point(4, 22);
            this.tabPageTelefones.Name = "tabPageTelefones";
            this.tabPageTelefones.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTelefones.Size = new System.Drawing.Size(604, 267);
            this.tabPageTelefones.TabIndex = 1;
            this.tabPageTelefones.Text = "Telefones";
            this.tabPageTelefones.UseVisualStyleBackColor = true;
            // 
            // cadastroTelefone1
            // 
            this.cadastroTelefone1.Codigo = ((long)(0));
            this.cadastroTelefone1.DDD = "";
            this.cadastroTelefone1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cadastroTelefone1.Location = new System.Drawing.Point(3, 3);
            this.cadastroTelefone1.Name = "cadastroTelefone1";
            this.cadastroTelefone1.Prefixo = "";
            this.cadastroTelefone1.Size = new System.Drawing.Size(598, 261);
            this.cadastroTelefone1.Sufixo = "";
            this.cadastroTelefone1.TabIndex = 0;
            this.cadastroTelefone1.TipoTelefone = null;
            // 
            // btnPesquisaPessoa
            // 
            this.btnPesquisaPessoa.AutoSize = true;
            this.btnPesquisaPessoa.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPesquisaPessoa.FlatAppearance.BorderSize = 0;
            this.btnPesquisaPessoa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesquisaPessoa.Image = global::DradaRix.CIH_WinForms.Properties.Resources.Pesquisa;
            this.btnPesquisaPessoa.Location = new System.Drawing.Point(119, 17);
            this.btnPesquisaPessoa.Name = "btnPesquisaPessoa";
            this.btnPesquisaPessoa.Size = new System.Drawing.Size(22, 22);
            this.btnPesquisaPessoa.TabIndex = 1;
            this.btnPesquisaPessoa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPesquisaPessoa.UseVisualStyleBackColor = true;
            this.btnPesquisaPessoa.Click += new System.EventHandler(this.btnPesquisaPessoa_Click);
            // 
            // gpbDadosPessoa
            // 
            this.gpbDadosPessoa.Controls.Add(this.label1);
            this.gpbDadosPessoa.Controls.Add(this.txtCodigoPessoa);
            this.gpbDadosPessoa.Controls.Add(this.btnPesquisaPessoa);
            this.gpbDadosPessoa.Controls.Add(this.lblDtNascimento);
            this.gpbDadosPessoa.Controls.Add(this.txtNome);
            this.gpbDadosPessoa.Controls.Add(this.mskDtNascimento);
            this.gpbDadosPessoa.Controls.Add(this.lblEmail);
            this.gpbDadosPessoa.Controls.Add(this.cboTipoPessoa);
            this.gpbDadosPessoa.Controls.Add(this.txtEmail);
            this.gpbDadosPessoa.Controls.Add(this.lblTipo);
            this.gpbDadosPessoa.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpbDadosPessoa.Location = new System.Drawing.Point(0, 0);
            this.gpbDadosPessoa.Name = "gpbDadosPessoa";
            this.gpbDadosPessoa.Size = new System.Drawing.Size(612, 70);
            this.gpbDadosPessoa.TabIndex = 0;
            this.gpbDadosPessoa.TabStop = false;
            this.gpbDadosPessoa.Text = "Dados Comuns";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Código:";
            // 
            // txtCodigoPessoa
            // 
            this.txtCodigoPessoa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCodigoPessoa.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodigoPessoa.Location = new System.Drawing.Point(50, 19);
            this.txtCodigoPessoa.MaxLength = 19;
            this.txtCodigoPessoa.Name = "txtCodigoPessoa";
            this.txtCodigoPessoa.Size = new System.Drawing.Size(63, 20);
            this.txtCodigoPessoa.TabIndex = 0;
            this.txtCodigoPessoa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodigoPessoa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Codigo_KeyPress);
            // 
            // grbPessoaJuridica
            // 
            this.grbPessoaJuridica.Controls.Add(this.mskCNPJ);
            this.grbPessoaJuridica.Controls.Add(this.lblNomeFantasia);
            this.grbPessoaJuridica.Controls.Add(this.lblCNPJ);
            this.grbPessoaJuridica.Controls.Add(this.txtNomeFantasia);
            this.grbPessoaJuridica.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbPessoaJuridica.Location = new System.Drawing.Point(0, 70);
            this.grbPessoaJuridica.Name = "grbPessoaJuridica";
            this.grbPessoaJuridica.Size = new System.Drawing.Size(612, 72);
            this.grbPessoaJuridica.TabIndex = 2;
            this.grbPessoaJuridica.TabStop = false;
            this.grbPessoaJuridica.Text = "Pessoa Jurídica";
            // 
            // grbPessoaFisica
            // 
            this.grbPessoaFisica.Controls.Add(this.mskCPF);
            this.grbPessoaFisica.Controls.Add(this.lblSexo);
            this.grbPessoaFisica.Controls.Add(this.lblCPF);
            this.grbPessoaFisica.Controls.Add(this.cboSexo);
            this.grbPessoaFisica.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbPessoaFisica.Location = new System.Drawing.Point(0, 70);
            this.grbPessoaFisica.Name = "grbPessoaFisica";
            this.grbPessoaFisica.Size = new System.Drawing.Size(612, 72);
            this.grbPessoaFisica.TabIndex = 1;
            this.grbPessoaFisica.TabStop = false;
            this.grbPessoaFisica.Text = "Pessoa Física";
            // 
            // CadastroPessoa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbPessoaFisica);
            this.Controls.Add(this.grbPessoaJuridica);
            this.Controls.Add(this.gpbDadosPessoa);
            this.Controls.Add(this.tabControlEndTel);
            this.Name = "CadastroPessoa";
            this.Size = new System.Drawing.Size(612, 435);
            this.tabControlEndTel.ResumeLayout(false);
            this.tabPageEnderecos.ResumeLayout(false);
            this.tabPageTelefones.ResumeLayout(false);
            this.gpbDadosPessoa.ResumeLayout(false);
            this.gpbDadosPessoa.PerformLayout();
            this.grbPessoaJuridica.ResumeLayout(false);
            this.grbPessoaJuridica.PerformLayout();
            this.grbPessoaFisica.ResumeLayout(false);
            this.grbPessoaFisica.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDtNascimento;
        private System.Windows.Forms.TextBox txtNome;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblTipo;
        private System.Windows.Forms.ComboBox cboTipoPessoa;
        private System.Windows.Forms.ComboBox cboSexo;
        private System.Windows.Forms.Label lblSexo;
        private System.Windows.Forms.MaskedTextBox mskDtNascimento;
        private System.Windows.Forms.MaskedTextBox mskCPF;
        private System.Windows.Forms.Label lblCPF;
        private System.Windows.Forms.TextBox txtNomeFantasia;
        private System.Windows.Forms.Label lblNomeFantasia;
        private System.Windows.Forms.MaskedTextBox mskCNPJ;
        private System.Windows.Forms.Label lblCNPJ;
        private System.Windows.Forms.TabControl tabControlEndTel;
        private System.Windows.Forms.TabPage tabPageEnderecos;
        private System.Windows.Forms.TabPage tabPageTelefones;
        private CadastroEndereco cadastroEndereco1;
        private CadastroTelefone cadastroTelefone1;
        private System.Windows.Forms.Button btnPesquisaPessoa;
        private System.Windows.Forms.GroupBox gpbDadosPessoa;
        private System.Windows.Forms.GroupBox grbPessoaJuridica;
        private System.Windows.Forms.GroupBox grbPessoaFisica;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCodigoPessoa;



    }
}
