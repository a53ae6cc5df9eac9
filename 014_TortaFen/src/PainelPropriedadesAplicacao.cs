/*
 * A Windows Forms panel for editing an application's properties: culture, name, version, path,
 * remote-server flag, server configuration file, connection, modules with their assemblies, and
 * parameters. Its public properties read and write the controls directly, so a controller can fill
 * and collect the screen without touching the controls themselves. Most button and combo handlers
 * pass the work to Controlador, cast to IControladorConfiguracaoPropriedades. Parameter add and
 * edit are handled here, through a modal dialog. Screen status is not stored here but passed
 * through to the parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.DominioProblema.Interfaces;
using TortaFen.Interfaces;
using SabreFramework.Enumeradores.Apresentacao;
using SabreFramework.Distribuicao;
using System.Linq;
using SabreFramework.DominioProblema.Sistema;
using SabreFramework.Apresentacao.Win;
using SabreFramework.Apresentacao.Win.Controles;

namespace TortaFen
{
    public partial class PainelPropriedadesAplicacao : SbControleOperacoesBasicas,
        IPropriedadesAplicacao, ITela
    {
        public PainelPropriedadesAplicacao()
        {
            // Every property below reads a control created here, so this call must come before any
            // property is used.
            InitializeComponent();
        }

        #region Propriedades

        /// <summary>
        /// These accessors hand out the controls themselves, so the controller can fill combos and
        /// bind grids directly.
        /// </summary>
        public SbComboBox ComboConexao { get { return cbxConexao; } }

        public SbComboBox ComboCultura { get { return cbxCultura; } }

        public OpenFileDialog DialogoCaminho { get { return ofdCaminho; } }

        public FolderBrowserDialog FolderBrowserDialog { get { return folderBrowserDialog1; } }

        public DataGridView GradeParametros { get { return dgvParametros; } }

        public DataGridView GradeAssemblies { get { return dgvAssemblies; } }

        [System.ComponentModel.Browsable(false)]
        /// <summary>
        /// Retorna o modulo que esta selecionado no combo
        /// </summary>
        public string ModuloSelecionado
        {
            // Returns an empty string, never null, when no module is selected, as Cultura does.
            get { return cbxModulos.SelectedItem == null ? "" : cbxModulos.SelectedItem.ToString(); }
            set { cbxModulos.SelectedItem = value; }
        }
        /// <summary>
        /// Permite inserir modulos na caixa de modulos
        /// </summary>
        public IList<string> Modulos
        {
            // Cast<string> needs every item to be a string; the setter below only adds strings.
            get { return cbxModulos.Items.Cast<string>().ToList(); }
            set
            {
                // A null list is ignored and the current items stay. An empty list clears the
                // combo and selects nothing. Otherwise, for example ["Base", "Vendas"], the combo
                // holds both and "Base" is selected.
                if (value != null)
                {
                    cbxModulos.Items.Clear();
                    foreach (var item in value)
                        cbxModulos.Items.Add(item);
                    // After refilling the combo, the first module (when there is one) is made current.
                    if (cbxModulos.Items.Count > 0)
                        cbxModulos.SelectedItem = cbxModulos.Items[0];
                }
            }
        }

        public string Versao
        {
            get { return txtVersao.Text; }
            set { txtVersao.Text = value; }
        }

        /// <summary>
        /// The controller adds the assembly; the grid is not changed here.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            (Controlador as IControladorConfiguracaoPropriedades).AdicionarAssembly();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Removal is only requested when at least one row is selected. With FullRowSelect,
            // clicking any cell selects its row.
            if (dgvAssemblies != null && dgvAssemblies.SelectedRows.Count > 0)
                (Controlador as IControladorConfiguracaoPropriedades).ExcluirAssembly();
        }


        #endregion

        #region Membros de ITela

        public EnumeradorStatusTela StatusAtual
        {
            get
            {
                // When the parent implements IControladoPorEstados, its status is returned;
                // otherwise the result is Neutro.
                if (this.Parent is IControladoPorEstados)
                    return (this.Parent as IControladoPorEstados).StatusAtual;

                return EnumeradorStatusTela.Neutro;
            }

            set
            {
                // When the parent lacks the interface, the assigned value is dropped.
                if (this.Parent is IControladoPorEstados)
                    (this.Parent as IControladoPorEstados).StatusAtual = value;
            }
        }

        #endregion

        #region Membros de IPropriedadesAplicacao

        public string Cultura
        {
            // Returns an empty string, never null, when no culture is selected.
            get { return cbxCultura.SelectedItem == null ? "" : cbxCultura.SelectedItem.ToString(); }
            set { cbxCultura.SelectedItem = value; }
        }

        public string NomeAplicacao
        {
            get { return txtNomeAplicacao.Text; }
            set { txtNomeAplicacao.Text = value; }
        }

        public string CaminhoAplicacao
        {
            get { return txtCaminhoAplicacao.Text; }
            set { txtCaminhoAplicacao.Text = value; }
        }

        public bool ServidorEstahRemoto
        {
            get { return cbkRemoto.Checked; }
            set { cbkRemoto.Checked = value; }
        }

        public string ArquivoConfServidor
        {
            get { return txtArquivoConfigSrv.Text; }
            set { txtArquivoConfigSrv.Text = value; }
        }

        public string IndentificadorConexao
        {
            get
            {
                // Returns an empty string, not null, when no connection is selected.
                if (cbxConexao.SelectedItem != null)
                    return cbxConexao.SelectedItem.ToString();
                return "";
            }
            set { cbxConexao.SelectedItem = value; }
        }

        public IList<string> IdentificadoresConexoes
        {
            // The typed range variable casts each item to string. The result is a new list, so
            // changing it leaves the combo unchanged.
            get { return Enumerable.ToList(from string idcnx in cbxConexao.Items select idcnx); }
        }

        #endregion

        internal void IniciarInformacoes()
        {
            // Nothing happens unless a controller of the expected type is set.
            if (Controlador != null && Controlador is IControladorConfiguracaoPropriedades)
                (Controlador as IControladorConfiguracaoPropriedades).IniciarInformacoes();
        }

        private void btnCaminhoAplicacao_Click(object sender, EventArgs e)
        {
            if (Controlador != null && Controlador is IControladorConfiguracaoPropriedades)
            {
                string caminho = (Controlador as IControladorConfiguracaoPropriedades).ObtenhaCaminho();
                // The controller's result replaces the text, whatever it is.
                txtCaminhoAplicacao.Text = caminho;
            }
        }

        private void btnArquivoConfSrv_Click(object sender, EventArgs e)
        {
            if (Controlador != null && Controlador is IControladorConfiguracaoPropriedades)
            {
                var caminho = (Controlador as IControladorConfiguracaoPropriedades).ObtenhaArquivoConfServidor();
                txtArquivoConfigSrv.Text = caminho;
            }
        }

        private void btnAdicionarParametro_Click(object sender, EventArgs e)
        {
            PainelParametrosAplicacao painel = new PainelParametrosAplicacao();
            painel.ShowDialog(this);

            // A null Parametro after the dialog closes means nothing was produced, and the grid
            // stays as it was.
            if (painel.Parametro != null)
            {

                // When the grid's source is not an IList<ParametroAplicacao>, such as the
                // designer's BindingSource, the new list starts empty. Otherwise it starts as a
                // copy. Reassigning DataSource makes the grid rebind. For example, a source of 2
                // parameters becomes a new list of 3.
                var lista = dgvParametros.DataSource as IList<ParametroAplicacao>;
                if (lista == null)
                    lista = new List<ParametroAplicacao>();
                else
                    lista = new List<ParametroAplicacao>(lista);
                lista.Add(painel.Parametro);
                dgvParametros.DataSource = lista;
            }
        }

        private void btnEditarParametro_Click(object sender, EventArgs e)
        {
            PainelParametrosAplicacao painel = new PainelParametrosAplicacao();
            // With no selected row, the dialog is created but never shown.
            if (dgvParametros.SelectedRows.Count > 0)
            {
                // The grid row's bound object is passed to the dialog; nothing is written back to
                // the grid afterwards.
                painel.Parametro = dgvParametros.SelectedRows[0].DataBoundItem as ParametroAplicacao;
                painel.ShowDialog(this);
            }
        }

        private void btnIncluirModulo_Click(object sender, EventArgs e)
        {
            PopupPrompt popup = new PopupPrompt("Digite o nome do módulo", "Módulo");
            popup.ShowDialog(this);

            (Controlador as IControladorConfiguracaoPropriedades).AdicioneModulo(popup.Resultado);
        }

        /// <summary>
        /// SelectionChangeCommitted fires for user choices, not for changes made in code, so
        /// filling Modulos does not trigger this handler.
        /// </summary>
        private void cbxModulos_SelectionChangeCommitted(object sender, EventArgs e)
        {
            (Controlador as IControladorConfiguracaoPropriedades).ApresentarAssembliesModuloSelecionado(cbxModulos.SelectedItem.ToString());
        }

        private void btnExcluirModulo_Click(object sender, EventArgs e)
        {
            // With no module selected there is nothing to delete.
            if (cbxModulos.SelectedItem == null)
                return;
            (Controlador as IControladorConfiguracaoPropriedades).ExcluirModuloSelecionado(cbxModulos.SelectedItem.ToString());
            // The item is removed only after the controller call, so the call receives the name
            // that is still selected.
            cbxModulos.Items.Remove(cbxModulos.SelectedItem);

        }
    }
}
