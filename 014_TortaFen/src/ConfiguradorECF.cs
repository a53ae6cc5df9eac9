/*
 * Builds a screen that places an authorized ECF catalog inside a work panel in observation status,
 * with one image button on the panel's toolbar. The constructor creates the controls and always
 * subscribes the button, whose click asks the catalog to write its XML; no controller is assigned
 * here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VelriDor.Atributos;
using TortaFen.Criadores;
using SabreFramework.Apresentacao.Win.Controles.Agrupadores;
using SabreFramework.Enumeradores.Apresentacao;

namespace TortaFen
{
    [FenviTraAtributoFuncao("Configurador de ECF")]
    public class ConfiguradorECF : UserControl
    {
        private SbPainelDeTrabalho sbPainelDeTrabalho1;
        private CatalogoECFAutorizado catalogoECFAutorizado1;
        private ToolStripButton toolStripButton1;
        private System.ComponentModel.IContainer components = null;

        public ConfiguradorECF()
        {
            InitializeComponent();
            toolStripButton1.Click += new EventHandler(toolStripButton1_Click);
        }

        void toolStripButton1_Click(object sender, EventArgs e)
        {
            catalogoECFAutorizado1.GravarXML();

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
        /// The catalog starts at y = 31, under the 31-pixel toolbar, and fills the remaining 355 -
        /// 31 = 324 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.sbPainelDeTrabalho1 = new SbPainelDeTrabalho();
            this.catalogoECFAutorizado1 = new CatalogoECFAutorizado();
            this.toolStripButton1 = new ToolStripButton();
            this.sbPainelDeTrabalho1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbPainelDeTrabalho1
            // 
            this.sbPainelDeTrabalho1.Controls.Add(this.catalogoECFAutorizado1);
            this.sbPainelDeTrabalho1.Dock = DockStyle.Fill;
            this.sbPainelDeTrabalho1.Location = new Point(0, 0);
            this.sbPainelDeTrabalho1.Name = "sbPainelDeTrabalho1";
            this.sbPainelDeTrabalho1.Size = new Size(766, 355);
            this.sbPainelDeTrabalho1.StatusAtual = EnumeradorStatusTela.Observacao;
            this.sbPainelDeTrabalho1.TabIndex = 0;
            this.sbPainelDeTrabalho1.ToolStripBase.DefaultDropDownDirection = ToolStripDropDownDirection.BelowRight;
            this.sbPainelDeTrabalho1.ToolStripBase.Dock = DockStyle.Top;
            this.sbPainelDeTrabalho1.ToolStripBase.GripMargin = new Padding(2);
            this.sbPainelDeTrabalho1.ToolStripBase.GripStyle = ToolStripGripStyle.Visible;
            this.sbPainelDeTrabalho1.ToolStripBase.Items.AddRange(new ToolStripItem[] { this.toolStripButton1 });
            this.sbPainelDeTrabalho1.ToolStripBase.Location = new Point(0, 0);
            this.sbPainelDeTrabalho1.ToolStripBase.Name = "_toolStripBase";
            this.sbPainelDeTrabalho1.ToolStripBase.Size = new Size(766, 31);
            this.sbPainelDeTrabalho1.ToolStripBase.TabIndex = 0;
            this.sbPainelDeTrabalho1.ToolStripBase.Text = "toolStrip1";
            this.sbPainelDeTrabalho1.ToolStripBase.TextDirection = ToolStripTextDirection.Horizontal;
            // 
            // catalogoECFAutorizado1
            // 
            this.catalogoECFAutorizado1.Codigo = "";
            this.catalogoECFAutorizado1.DataSB = "";
            this.catalogoECFAutorizado1.Dock = DockStyle.Fill;
            this.catalogoECFAutorizado1.HoraSB = "";
            this.catalogoECFAutorizado1.Location = new Point(0, 31);
            this.catalogoECFAutorizado1.Marca = "";
            this.catalogoECFAutorizado1.MarcaCC = "";
            this.catalogoECFAutorizado1.MFAdicional = "";
            this.catalogoECFAutorizado1.Modelo = "";
            this.catalogoECFAutorizado1.ModeloCC = "";
            this.catalogoECFAutorizado1.Name = "catalogoECFAutorizado1";
            this.catalogoECFAutorizado1.Serie = "";
            this.catalogoECFAutorizado1.Size = new Size(766, 324);
            this.catalogoECFAutorizado1.StatusAtual = EnumeradorStatusTela.Observacao;
            this.catalogoECFAutorizado1.TabIndex = 1;
            this.catalogoECFAutorizado1.Tipo = "";
            this.catalogoECFAutorizado1.TotalizadorGeral = "";
            this.catalogoECFAutorizado1.VersaoCC = "";
            this.catalogoECFAutorizado1.VersaoSB = "";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = TortaFen.Properties.Resources.xml_icon;
            this.toolStripButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(23, 28);
            this.toolStripButton1.Text = "toolStripButton1";
            // 
            // ConfiguradorECF
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.sbPainelDeTrabalho1);
            this.Name = "ConfiguradorECF";
            this.Size = new Size(766, 355);
            this.sbPainelDeTrabalho1.ResumeLayout(false);
            this.sbPainelDeTrabalho1.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
