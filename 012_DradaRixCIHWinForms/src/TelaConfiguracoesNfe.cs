/*
 * A form based on FormCrudWin that only sizes and places its inherited toolbar and workspace
 * panel; it adds no controls or behavior of its own.
 */
using System.ComponentModel;
using SabreFramework.Apresentacao.Win;

namespace DradaRix.CIH_WinForms
{
    public class TelaConfiguracoesNfe : FormCrudWin
    {
        private IContainer components = null;

        public TelaConfiguracoesNfe()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            _pnlTrabalho.SuspendLayout();
            SuspendLayout();
            // 
            // _toolStripBase
            // 
            _pnlTrabalho.ToolStripBase.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
            _pnlTrabalho.ToolStripBase.Location = new System.Drawing.Point(0, 0);
            _pnlTrabalho.ToolStripBase.Name = "_toolStripBase";
            _pnlTrabalho.ToolStripBase.Size = new System.Drawing.Size(591, 55);
            _pnlTrabalho.ToolStripBase.TabIndex = 0;
            _pnlTrabalho.ToolStripBase.Text = "toolStrip1";
            // 
            // _pnlTrabalho
            // 
            _pnlTrabalho.Controls.SetChildIndex(_pnlWorkspace, 0);
            // 
            // _pnlWorkspace
            // 
            _pnlWorkspace.Location = new System.Drawing.Point(0, 55);
            _pnlWorkspace.Size = new System.Drawing.Size(591, 337);
            // 
            // TelaConfiguracoesNfe
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(591, 392);
            Name = "TelaConfiguracoesNfe";
            Text = "TelaConfiguracoesNfe";
            _pnlTrabalho.ResumeLayout(false);
            _pnlTrabalho.PerformLayout();
            ResumeLayout(false);

        }
    }
}
