/*
 * Builds a screen that hosts a database catalog panel inside a work panel whose toolbar carries
 * one save button. The constructor first creates the controls. Outside design mode it then gives
 * the catalog a controller from CriadorControladoresConfiguracao, starts the catalog's data, links
 * the catalog back to the work panel, puts that panel in observation status and subscribes the
 * button. A click on the button asks the catalog to write its XML.
 */
using SabreFramework.Apresentacao.Win;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SabreFramework.Apresentacao.Pesquisa.Interfaces;
using VelriDor.Atributos;
using SabreFramework.Apresentacao.Win.Controles.Agrupadores;
using TortaFen.Criadores;

namespace TortaFen
{
    [FenviTraAtributoFuncao("Configurador de Banco de Dados")]
    public class ConfiguradorBancoDados : UserControl
    {
        private ToolStripButton btnSalvarXml;

        public CatalogoBancoDeDados painelCatalogoBancoDados;

        public SbPainelDeTrabalho workspace;

        /// <summary>
        /// Shown in the designer's property grid; it reads and writes the same object as the public
        /// workspace field.
        /// </summary>
        [Browsable(true)]
        public SbPainelDeTrabalho Workspace
        {
            get { return workspace; }
            set { workspace = value; }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Construtor da tela de configurador de banco de dados, nela será possivel
        /// gravar qualquer configuração de banco de dados para ser utilizada em toda a aplicação.
        /// Possui os controles básicos de controle, alteração, Inclusão e visualização dos bancos de 
        /// dados existentes na aplicação.
        /// </summary>
        public ConfiguradorBancoDados()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                // These assignments must come after InitializeComponent, which creates
                // painelCatalogoBancoDados and sets its Controlador and PainelBase to null.
                painelCatalogoBancoDados.Controlador=CriadorControladoresConfiguracao.CrieCtrlBancoDeDados(painelCatalogoBancoDados);
                painelCatalogoBancoDados.InicieInformacoes();
                painelCatalogoBancoDados.PainelBase = workspace;
                this.workspace.StatusObservacao();


                btnSalvarXml.Click += new EventHandler(btnSalvarXml_Click);
            }
        }

        /// <summary>
        /// Método que chama o método que grava o arquivo .xml com a configuração do banco de dados 
        /// selecionado no catalogo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSalvarXml_Click(object sender, EventArgs e)
        {
            painelCatalogoBancoDados.GravarXML();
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
        /// Docks the catalog in the work panel just under the 55-pixel toolbar: it starts at y = 55
        /// and is 442 - 55 = 387 pixels high.
        /// </summary>
        private void InitializeComponent()
        {
            this.workspace = new SbPainelDeTrabalho();
            this.painelCatalogoBancoDados = new CatalogoBancoDeDados();
            this.btnSalvarXml = new ToolStripButton();
            this.workspace.SuspendLayout();
            this.SuspendLayout();
            // 
            // workspace
            // 
            this.workspace.AutoScroll = true;
            this.workspace.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.workspace.Bloqueavel = true;
            this.workspace.Controls.Add(this.painelCatalogoBancoDados);
            this.workspace.Dock = DockStyle.Fill;
            this.workspace.ID = "27621136";
            this.workspace.Limpavel = false;
            this.workspace.Location = new Point(0, 0);
            this.workspace.Marcado = false;
            this.workspace.Name = "workspace";
            this.workspace.Nome = "workspace";
            this.workspace.Size = new Size(744, 442);
            this.workspace.TabIndex = 0;
            this.workspace.ToolStripBase.DefaultDropDownDirection = ToolStripDropDownDirection.BelowRight;
            this.workspace.ToolStripBase.Items.AddRange(new ToolStripItem[] { this.btnSalvarXml });
            this.workspace.ToolStripBase.Location = new Point(0, 0);
            this.workspace.ToolStripBase.Name = "_toolStripBase";
            this.workspace.ToolStripBase.Size = new Size(744, 55);
            this.workspace.ToolStripBase.TabIndex = 0;
            this.workspace.ToolStripBase.Text = "toolStrip1";
            this.workspace.Valor = "";
            this.workspace.ValorInteiro = 0;
            this.workspace.ValorObjeto = "";
            this.workspace.Workspace = this.painelCatalogoBancoDados;
            // 
            // painelCatalogoBancoDados
            // 
            this.painelCatalogoBancoDados.Banco = null;
            this.painelCatalogoBancoDados.Bloqueavel = false;
            this.painelCatalogoBancoDados.Controlador = null;
            this.painelCatalogoBancoDados.Descricao = "";
            this.painelCatalogoBancoDados.Dock = DockStyle.Fill;
            this.painelCatalogoBancoDados.Habilitado = true;
            this.painelCatalogoBancoDados.Identificador = "";
            this.painelCatalogoBancoDados.Location = new Point(0, 55);
            this.painelCatalogoBancoDados.MetaData = "";
            this.painelCatalogoBancoDados.Name = "painelCatalogoBancoDados";
            this.painelCatalogoBancoDados.Nome = "";
            this.painelCatalogoBancoDados.PainelBase = null;
            this.painelCatalogoBancoDados.Porta = "";
            this.painelCatalogoBancoDados.Provedor = null;
            this.painelCatalogoBancoDados.Senha = "";
            this.painelCatalogoBancoDados.Servidor = "";
            this.painelCatalogoBancoDados.Size = new Size(744, 387);
            this.painelCatalogoBancoDados.TabIndex = 1;
            this.painelCatalogoBancoDados.Usuario = "";
            // 
            // btnSalvarXml
            // 
            this.btnSalvarXml.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSalvarXml.Image = TortaFen.Properties.Resources.save_text_xml;
            this.btnSalvarXml.ImageScaling = ToolStripItemImageScaling.None;
            this.btnSalvarXml.ImageTransparentColor = Color.Magenta;
            this.btnSalvarXml.Name = "btnSalvarXml";
            this.btnSalvarXml.Size = new Size(52, 52);
            this.btnSalvarXml.Text = "Salvar";
            // 
            // ConfiguradorBancoDados
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.workspace);
            this.Name = "ConfiguradorBancoDados";
            this.Size = new Size(744, 442);
            this.workspace.ResumeLayout(false);
            this.workspace.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
