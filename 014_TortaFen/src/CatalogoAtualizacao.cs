/*
 * Update-file catalogue screen built on SbControleOperacoesBasicas: the six operation overrides
 * forward to ControladorCatalogoAtualizacao, which reads and writes the form through the
 * ICatalogoAtualizacao properties and the bsArquivos binding source. Choosing a grid row sets the
 * controller's InfoAtual to that entry and asks it to show the entry in the fields. The Salvar XML
 * button, added to the working panel's toolbar, calls GerarArquivoXML.
 */
using System.Drawing;
using System.Windows.Forms;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Apresentacao.Win;
using SabreFramework.Apresentacao.Win.Controles;
using SabreFramework.Apresentacao.Win.Controles.Agrupadores;
using SabreFramework.Enumeradores.Apresentacao;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Utilitarios;
using TortaFen.Controladores;
using TortaFen.Interfaces;
using VelriDor.Atributos;

namespace TortaFen
{
    /// <summary>
    /// The catalogue of update files: the working panel's toolbar adds, edits and removes entries in
    /// the grid through the controller, and the XML button writes the catalogue file.
    /// </summary>
    [FenviTraAtributoFuncao("Catálogo de Arquivos de Atualização")]
    public class CatalogoAtualizacao : SbControleOperacoesBasicas, ICatalogoAtualizacao, ITela
    {
        private ControladorCatalogoAtualizacao _ctrl;

        public CatalogoAtualizacao()
        {
            // Must run before the controller is created and the handlers below are attached, since
            // btnSalvarXml, dgvArquivos and bsArquivos are created there.
            InitializeComponent();
            _ctrl = new ControladorCatalogoAtualizacao(this);
            // The catalogue is loaded only when both design-mode checks are false, so the designer
            // shows an empty grid.
            if (!UtilitarioSistema.SbDesignMode && !DesignMode)
                _ctrl.ApresentaCatalogoNaGrid();
            workspace.StatusObservacao();
            btnSalvarXml.Click += (s, e) => _ctrl.GerarArquivoXML();
            // Attached after the first load, so filling the grid at construction does not run this
            // handler.
            dgvArquivos.SelectionChanged += (s, e) =>
            {
                // With an empty list Current is null, and `as` sets InfoAtual to null instead of
                // throwing.
                _ctrl.InfoAtual = bsArquivos.Current as IArquivoDeAtualizacao;
                _ctrl.ApresentaCatalogoNoView();
            };
        }

        #region ICatalogoAtualizacao Members

        public string Nome { get { return txtNome.Text; } set { txtNome.Text = value; } }
        public string EnderecoServidor { get { return txtEnderecoServidor.Text; } set { txtEnderecoServidor.Text = value; } }
        public string EnderecoLocal { get { return txtEnderecoLocal.Text; } set { txtEnderecoLocal.Text = value; } }
        public bool RegAsm { get { return chkRegAsm.Checked; } set { chkRegAsm.Checked = value; } }
        public bool Gac { get { return chkGac.Checked; } set { chkGac.Checked = value; } }
        public bool RegSvr32 { get { return chkRegSvr32.Checked; } set { chkRegSvr32.Checked = value; } }
        public BindingSource ArquivosCatalogados { get { return bsArquivos; } }

        /// <summary>
        /// The status is held by the working panel; this property only forwards it.
        /// </summary>
        public EnumeradorStatusTela StatusAtual
        {
            get { return workspace.StatusAtual; }
            set { workspace.StatusAtual = value; }
        }

        #endregion

        #region SbControleOperacoesBasicas

        public override void Novo() { _ctrl.Novo(); }
        public override void Alterar() { _ctrl.Alterar(); }
        public override void Salvar() { _ctrl.Salvar(); }
        public override void Excluir() { _ctrl.Excluir(); }
        public override void Cancelar() { _ctrl.Cancelar(); }
        public override void Pesquisar() { _ctrl.Pesquisar(); }

        #endregion

        private SbPainelDeTrabalho workspace;
        private ToolStripButton btnSalvarXml;
        private SbGroupBox gpbDados;
        private SbTextEdit txtNome;
        private SbTextEdit txtEnderecoServidor;
        private SbTextEdit txtEnderecoLocal;
        private SbCheckBox chkRegAsm;
        private SbCheckBox chkGac;
        private SbCheckBox chkRegSvr32;
        private DataGridView dgvArquivos;
        private BindingSource bsArquivos;

        /// <summary>
        /// Workspace = this links the working panel to this control. The grid (Fill) is added to
        /// the panel before the Top-docked group box, so the box sits above and the grid fills the
        /// rest. The check fields are shown in plain text columns.
        /// </summary>
        private void InitializeComponent()
        {
            workspace = new SbPainelDeTrabalho { Name = "workspace", Dock = DockStyle.Fill, Workspace = this };
            btnSalvarXml = new ToolStripButton("Salvar XML", Properties.Resources.save_text_xml) { Name = "btnSalvarXml" };
            gpbDados = new SbGroupBox { Name = "gpbDados", Text = "Arquivo", Dock = DockStyle.Top, Height = 110, Bloqueavel = true };
            txtNome = new SbTextEdit { Name = "txtNome", Location = new Point(110, 18), Width = 250 };
            txtEnderecoServidor = new SbTextEdit { Name = "txtEnderecoServidor", Location = new Point(110, 44), Width = 400 };
            txtEnderecoLocal = new SbTextEdit { Name = "txtEnderecoLocal", Location = new Point(110, 70), Width = 400 };
            chkRegAsm = new SbCheckBox { Name = "chkRegAsm", Text = "RegAsm", Location = new Point(530, 18) };
            chkGac = new SbCheckBox { Name = "chkGac", Text = "GAC", Location = new Point(530, 44) };
            chkRegSvr32 = new SbCheckBox { Name = "chkRegSvr32", Text = "RegSvr32", Location = new Point(530, 70) };
            bsArquivos = new BindingSource { DataSource = typeof(IArquivoDeAtualizacao) };
            dgvArquivos = new DataGridView
            {
                Name = "dgvArquivos", Dock = DockStyle.Fill, DataSource = bsArquivos, AutoGenerateColumns = false, ReadOnly = true,
                AllowUserToAddRows = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            foreach (string campo in new[] { "Nome", "EnderecoServidor", "EnderecoLocal", "RegAsm", "Gac", "RegSvr32" })
                dgvArquivos.Columns.Add(new DataGridViewTextBoxColumn { Name = "col" + campo, DataPropertyName = campo, HeaderText = campo });

            gpbDados.Controls.Add(new SbLabel { Text = "Nome", Location = new Point(8, 21), AutoSize = true });
            gpbDados.Controls.Add(new SbLabel { Text = "End. servidor", Location = new Point(8, 47), AutoSize = true });
            gpbDados.Controls.Add(new SbLabel { Text = "End. local", Location = new Point(8, 73), AutoSize = true });
            gpbDados.Controls.AddRange(new Control[] { txtNome, txtEnderecoServidor, txtEnderecoLocal, chkRegAsm, chkGac, chkRegSvr32 });
            workspace.ToolStripBase.Items.Add(btnSalvarXml);
            workspace.Controls.Add(dgvArquivos);
            workspace.Controls.Add(gpbDados);
            Controls.Add(workspace);
            Name = "CatalogoAtualizacao";
            Size = new Size(700, 400);
        }
    }
}
