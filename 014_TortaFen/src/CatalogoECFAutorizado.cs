/*
 * A user control that lists ECF records from the bsECFs binding source in a read-only DevExpress
 * grid and shows the current one in the text boxes above it. Logic lives in a controller built in
 * the constructor, which reads and writes the screen through the string properties of
 * ICatalogoECFAutorizado. Grid events hand the current IECF to the controller and call ToView.
 * GravarXML calls ToModel before GerarArquivo. The screen status is kept on the parent when that
 * parent implements IControladoPorEstados.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TortaFen.Criadores;
using TortaFen.Interfaces;
using SabreFramework.Apresentacao.Interfaces;
using DevExpress.Data;
using SabreFramework.Apresentacao.Win;
using SabreFramework.Utilitarios;

namespace TortaFen
{
    public partial class CatalogoECFAutorizado : SbControleOperacoesBasicas, ICatalogoECFAutorizado, ITela
    {
        #region Construtor

        public CatalogoECFAutorizado()
        {
            InitializeComponent();

            // The controller is created after InitializeComponent so that the controls it reaches
            // through this view already exist, and InicieInformacoes must come after it because it
            // calls the controller.
            this._ctrl = CriadorControladorCatalogoECFAutorizado.CrieCtrlECFAutorizado(this);
            this.InicieInformacoes();
        }

        #endregion

        #region Campos

        private IControladorCatalogoECFAutorizado _ctrl;

        #endregion

        #region Métodos

        /// <summary>
        /// Locks the data group so nothing can be typed before Novo or Alterar, and fills the grid
        /// only at run time, so the designer never calls the controller.
        /// </summary>
        private void InicieInformacoes()
        {
            this.gpbDadosECF.Enabled = false;
            if (!UtilitarioSistema.SbDesignMode && !this.DesignMode)
                _ctrl.ApresentarCatalogoNaGrid();
        }

        private void gdvECFs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The as cast yields null when the binding source is empty or its current item is not
            // an IECF, and the controller then receives null.
            _ctrl.ECF = (this.ECFsAutorizados.Current as SabreFramework.DominioProblema.Interfaces.IECF);
            _ctrl.ToView();
        }

        private void gdvECFs_DataSourceChanged(object sender, EventArgs e)
        {
            _ctrl.ECF = (this.ECFsAutorizados.Current as SabreFramework.DominioProblema.Interfaces.IECF);
            _ctrl.ToView();
            // Unlike the selection handler, a new data source also puts the screen status back to
            // Observacao.
            this.StatusAtual = SabreFramework.Enumeradores.Apresentacao.EnumeradorStatusTela.Observacao;
        }

        #endregion

        #region ICatalogoECFAutorizado Members

        public string Codigo
        {
            // Each property maps straight onto a box's Text, so values travel as strings. DataSB,
            // for example, holds the eight digits of its mask in the AAAAMMDD order named by its
            // tooltip, and HoraSB holds six digits in HHMMSS order.
            get { return this.txtCodigo.Text; }
            set { this.txtCodigo.Text = value; }
        }

        public string Serie
        {
            get { return this.txtSerie.Text; }
            set { this.txtSerie.Text = value; }
        }

        public string MFAdicional
        {
            get { return this.txtMFAdicional.Text; }
            set { this.txtMFAdicional.Text = value; }
        }

        public string Tipo
        {
            get { return this.txtTipo.Text; }
            set { this.txtTipo.Text = value; }
        }

        public string Marca
        {
            get { return this.txtMarca.Text; }
            set { this.txtMarca.Text = value; }
        }

        public string Modelo
        {
            get { return this.txtModelo.Text; }
            set { this.txtModelo.Text = value; }
        }

        public string VersaoSB
        {
            get { return this.txtVersaoSB.Text; }
            set { this.txtVersaoSB.Text = value; }
        }

        public string DataSB
        {
            get { return this.txtDataSB.Text; }
            set { this.txtDataSB.Text = value; }
        }

        public string HoraSB
        {
            get { return this.txtHoraSB.Text; }
            set { this.txtHoraSB.Text = value; }
        }

        public string MarcaCC
        {
            get { return this.txtMarcaCC.Text; }
            set { this.txtMarcaCC.Text = value; }
        }

        public string ModeloCC
        {
            get { return this.txtModeloCC.Text; }
            set { this.txtModeloCC.Text = value; }
        }

        public string VersaoCC
        {
            get { return this.txtVersaoCC.Text; }
            set { this.txtVersaoCC.Text = value; }
        }

        public string TotalizadorGeral
        {
            get { return this.txtTotalizadorGeral.Text; }
            set { this.txtTotalizadorGeral.Text = value; }
        }

        public BindingSource ECFsAutorizados
        {
            // Read-only: callers fill or move this binding source, and any change raises the grid
            // handlers above.
            get { return this.bsECFs; }
        }
        
        public void GravarXML() 
        {
            // The model is filled from the boxes first, so the generated file reflects what is on
            // screen and not the last record loaded.
            this.GerarModelo();
            
            _ctrl.GerarArquivo();
        }

        #endregion

        #region SbControleOperacoesBasicas

        public override void Salvar()
        {
            this._ctrl.Salvar();
        }

        public override void AlterarCondicaoEdicao(bool valor)
        {
            this._ctrl.AlterarCondicaoEdicao(valor);
        }

        public override void Excluir()
        {
            // Locks the data group before the controller deletes, so the fields can't be edited
            // while the record goes away.
            this.gpbDadosECF.Enabled = false;
            this._ctrl.Excluir();
        }

        public override void Cancelar()
        {
            this._ctrl.Cancelar();
        }

        #endregion

        #region IAltararCondicaoEdicao Members

        public void AltararCondicaoEdicao(bool valor, params IContainer[] containers)
        {
        }

        #endregion

        #region Novo

        public override void Novo()
        {
            foreach (var controle in this.Controls)
            {
                // The group boxes keep their captions; the controller's Novo clears the fields inside them.
                if (controle is Control && !(controle is GroupBox))
                    (controle as Control).Text = string.Empty;
            }

            // Enabled before the controller's Novo runs, so the cleared fields are ready for
            // typing.
            this.gpbDadosECF.Enabled = true;
            this._ctrl.Novo();
        }

        #endregion

        #region ImplementaoTela

        public SabreFramework.Enumeradores.Apresentacao.EnumeradorStatusTela StatusAtual
        {
            get
            {
                // With no parent that implements IControladoPorEstados, the getter reports Neutro
                // and the setter does nothing, so the status is not kept on this control.
                if (this.Parent is SabreFramework.Apresentacao.Interfaces.IControladoPorEstados)
                    return (this.Parent as SabreFramework.Apresentacao.Interfaces.IControladoPorEstados).StatusAtual;
                else
                    return SabreFramework.Enumeradores.Apresentacao.EnumeradorStatusTela.Neutro;
            }
            set
            {
                if (this.Parent is SabreFramework.Apresentacao.Interfaces.IControladoPorEstados)
                    (this.Parent as SabreFramework.Apresentacao.Interfaces.IControladoPorEstados).StatusAtual = value;
            }
        }

        #endregion

        #region Alterar

        public override void Alterar()
        {
            // Unlocks the data group for editing, then lets the controller change its state.
            this.gpbDadosECF.Enabled = true;
            this._ctrl.Alterar();
        }

        #endregion

        #region Pesquisar

        public override void Pesquisar()
        {
        }

        #endregion

        #region Métodos

        private void GerarModelo()
        {
            this._ctrl.ToModel();
        }

        #endregion

        #region Eventos DevExpress

        private void gdvECFs_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Same path as a data-source change: loads the focused row and sets Observacao, so
            // moving to another row returns the parent to viewing status.
            _ctrl.ECF = (this.ECFsAutorizados.Current as SabreFramework.DominioProblema.Interfaces.IECF);
            _ctrl.ToView();
            this.StatusAtual = SabreFramework.Enumeradores.Apresentacao.EnumeradorStatusTela.Observacao;
        }

        #endregion
    }
}
