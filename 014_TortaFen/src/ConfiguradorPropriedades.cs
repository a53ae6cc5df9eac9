/*
 * Builds a screen that hosts an application properties panel inside a work panel with an empty
 * toolbar. Outside design mode the constructor gives the panel a controller from
 * CriadorControladoresConfiguracao and sets the work panel as its base, replacing the nulls set in
 * InitializeComponent. Only after that does it call IniciarInformacoes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VelriDor.Atributos;
using TortaFen.Criadores;
using SabreFramework.Apresentacao.Win.Controles.Agrupadores;

namespace TortaFen
{
    [FenviTraAtributoFuncao("Configurador Propriedades")]
    public class ConfiguradorPropriedades : UserControl
    {
        private SbPainelDeTrabalho sbPainelDeTrabalho1;
        private PainelPropriedadesAplicacao painelArquivoPropriedades;
        private SaveFileDialog saveFileDialog1;
        private System.ComponentModel.IContainer components = null;

        public ConfiguradorPropriedades()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                painelArquivoPropriedades.Controlador=CriadorControladoresConfiguracao.CrieControladorCofiguracaoPropriedades(painelArquivoPropriedades);

                painelArquivoPropriedades.PainelBase = this.sbPainelDeTrabalho1;

                painelArquivoPropriedades.IniciarInformacoes();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The properties panel sits at y = 55, below the 55-pixel toolbar, and is 561 - 55 = 506
        /// pixels high.
        /// </summary>
        private void InitializeComponent()
        {
            this.saveFileDialog1 = new SaveFileDialog();
            this.sbPainelDeTrabalho1 = new SbPainelDeTrabalho();
            this.painelArquivoPropriedades = new PainelPropriedadesAplicacao();
            this.sbPainelDeTrabalho1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbPainelDeTrabalho1
            // 
            this.sbPainelDeTrabalho1.AutoScroll = true;
            this.sbPainelDeTrabalho1.Bloqueavel = true;
            this.sbPainelDeTrabalho1.Controls.Add(this.painelArquivoPropriedades);
            this.sbPainelDeTrabalho1.Cursor = Cursors.Arrow;
            this.sbPainelDeTrabalho1.Dock = DockStyle.Fill;
            this.sbPainelDeTrabalho1.ID = "66343369";
            this.sbPainelDeTrabalho1.Limpavel = false;
            this.sbPainelDeTrabalho1.Location = new Point(0, 0);
            this.sbPainelDeTrabalho1.Marcado = false;
            this.sbPainelDeTrabalho1.Name = "sbPainelDeTrabalho1";
            this.sbPainelDeTrabalho1.Nome = "workspace";
            this.sbPainelDeTrabalho1.Size = new Size(639, 561);
            this.sbPainelDeTrabalho1.TabIndex = 0;
            this.sbPainelDeTrabalho1.ToolStripBase.DefaultDropDownDirection = ToolStripDropDownDirection.BelowRight;
            this.sbPainelDeTrabalho1.ToolStripBase.Location = new Point(0, 0);
            this.sbPainelDeTrabalho1.ToolStripBase.Name = "_toolStripBase";
            this.sbPainelDeTrabalho1.ToolStripBase.Size = new Size(639, 55);
            this.sbPainelDeTrabalho1.ToolStripBase.TabIndex = 0;
            this.sbPainelDeTrabalho1.ToolStripBase.Text = "toolStrip1";
            this.sbPainelDeTrabalho1.Valor = "";
            this.sbPainelDeTrabalho1.ValorInteiro = 0;
            this.sbPainelDeTrabalho1.ValorObjeto = "";
            // 
            // painelArquivoPropriedades
            // 
            this.painelArquivoPropriedades.ArquivoConfServidor = "";
            this.painelArquivoPropriedades.Bloqueavel = false;
            this.painelArquivoPropriedades.CaminhoAplicacao = "";
            this.painelArquivoPropriedades.Controlador = null;
            this.painelArquivoPropriedades.Cultura = "";
            this.painelArquivoPropriedades.Dock = DockStyle.Fill;
            this.painelArquivoPropriedades.Habilitado = true;
            this.painelArquivoPropriedades.IndentificadorConexao = "";
            this.painelArquivoPropriedades.Location = new Point(0, 55);
            this.painelArquivoPropriedades.Modulos = null;
            this.painelArquivoPropriedades.Name = "painelArquivoPropriedades";
            this.painelArquivoPropriedades.NomeAplicacao = "";
            this.painelArquivoPropriedades.PainelBase = null;
            this.painelArquivoPropriedades.ServidorEstahRemoto = false;
            this.painelArquivoPropriedades.Size = new Size(639, 506);
            this.painelArquivoPropriedades.TabIndex = 1;
            this.painelArquivoPropriedades.Versao = "";
            // 
            // ConfiguradorPropriedades
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.sbPainelDeTrabalho1);
            this.Name = "ConfiguradorPropriedades";
            this.Size = new Size(639, 561);
            this.sbPainelDeTrabalho1.ResumeLayout(false);
            this.sbPainelDeTrabalho1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
