namespace MivoZa.CIH_WinForms
{
    partial class TelaPrincipal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mCadastros = new System.Windows.Forms.ToolStripMenuItem();
            this.mCadBanco = new System.Windows.Forms.ToolStripMenuItem();
            this.mCadBeneficiario = new System.Windows.Forms.ToolStripMenuItem();
            this.mCadConfiguracaoBoleto = new System.Windows.Forms.ToolStripMenuItem();
            this.mContaCorrente = new System.Windows.Forms.ToolStripMenuItem();
            this.configuraçãoPagamentoAutomáticoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCadNotificacaoCobranca = new System.Windows.Forms.ToolStripMenuItem();
            this.mMovimentacoes = new System.Windows.Forms.ToolStripMenuItem();
            this.mGeracaoBoletos = new System.Windows.Forms.ToolStripMenuItem();
            this.mGeracaoRemessa = new System.Windows.Forms.ToolStripMenuItem();
            this.mBaixaRetorno = new System.Windows.Forms.ToolStripMenuItem();
            this.mReimpressaoBoletos = new System.Windows.Forms.ToolStripMenuItem();
            this.mRelatorioRemessa = new System.Windows.Forms.ToolStripMenuItem();
            this.geraçãoDeBoletosOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.geraçãoDeRemessaPagamentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.baixaDeRetornoPagamentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mCadastros,
            this.mMovimentacoes});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(632, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "MenuStrip";
            // 
            // mCadastros
            // 
            this.mCadastros.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mCadBanco,
            this.mCadBeneficiario,
            this.mCadConfiguracaoBoleto,
            this.mContaCorrente,
            this.configuraçãoPagamentoAutomáticoToolStripMenuItem,
            this.mCadNotificacaoCobranca});
            this.mCadastros.ImageTransparentColor = System.Drawing.SystemColors.ActiveBorder;
            this.mCadastros.Name = "mCadastros";
            this.mCadastros.Size = new System.Drawing.Size(71, 20);
            this.mCadastros.Text = "Cadastros";
            // 
            // mCadBanco
            // 
            this.mCadBanco.ImageTransparentColor = System.Drawing.Color.Black;
            this.mCadBanco.Name = "mCadBanco";
            this.mCadBanco.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mCadBanco.Size = new System.Drawing.Size(276, 22);
            this.mCadBanco.Text = "Bancos";
            this.mCadBanco.Click += new System.EventHandler(this.mCadBanco_Click);
            // 
            // mCadBeneficiario
            // 
            this.mCadBeneficiario.ImageTransparentColor = System.Drawing.Color.Black;
            this.mCadBeneficiario.Name = "mCadBeneficiario";
            this.mCadBeneficiario.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mCadBeneficiario.Size = new System.Drawing.Size(276, 22);
            this.mCadBeneficiario.Text = "Beneficiários";
            this.mCadBeneficiario.Click += new System.EventHandler(this.mCadBeneficiario_Click);
            // 
            // mCadConfiguracaoBoleto
            // 
            this.mCadConfiguracaoBoleto.Name = "mCadConfiguracaoBoleto";
            this.mCadConfiguracaoBoleto.Size = new System.Drawing.Size(276, 22);
            this.mCadConfiguracaoBoleto.Text = "Configurações de Boleto";
            this.mCadConfiguracaoBoleto.Click += new System.EventHandler(this.mCadConfiguracaoBoleto_Click);
            // 
            // mContaCorrente
            // 
            this.mContaCorrente.ImageTransparentColor = System.Drawing.Color.Black;
            this.mContaCorrente.Name = "mContaCorrente";
            this.mContaCorrente.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.mContaCorrente.Size = new System.Drawing.Size(276, 22);
            this.mContaCorrente.Text = "Contas Corrente";
            this.mContaCorrente.Click += new System.EventHandler(this.mContaCorrente_Click);
            // 
            // configuraçãoPagamentoAutomáticoToolStripMenuItem
            // 
            this.configuraçãoPagamentoAutomáticoToolStripMenuItem.Name = "configuraçãoPagamentoAutomáticoToolStripMenuItem";
            this.configuraçãoPagamentoAutomáticoToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.configuraçãoPagamentoAutomáticoToolStripMenuItem.Text = "Configuração Pagamento Automático";
            this.configuraçãoPagamentoAutomáticoToolStripMenuItem.Click += new System.EventHandler(this.configuraçãoPagamentoAutomáticoToolStripMenuItem_Click);
            // 
            // mCadNotificacaoCobranca
            // 
            this.mCadNotificacaoCobranca.Name = "mCadNotificacaoCobranca";
            this.mCadNotificacaoCobranca.Size = new System.Drawing.Size(276, 22);
            this.mCadNotificacaoCobranca.Text = "Notificações de Cobrança";
            this.mCadNotificacaoCobranca.Click += new System.EventHandler(this.mCadNotificacaoCobranca_Click);
            // 
            // mMovimentacoes
            // 
            this.mMovimentacoes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mGeracaoBoletos,
            this.mGeracaoRemessa,
            this.mBaixaRetorno,
            this.mReimpressaoBoletos,
            this.mRelatorioRemessa,
            this.geraçãoDeBoletosOnlineToolStripMenuItem,
            this.geraçãoDeRemessaPagamentoToolStripMenuItem,
            this.baixaDeRetornoPagamentoToolStripMenuItem});
            this.mMovimentacoes.Name = "mMovimentacoes";
            this.mMovimentacoes.Size = new System.Drawing.Size(104, 20);
            this.mMovimentacoes.Text = "Movimentações";
            // 
            // mGeracaoBoletos
            // 
            this.mGeracaoBoletos.Name = "mGeracaoBoletos";
            this.mGeracaoBoletos.Size = new System.Drawing.Size(246, 22);
            this.mGeracaoBoletos.Text = "Geração de Boletos";
            this.mGeracaoBoletos.Click += new System.EventHandler(this.mGeracaoBoletos_Click);
            // 
            // mGeracaoRemessa
            // 
            this.mGeracaoRemessa.Name = "mGeracaoRemessa";
            this.mGeracaoRemessa.Size = new System.Drawing.Size(246, 22);
            this.mGeracaoRemessa.Text = "Geração de Remessa";
            this.mGeracaoRemessa.Click += new System.EventHandler(this.mGeracaoRemessa_Click);
            // 
            // mBaixaRetorno
            // 
            this.mBaixaRetorno.Name = "mBaixaRetorno";
            this.mBaixaRetorno.Size = new System.Drawing.Size(246, 22);
            this.mBaixaRetorno.Text = "Baixa de Retorno";
            this.mBaixaRetorno.Click += new System.EventHandler(this.mBaixaRetorno_Click);
            // 
            // mReimpressaoBoletos
            // 
            this.mReimpressaoBoletos.Name = "mReimpressaoBoletos";
            this.mReimpressaoBoletos.Size = new System.Drawing.Size(246, 22);
            this.mReimpressaoBoletos.Text = "Reimpressão de Boletos";
            this.mReimpressaoBoletos.Click += new System.EventHandler(this.mReimpressaoBoletos_Click);
            // 
            // mRelatorioRemessa
            // 
            this.mRelatorioRemessa.Name = "mRelatorioRemessa";
            this.mRelatorioRemessa.Size = new System.Drawing.Size(246, 22);
            this.mRelatorioRemessa.Text = "Relatório de Remessa";
            this.mRelatorioRemessa.Click += new System.EventHandler(this.mRelatorioRemessa_Click);
            // 
            // geraçãoDeBoletosOnlineToolStripMenuItem
            // 
            this.geraçãoDeBoletosOnlineToolStripMenuItem.Name = "geraçãoDeBoletosOnlineToolStripMenuItem";
            this.geraçãoDeBoletosOnlineToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.geraçãoDeBoletosOnlineToolStripMenuItem.Text = "Geração de Boletos Online";
            this.geraçãoDeBoletosOnlineToolStripMenuItem.Click += new System.EventHandler(this.geraçãoDeBoletosOnlineToolStripMenuItem_Click);
            // 
            // geraçãoDeRemessaPagamentoToolStripMenuItem
            // 
            this.geraçãoDeRemessaPagamentoToolStripMenuItem.Name = "geraçãoDeRemessaPagamentoToolStripMenuItem";
            this.geraçãoDeRemessaPagamentoToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.geraçãoDeRemessaPagamentoToolStripMenuItem.Text = "Geração de Remessa Pagamento";
            this.geraçãoDeRemessaPagamentoToolStripMenuItem.Click += new System.EventHandler(this.geraçãoDeRemessaPagamentoToolStripMenuItem_Click);
            // 
            // baixaDeRetornoPagamentoToolStripMenuItem
            // 
            this.baixaDeRetornoPagamentoToolStripMenuItem.Name = "baixaDeRetornoPagamentoToolStripMenuItem";
            this.baixaDeRetornoPagamentoToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.baixaDeRetornoPagamentoToolStripMenuItem.Text = "Baixa de Retorno Pagamento";
            this.baixaDeRetornoPagamentoToolStripMenuItem.Click += new System.EventHandler(this.baixaDeRetornoPagamentoToolStripMenuItem_Click);
            // 
            // TelaPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::MivoZa.CIH_WinForms.Properties.Resources.backgroundKontrolle;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "TelaPrincipal";
            this.Text = "TelaPrincipal";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mCadastros;
        private System.Windows.Forms.ToolStripMenuItem mCadBanco;
        private System.Windows.Forms.ToolStripMenuItem mCadBeneficiario;
        private System.Windows.Forms.ToolStripMenuItem mCadConfiguracaoBoleto;
        private System.Windows.Forms.ToolStripMenuItem mContaCorrente;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem mMovimentacoes;
        private System.Windows.Forms.ToolStripMenuItem mGeracaoBoletos;
        private System.Windows.Forms.ToolStripMenuItem mGeracaoRemessa;
        private System.Windows.Forms.ToolStripMenuItem mBaixaRetorno;
        private System.Windows.Forms.ToolStripMenuItem mReimpressaoBoletos;
        private System.Windows.Forms.ToolStripMenuItem mRelatorioRemessa;
        private System.Windows.Forms.ToolStripMenuItem geraçãoDeBoletosOnlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configuraçãoPagamentoAutomáticoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mCadNotificacaoCobranca;
        private System.Windows.Forms.ToolStripMenuItem geraçãoDeRemessaPagamentoToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem baixaDeRetornoPagamentoToolStripMenuItem;
    }
}
