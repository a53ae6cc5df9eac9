/*
 * Builds an e-mail settings screen of labelled text fields (From Padrão, host, Replica para, port,
 * user, password, authentication) in a group box inside a work panel. The constructor gets its
 * controller from a factory, passing this screen, and only then creates the controls.
 */
using System.Windows.Forms;
using TortaFen.Criadores;
using TortaFen.Interfaces;
using SabreFramework.Apresentacao.Win;
using SabreFramework.Apresentacao.Win.Controles;
using SabreFramework.Apresentacao.Win.Controles.Agrupadores;

namespace TortaFen
{
    [VelriDor.Atributos.FenviTraAtributoFuncao("Configurador de E-mail")]
    public class EmailConfiguracao : SbControleOperacoesBasicas, IEmailConfiguracao, SabreFramework.Apresentacao.Interfaces.ITela
    {
        #region Atributos

        private IControladorEmailConfiguracao _controlador = null;
        #endregion

        public EmailConfiguracao()

        {
            // Runs before InitializeComponent, so every text field is still null when the factory
            // receives this screen, and code it reaches must not read them yet.
            _controlador = CriadorControladoresConfiguracao.CrieControladorEmailConfiguracao(this);
            InitializeComponent();
        }

        #region Controles

        private SbPainelDeTrabalho sbPainelDeTrabalho1;
        private PainelPropriedadesAplicacao painelArquivoPropriedades;
        private SaveFileDialog saveFileDialog1;
        private SbGroupBox sbGroupBoxConfigEmail;
        private SbLabel sbLabelSenha;
        private SbLabel sbLabelUsuario;
        private SbLabel sbLabelAutenticacao;
        private SbLabel sbLabelPorta;
        private SbLabel sbLabelReplica;
        private SbLabel sbLabelHost;
        private SbLabel sbLabelFromPadrao;
        private SbTextEdit sbTextAutenticacao;
        private SbTextEdit sbTextHost;
        private SbTextEdit sbTextReplica;
        private SbTextEdit sbTextSenha;
        private SbTextEdit sbTextUsuario;
        private SbTextEdit sbTextPorta;
        private SbTextEdit sbTextFromPadrao;
        private System.ComponentModel.IContainer components = null;

        #endregion


        /// <summary>
        /// Disposes the component container only on an explicit dispose, then always lets the base
        /// class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The panel's toolbar is 55 pixels tall, so the group box starts at y=55 and fills the
        /// remaining 196 of the 251 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.sbPainelDeTrabalho1 = new SabreFramework.Apresentacao.Win.Controles.Agrupadores.SbPainelDeTrabalho();
            this.sbGroupBoxConfigEmail = new SabreFramework.Apresentacao.Win.Controles.Agrupadores.SbGroupBox();
            this.sbTextAutenticacao = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.sbTextHost = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.sbTextReplica = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.sbTextSenha = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.sbTextUsuario = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.sbTextPorta = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.sbTextFromPadrao = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.sbLabelSenha = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.sbLabelUsuario = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.sbLabelAutenticacao = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.sbLabelPorta = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.sbLabelReplica = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.sbLabelHost = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.sbLabelFromPadrao = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.sbPainelDeTrabalho1.SuspendLayout();
            this.sbGroupBoxConfigEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbPainelDeTrabalho1
            // 
            this.sbPainelDeTrabalho1.AutoScroll = true;
            this.sbPainelDeTrabalho1.Bloqueavel = true;
            this.sbPainelDeTrabalho1.Controls.Add(this.sbGroupBoxConfigEmail);
            this.sbPainelDeTrabalho1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.sbPainelDeTrabalho1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sbPainelDeTrabalho1.ID = "66343369";
            this.sbPainelDeTrabalho1.Location = new System.Drawing.Point(0, 0);
            this.sbPainelDeTrabalho1.Marcado = false;
            this.sbPainelDeTrabalho1.Name = "sbPainelDeTrabalho1";
            this.sbPainelDeTrabalho1.Nome = "workspace";
            this.sbPainelDeTrabalho1.Size = new System.Drawing.Size(639, 251);
            this.sbPainelDeTrabalho1.TabIndex = 0;
            this.sbPainelDeTrabalho1.ToolStripBase.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            this.sbPainelDeTrabalho1.ToolStripBase.Location = new System.Drawing.Point(0, 0);
            this.sbPainelDeTrabalho1.ToolStripBase.Name = "_toolStripBase";
            this.sbPainelDeTrabalho1.ToolStripBase.Size = new System.Drawing.Size(639, 55);
            this.sbPainelDeTrabalho1.ToolStripBase.TabIndex = 0;
            this.sbPainelDeTrabalho1.ToolStripBase.Text = "toolStrip1";
            this.sbPainelDeTrabalho1.Valor = "";
            this.sbPainelDeTrabalho1.ValorInteiro = 0;
            // 
            // sbGroupBoxConfigEmail
            // 
            this.sbGroupBoxConfigEmail.Bloqueavel = false;
            this.sbGroupBoxConfigEmail.Controls.Add(this.sbTextAutenticacao);
            this.sbGroupBoxConfigEmail.Controls.Add(this.sbTextHost);
            this.sbGroupBoxConfigEmail.Controls.Add(this.sbTextReplica);
            this.sbGroupBoxConfigEmail.Controls.Add(this.sbTextSenha);
            this.sbGroupBoxConfigEmail.Controls.Add(this.sbTextUsuario);
            this.sbGroupBoxConfigEmail.Controls.Add(this.sbTextPorta);
            this.sbGroupBoxConfigEmail.Controls.Add(this.sbTextFromPadrao);
            this.sbGroupBoxConfigEmail.Controls.Add(this.sbLabelSenha);
            this.sbGroupBoxConfigEmail.Controls.Add(this.sbLabelUsuario);
            this.sbGroupBoxConfigEmail.Controls.Add(this.sbLabelAutenticacao);
            this.sbGroupBoxConfigEmail.Controls.Add(this.sbLabelPorta);
            this.sbGroupBoxConfigEmail.Controls.Add(this.sbLabelReplica);
            this.sbGroupBoxConfigEmail.Controls.Add(this.sbLabelHost);
            this.sbGroupBoxConfigEmail.Controls.Add(this.sbLabelFromPadrao);
            this.sbGroupBoxConfigEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sbGroupBoxConfigEmail.Habilitavel = true;
            this.sbGroupBoxConfigEmail.ID = null;
            this.sbGroupBoxConfigEmail.Indice = null;
            this.sbGroupBoxConfigEmail.Location = new System.Drawing.Point(0, 55);
            this.sbGroupBoxConfigEmail.Marcado = false;
            this.sbGroupBoxConfigEmail.Name = "sbGroupBoxConfigEmail";
            this.sbGroupBoxConfigEmail.Nome = "sbGroupBox1";
            this.sbGroupBoxConfigEmail.Sabre.IndiceGlobalizacao = null;
            this.sbGroupBoxConfigEmail.Size = new System.Drawing.Size(639, 196);
            this.sbGroupBoxConfigEmail.TabIndex = 1;
            this.sbGroupBoxConfigEmail.TabStop = false;
            this.sbGroupBoxConfigEmail.Text = " ";
            this.sbGroupBoxConfigEmail.Valor = " ";
            this.sbGroupBoxConfigEmail.ValorInteiro = 0;
            // 
            // sbTextAutenticacao
            // 
            this.sbTextAutenticacao.Conteudo = null;
            this.sbTextAutenticacao.ID = null;
            this.sbTextAutenticacao.Location = new System.Drawing.Point(86, 106);
            this.sbTextAutenticacao.Marcado = false;
            this.sbTextAutenticacao.Name = "sbTextAutenticacao";
            this.sbTextAutenticacao.Nome = "sbTextEdit1";
            this.sbTextAutenticacao.Size = new System.Drawing.Size(100, 20);
            this.sbTextAutenticacao.TabIndex = 19;
            this.sbTextAutenticacao.Valor = "";
            this.sbTextAutenticacao.ValorInteiro = 0;
            // 
            // sbTextHost
            // 
            this.sbTextHost.Conteudo = null;
            this.sbTextHost.ID = null;
            this.sbTextHost.Location = new System.Drawing.Point(85, 51);
            this.sbTextHost.Marcado = false;
            this.sbTextHost.Name = "sbTextHost";
            this.sbTextHost.Nome = "sbTextEdit1";
            this.sbTextHost.Size = new System.Drawing.Size(233, 20);
            this.sbTextHost.TabIndex = 18;
            this.sbTextHost.Valor = "";
            this.sbTextHost.ValorInteiro = 0;
            // 
            // sbTextReplica
            // 
            this.sbTextReplica.Conteudo = null;
            this.sbTextReplica.ID = null;
            this.sbTextReplica.Location = new System.Drawing.Point(86, 78);
            this.sbTextReplica.Marcado = false;
            this.sbTextReplica.Name = "sbTextReplica";
            this.sbTextReplica.Nome = "sbTextEdit1";
            this.sbTextReplica.Size = new System.Drawing.Size(232, 20);
            this.sbTextReplica.TabIndex = 17;
            this.sbTextReplica.Valor = "";
            this.sbTextReplica.ValorInteiro = 0;
            // 
            // sbTextSenha
            // 
            this.sbTextSenha.Conteudo = null;
            this.sbTextSenha.ID = null;
            this.sbTextSenha.Location = new System.Drawing.Point(363, 79);
            this.sbTextSenha.Marcado = false;
            this.sbTextSenha.Name = "sbTextSenha";
            this.sbTextSenha.Nome = "sbTextEdit1";
            this.sbTextSenha.Size = new System.Drawing.Size(258, 20);
            this.sbTextSenha.TabIndex = 16;
            this.sbTextSenha.Valor = "";
            this.sbTextSenha.ValorInteiro = 0;
            // 
            // sbTextUsuario
            // 
            this.sbTextUsuario.Conteudo = null;
            this.sbTextUsuario.ID = null;
            this.sbTextUsuario.Location = new System.Drawing.Point(363, 51);
            this.sbTextUsuario.Marcado = false;
            this.sbTextUsuario.Name = "sbTextUsuario";
            this.sbTextUsuario.Nome = "sbTextEdit1";
            this.sbTextUsuario.Size = new System.Drawing.Size(258, 20);
            this.sbTextUsuario.TabIndex = 15;
            this.sbTextUsuario.Valor = "";
            this.sbTextUsuario.ValorInteiro = 0;
            // 
            // sbTextPorta
            // 
            this.sbTextPorta.Conteudo = null;
            this.sbTextPorta.ID = null;
            this.sbTextPorta.Location = new System.Drawing.Point(363, 21);
            this.sbTextPorta.Marcado = false;
            this.sbTextPorta.Name = "sbTextPorta";
            this.sbTextPorta.Nome = "sbTextEdit1";
            this.sbTextPorta.Size = new System.Drawing.Size(100, 20);
            this.sbTextPorta.TabIndex = 14;
            this.sbTextPorta.Valor = "";
            this.sbTextPorta.ValorInteiro = 0;
            // 
            // sbTextFromPadrao
            // 
            this.sbTextFromPadrao.Conteudo = null;
            this.sbTextFromPadrao.ID = null;
            this.sbTextFromPadrao.Location = new System.Drawing.Point(86, 24);
            this.sbTextFromPadrao.Marcado = false;
            this.sbTextFromPadrao.Name = "sbTextFromPadrao";
            this.sbTextFromPadrao.Nome = "sbTextEdit1";
            this.sbTextFromPadrao.Size = new System.Drawing.Size(232, 20);
            this.sbTextFromPadrao.TabIndex = 13;
            this.sbTextFromPadrao.Valor = "";
            this.sbTextFromPadrao.ValorInteiro = 0;
            // 
            // sbLabelSenha
            // 
            this.sbLabelSenha.AutoSize = true;
            this.sbLabelSenha.ID = null;
            this.sbLabelSenha.Indice = null;
            this.sbLabelSenha.Location = new System.Drawing.Point(320, 82);
            this.sbLabelSenha.Marcado = false;
            this.sbLabelSenha.Name = "sbLabelSenha";
            this.sbLabelSenha.Nome = "sbLabel7";
            this.sbLabelSenha.Sabre.IndiceGlobalizacao = null;
            this.sbLabelSenha.Size = new System.Drawing.Size(38, 13);
            this.sbLabelSenha.TabIndex = 12;
            this.sbLabelSenha.Text = "Senha";
            this.sbLabelSenha.Valor = "Senha";
            this.sbLabelSenha.ValorInteiro = 0;
            // 
            // sbLabelUsuario
            // 
            this.sbLabelUsuario.AutoSize = true;
            this.sbLabelUsuario.ID = null;
            this.sbLabelUsuario.Indice = null;
            this.sbLabelUsuario.Location = new System.Drawing.Point(320, 55);
            this.sbLabelUsuario.Marcado = false;
            this.sbLabelUsuario.Name = "sbLabelUsuario";
            this.sbLabelUsuario.Nome = "sbLabel6";
            this.sbLabelUsuario.Sabre.IndiceGlobalizacao = null;
            this.sbLabelUsuario.Size = new System.Drawing.Size(43, 13);
            this.sbLabelUsuario.TabIndex = 10;
            this.sbLabelUsuario.Text = "Usuário";
            this.sbLabelUsuario.Valor = "Usuário";
            this.sbLabelUsuario.ValorInteiro = 0;
            // 
            // sbLabelAutenticacao
            // 
            this.sbLabelAutenticacao.AutoSize = true;
            this.sbLabelAutenticacao.ID = null;
            this.sbLabelAutenticacao.Indice = null;
            this.sbLabelAutenticacao.Location = new System.Drawing.Point(7, 112);
            this.sbLabelAutenticacao.Marcado = false;
            this.sbLabelAutenticacao.Name = "sbLabelAutenticacao";
            this.sbLabelAutenticacao.Nome = "sbLabel5";
            this.sbLabelAutenticacao.Sabre.IndiceGlobalizacao = null;
            this.sbLabelAutenticacao.Size = new System.Drawing.Size(70, 13);
            this.sbLabelAutenticacao.TabIndex = 8;
            this.sbLabelAutenticacao.Text = "Autenticação";
            this.sbLabelAutenticacao.Valor = "Autenticação";
            this.sbLabelAutenticacao.ValorInteiro = 0;
            // 
            // sbLabelPorta
            // 
            this.sbLabelPorta.AutoSize = true;
            this.sbLabelPorta.ID = null;
            this.sbLabelPorta.Indice = null;
            this.sbLabelPorta.Location = new System.Drawing.Point(324, 24);
            this.sbLabelPorta.Marcado = false;
            this.sbLabelPorta.Name = "sbLabelPorta";
            this.sbLabelPorta.Nome = "sbLabel4";
            this.sbLabelPorta.Sabre.IndiceGlobalizacao = null;
            this.sbLabelPorta.Size = new System.Drawing.Size(32, 13);
            this.sbLabelPorta.TabIndex = 5;
            this.sbLabelPorta.Text = "Porta";
            this.sbLabelPorta.Valor = "Porta";
            this.sbLabelPorta.ValorInteiro = 0;
            // 
            // sbLabelReplica
            // 
            this.sbLabelReplica.AutoSize = true;
            this.sbLabelReplica.ID = null;
            this.sbLabelReplica.Indice = null;
            this.sbLabelReplica.Location = new System.Drawing.Point(9, 85);
            this.sbLabelReplica.Marcado = false;
            this.sbLabelReplica.Name = "sbLabelReplica";
            this.sbLabelReplica.Nome = "sbLabel3";
            this.sbLabelReplica.Sabre.IndiceGlobalizacao = null;
            this.sbLabelReplica.Size = new System.Drawing.Size(67, 13);
            this.sbLabelReplica.TabIndex = 4;
            this.sbLabelReplica.Text = "Replica para";
            this.sbLabelReplica.Valor = "Replica para";
            this.sbLabelReplica.ValorInteiro = 0;
            // 
            // sbLabelHost
            // 
            this.sbLabelHost.AutoSize = true;
            this.sbLabelHost.ID = null;
            this.sbLabelHost.Indice = null;
            this.sbLabelHost.Location = new System.Drawing.Point(7, 55);
            this.sbLabelHost.Marcado = false;
            this.sbLabelHost.Name = "sbLabelHost";
            this.sbLabelHost.Nome = "sbLabel2";
            this.sbLabelHost.Sabre.IndiceGlobalizacao = null;
            this.sbLabelHost.Size = new System.Drawing.Size(71, 13);
            this.sbLabelHost.TabIndex = 2;
            this.sbLabelHost.Text = "Servidor Host";
            this.sbLabelHost.Valor = "Servidor Host";
            this.sbLabelHost.ValorInteiro = 0;
            // 
            // sbLabelFromPadrao
            // 
            this.sbLabelFromPadrao.AutoSize = true;
            this.sbLabelFromPadrao.ID = null;
            this.sbLabelFromPadrao.Indice = null;
            this.sbLabelFromPadrao.Location = new System.Drawing.Point(11, 24);
            this.sbLabelFromPadrao.Marcado = false;
            this.sbLabelFromPadrao.Name = "sbLabelFromPadrao";
            this.sbLabelFromPadrao.Nome = "sbLabel1";
            this.sbLabelFromPadrao.Sabre.IndiceGlobalizacao = null;
            this.sbLabelFromPadrao.Size = new System.Drawing.Size(67, 13);
            this.sbLabelFromPadrao.TabIndex = 0;
            this.sbLabelFromPadrao.Text = "From Padrão";
            this.sbLabelFromPadrao.Valor = "From Padrão";
            this.sbLabelFromPadrao.ValorInteiro = 0;
            // 
            // EmailConfiguracao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sbPainelDeTrabalho1);
            this.Name = "EmailConfiguracao";
            this.Size = new System.Drawing.Size(639, 251);
            this.sbPainelDeTrabalho1.ResumeLayout(false);
            this.sbPainelDeTrabalho1.PerformLayout();
            this.sbGroupBoxConfigEmail.ResumeLayout(false);
            this.sbGroupBoxConfigEmail.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
