namespace GalraRex.NFSe
{
    partial class ucSelecionaCertificado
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
            this.label2 = new System.Windows.Forms.Label();
            this.lblStatusCertificado = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lblNenhumArquivoCertificadoSelecionado = new System.Windows.Forms.Label();
            this.lblInformacoesCertificadoArquivo = new System.Windows.Forms.Label();
            this.txtSenhaCertificado = new System.Windows.Forms.TextBox();
            this.lblSenhaDoCertificado = new System.Windows.Forms.Label();
            this.lblDiretorioDoCertificado = new System.Windows.Forms.Label();
            this.txtDiretorioCertificado = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rbCertificadoArquivo = new System.Windows.Forms.RadioButton();
            this.rbCertificadoInstalado = new System.Windows.Forms.RadioButton();
            this.btSelecionarCertificado = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDetalhesCertificado = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 36;
            this.label2.Text = "Status do certificado:";
            // 
            // lblStatusCertificado
            // 
            this.lblStatusCertificado.AutoSize = true;
            this.lblStatusCertificado.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblStatusCertificado.Location = new System.Drawing.Point(124, 12);
            this.lblStatusCertificado.Name = "lblStatusCertificado";
            this.lblStatusCertificado.Size = new System.Drawing.Size(141, 13);
            this.lblStatusCertificado.TabIndex = 37;
            this.lblStatusCertificado.Text = "Certificado não selecionado.";
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl1.Location = new System.Drawing.Point(0, 50);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(400, 275);
            this.tabControl1.TabIndex = 39;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lblNenhumArquivoCertificadoSelecionado);
            this.tabPage1.Controls.Add(this.lblInformacoesCertificadoArquivo);
            this.tabPage1.Controls.Add(this.txtSenhaCertificado);
            this.tabPage1.Controls.Add(this.lblSenhaDoCertificado);
            this.tabPage1.Controls.Add(this.lblDiretorioDoCertificado);
            this.tabPage1.Controls.Add(this.txtDiretorioCertificado);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.rbCertificadoArquivo);
            this.tabPage1.Controls.Add(this.rbCertificadoInstalado);
            this.tabPage1.Controls.Add(this.btSelecionarCertificado);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(392, 246);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Selecionar certificado";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lblNenhumArquivoCertificadoSelecionado
            // 
            this.lblNenhumArquivoCertificadoSelecionado.AutoSize = true;
            this.lblNenhumArquivoCertificadoSelecionado.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.lblNenhumArquivoCertificadoSelecionado.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblNenhumArquivoCertificadoSelecionado.Location = new System.Drawing.Point(171, 219);
            this.lblNenhumArquivoCertificadoSelecionado.Name = "lblNenhumArquivoCertificadoSelecionado";
            this.lblNenhumArquivoCertificadoSelecionado.Size = new System.Drawing.Size(211, 13);
            this.lblNenhumArquivoCertificadoSelecionado.TabIndex = 64;
            this.lblNenhumArquivoCertificadoSelecionado.Text = "Nenhum arquivo de certificado selecionado.";
            // 
            // lblInformacoesCertificadoArquivo
            // 
            this.lblInformacoesCertificadoArquivo.AutoSize = true;
            this.lblInformacoesCertificadoArquivo.Location = new System.Drawing.Point(7, 129);
            this.lblInformacoesCertificadoArquivo.Name = "lblInformacoesCertificadoArquivo";
            this.lblInformacoesCertificadoArquivo.Size = new System.Drawing.Size(277, 13);
            this.lblInformacoesCertificadoArquivo.TabIndex = 63;
            this.lblInformacoesCertificadoArquivo.Text = "Informações sobre o certificado (necessário para arquivo)";
            // 
            // txtSenhaCertificado
            // 
            this.txtSenhaCertificado.Enabled = false;
            this.txtSenhaCertificado.Location = new System.Drawing.Point(20, 216);
            this.txtSenhaCertificado.Name = "txtSenhaCertificado";
            this.txtSenhaCertificado.Size = new System.Drawing.Size(145, 20);
            this.txtSenhaCertificado.TabIndex = 62;
            this.txtSenhaCertificado.Enter += new System.EventHandler(this.txtSenhaCertificado_Enter);
            this.txtSenhaCertificado.Leave += new System.EventHandler(this.txtSenhaCertificado_Leave);
            // 
            // lblSenhaDoCertificado
            // 
            this.lblSenhaDoCertificado.AutoSize = true;
            this.lblSenhaDoCertificado.Enabled = false;
            this.lblSenhaDoCertificado.Location = new System.Drawing.Point(17, 200);
            this.lblSenhaDoCertificado.Name = "lblSenhaDoCertificado";
            this.lblSenhaDoCertificado.Size = new System.Drawing.Size(105, 13);
            this.lblSenhaDoCertificado.TabIndex = 61;
            this.lblSenhaDoCertificado.Text = "Senha do certificado";
            // 
            // lblDiretorioDoCertificado
            // 
            this.lblDiretorioDoCertificado.AutoSize = true;
            this.lblDiretorioDoCertificado.Location = new System.Drawing.Point(17, 152);
            this.lblDiretorioDoCertificado.Name = "lblDiretorioDoCertificado";
            this.lblDiretorioDoCertificado.Size = new System.Drawing.Size(116, 13);
            this.lblDiretorioDoCertificado.TabIndex = 60;
            this.lblDiretorioDoCertificado.Text = "Diretório do certificado:";
            // 
            // txtDiretorioCertificado
            // 
            this.txtDiretorioCertificado.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.txtDiretorioCertificado.Location = new System.Drawing.Point(20, 168);
            this.txtDiretorioCertificado.Name = "txtDiretorioCertificado";
            this.txtDiretorioCertificado.ReadOnly = true;
            this.txtDiretorioCertificado.Size = new System.Drawing.Size(350, 20);
            this.txtDiretorioCertificado.TabIndex = 59;
            this.txtDiretorioCertificado.Text = "Clique no botão 'Selecionar certificado' para localizar o diretório";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Location = new System.Drawing.Point(7, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(275, 13);
            this.label1.TabIndex = 58;
            this.label1.Text = "Como se encontra o certificado digital que será utilizado?";
            // 
            // rbCertificadoArquivo
            // 
            this.rbCertificadoArquivo.AutoSize = true;
            this.rbCertificadoArquivo.Location = new System.Drawing.Point(20, 62);
            this.rbCertificadoArquivo.Name = "rbCertificadoArquivo";
            this.rbCertificadoArquivo.Size = new System.Drawing.Size(350, 17);
            this.rbCertificadoArquivo.TabIndex = 57;
            this.rbCertificadoArquivo.Text = "Meu certificado digital não está registrado. Possuo apenas o arquivo.";
            this.rbCertificadoArquivo.UseVisualStyleBackColor = true;
            this.rbCertificadoArquivo.CheckedChanged += new System.EventHandler(this.rbCertificadoArquivo_CheckedChanged);
            // 
            // rbCertificadoInstalado
            // 
            this.rbCertificadoInstalado.AutoSize = true;
            this.rbCertificadoInstalado.Checked = true;
            this.rbCertificadoInstalado.Location = new System.Drawing.Point(20, 39);
            this.rbCertificadoInstalado.Name = "rbCertificadoInstalado";
            this.rbCertificadoInstalado.Size = new System.Drawing.Size(264, 17);
            this.rbCertificadoInstalado.TabIndex = 56;
            this.rbCertificadoInstalado.TabStop = true;
            this.rbCertificadoInstalado.Text = "Meu certificado digital já foi registrado no Windows";
            this.rbCertificadoInstalado.UseVisualStyleBackColor = true;
            this.rbCertificadoInstalado.CheckedChanged += new System.EventHandler(this.rbCertificadoInstalado_CheckedChanged);
            // 
            // btSelecionarCertificado
            // 
            this.btSelecionarCertificado.Location = new System.Drawing.Point(20, 90);
            this.btSelecionarCertificado.Name = "btSelecionarCertificado";
            this.btSelecionarCertificado.Size = new System.Drawing.Size(121, 27);
            this.btSelecionarCertificado.TabIndex = 55;
            this.btSelecionarCertificado.Text = "Selecionar certificado";
            this.btSelecionarCertificado.UseVisualStyleBackColor = true;
            this.btSelecionarCertificado.Click += new System.EventHandler(this.btSelecionarCertificado_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.txtDetalhesCertificado);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(392, 246);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Detalhes do certificado selecionado";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Dados do certificado:";
            // 
            // txtDetalhesCertificado
            // 
            this.txtDetalhesCertificado.BackColor = System.Drawing.Color.White;
            this.txtDetalhesCertificado.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDetalhesCertificado.Location = new System.Drawing.Point(6, 31);
            this.txtDetalhesCertificado.Multiline = true;
            this.txtDetalhesCertificado.Name = "txtDetalhesCertificado";
            this.txtDetalhesCertificado.ReadOnly = true;
            this.txtDetalhesCertificado.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDetalhesCertificado.Size = new System.Drawing.Size(380, 209);
            this.txtDetalhesCertificado.TabIndex = 0;
            // 
            // ucSelecionaCertificado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lblStatusCertificado);
            this.Controls.Add(this.label2);
            this.Name = "ucSelecionaCertificado";
            this.Size = new System.Drawing.Size(400, 325);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblStatusCertificado;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label lblInformacoesCertificadoArquivo;
        private System.Windows.Forms.TextBox txtSenhaCertificado;
        private System.Windows.Forms.Label lblSenhaDoCertificado;
        private System.Windows.Forms.Label lblDiretorioDoCertificado;
        private System.Windows.Forms.TextBox txtDiretorioCertificado;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbCertificadoArquivo;
        private System.Windows.Forms.RadioButton rbCertificadoInstalado;
        private System.Windows.Forms.Button btSelecionarCertificado;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDetalhesCertificado;
        private System.Windows.Forms.Label lblNenhumArquivoCertificadoSelecionado;
    }
}
