/*
 * Person-registration user control that a ControladorCadastroPessoa drives through the
 * ICadastroPessoa members. Its properties pass field text and combo selections straight to and
 * from the controls, while addresses and phones go to the two child controls. Commands such as
 * Salvar, Alterar, Remover, Limpar and the search are handed to the controller. Changing the type
 * combo shows either the individual or the company group box. On the first paint outside the
 * designer, a handler is registered so that leaving the code box runs the person search.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Apresentacao.Win;

using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using DradaRix.Controle.Interfaces.CIH;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.Controle.Controladores;
using DradaRix.Controle.Interfaces.Controladores;

namespace DradaRix.CIH_WinForms
{
    public partial class CadastroPessoa : SbUserControl, ICadastroPessoa, ITela
    {

        private IPesquisaPessoa _telaPesquisaPessoa;
        private IControladorCadastroPessoa _ctrl;
        private bool _montado;
        private long _id;
        /// <summary>
        /// The controller gets this instance, so it reads and writes the screen through the
        /// interface properties. IniciarControles then fills both combos.
        /// </summary>
        public CadastroPessoa()
        {
            InitializeComponent();
            _ctrl = new ControladorCadastroPessoa(this);
            this.IniciarControles();
            
        }

        #region ICadastroPessoa Members

        public ICadastroEndereco ControleEndereco
        {
            get { return cadastroEndereco1; }
        }

        public ICadastroTelefone ControleTelefone
        {
            get { return cadastroTelefone1; }
        }

        #endregion

        #region ICadastroPessoa Members

        public string Id
        {
            get { return this.txtCodigoPessoa.Text; }
            set { this.txtCodigoPessoa.Text = value; }
        }

        public string Nome
        {
            get { return this.txtNome.Text; }
            set { this.txtNome.Text = value; }
        }

        /// <summary>
        /// No text mask format is set here, so the slashes stay in the returned date text.
        /// </summary>
        public string DataNascimento
        {
            get { return this.mskDtNascimento.Text; }
            set { this.mskDtNascimento.Text = value; }
        }

        public string Email
        {
            get { return this.txtEmail.Text; }
            set { this.txtEmail.Text = value; }
        }

        public ETipoPessoa TipoPessoa
        {
            get { return this.cboTipoPessoa.SelectedItem as ETipoPessoa; }
            set { this.cboTipoPessoa.SelectedItem = value; }
        }

        public ESexo Sexo
        {
            get { return this.cboSexo.SelectedItem as ESexo; }
            set { this.cboSexo.SelectedItem = value; }
        }

        /// <summary>
        /// The mask excludes literals, so a value shown as 123.456.789-01 is read back as
        /// 12345678901. CNPJ works the same way.
        /// </summary>
        public string CPF
        {
            get { return this.mskCPF.Text; }
            set { this.mskCPF.Text = value; }
        }

        public string NomeFantasia
        {
            get { return this.txtNomeFantasia.Text; }
            set { this.txtNomeFantasia.Text = value; }
        }

        public string CNPJ
        {
            get { return this.mskCNPJ.Text; }
            set { this.mskCNPJ.Text = value; }
        }

        public void ExibaTelaInicial()
        {
            this.CarregueTelaInicial();
        }

        /// <summary>
        /// An empty phone list comes back as null, not as an empty list. ObtenhaEnderecos does the
        /// same for addresses.
        /// </summary>
        public IList<ITelefone> ObtenhaTelefones()
        {
            return this.cadastroTelefone1.ObtenhaTelefones().Count == 0 ? null : this.cadastroTelefone1.ObtenhaTelefones();
        }

        public void DefinaTelefones(IList<ITelefone> value)
        {
            this.cadastroTelefone1.DefinaTelefones(value);
        }

        public IList<IEndereco> ObtenhaEnderecos()
        {
            return this.cadastroEndereco1.ObtenhaEnderecos().Count == 0 ? null : this.cadastroEndereco1.ObtenhaEnderecos();
        }

        public void DefinaEnderecos(IList<IEndereco> value)
        {
            this.cadastroEndereco1.DefinaEnderecos(value);
        }
        #endregion

        public void Limpar()
        {
            this._ctrl.Limpar();
            this.cadastroTelefone1.Limpar();
            this.cadastroEndereco1.Limpar();
        }

        /// <summary>
        /// In the designer the getter returns null and the setter does nothing, so the controller
        /// is not reached while the control is being designed.
        /// </summary>
        public IPessoa BPO
        {
            get { return this.DesignMode ? null : this._ctrl.Pessoa; }
            set { if (!this.DesignMode) this._ctrl.Pessoa = value; }
        }

        /// <summary>
        /// Both group boxes fill the same area, so exactly one is shown. Fisica shows the
        /// individual fields, and any other type shows the company fields.
        /// </summary>
        public void HabilitaControlesTipoPessoa()
        {
            if (this.cboTipoPessoa.SelectedItem == null)
                return;

            ETipoPessoa tipoPessoa = this.cboTipoPessoa.SelectedItem as ETipoPessoa;

            if (tipoPessoa.Equals(ETipoPessoa.Fisica))
            {
                this.grbPessoaFisica.Visible = true;
                this.grbPessoaJuridica.Visible = false;
            }
            else
            {
                this.grbPessoaFisica.Visible = false;
                this.grbPessoaJuridica.Visible = true;
            }
        }

        public IList<string> Inconsistencias
        {
            get { return this._ctrl.GetInconsistencias(); }
        }

        private void IniciarControles()
        {
            if (!DesignMode)
            {
                this.cboTipoPessoa.DataSource = SabreFramework.Enumeradores.EnumeradorAbstrato<ETipoPessoa>.ObtenhaTodos();
                this.cboSexo.DataSource = SabreFramework.Enumeradores.EnumeradorAbstrato<ESexo>.ObtenhaTodos();
            }
        }        

        /// <summary>
        /// SelectedIndex 0 requires that each list has at least one item. Setting it on the type
        /// combo raises SelectedIndexChanged, which toggles the group boxes before the controller's
        /// own call runs.
        /// </summary>
        private void CarregueTelaInicial()
        {
            this.cboSexo.DataSource = SabreFramework.Enumeradores.EnumeradorAbstrato<ESexo>.ObtenhaTodos();
            this.cboSexo.SelectedIndex = 0 ;

            this.cboTipoPessoa.DataSource = SabreFramework.Enumeradores.EnumeradorAbstrato<ETipoPessoa>.ObtenhaTodos();
            this.cboTipoPessoa.SelectedIndex = 0;

            this._ctrl.HabilitarControlesTipoPessoa();
        }

        public void Salvar()
        {
            this._ctrl.Adicionar();
        }

        public void Alterar()
        {
            this._ctrl.Atualizar();
        }

        public void Remover()
        {           
            _ctrl.Remover();
        }
        #region SbUserControl
        /// <summary>
        /// _montado makes the registration run once, on the first paint. Without it, each repaint
        /// would register the handler again.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.DesignMode || _montado)
            {
                return;
            }
            MontaDicionarioEventosLostFocusControles();
            MontaDicionarioFocusControles();
            _montado = true;
        }
        #endregion

        #region Eventos

        private void cboTipoPessoa_SelectedIndexChanged(object sender, EventArgs e)
        {
            HabilitaControlesTipoPessoa();
        }

        private void btnPesquisaPessoa_Click(object sender, EventArgs e)
        {
            this.ExecutePesquisaPessoa();
        }

        /// <summary>
        /// A new search screen is created for each search. It is kept in the field and passed to
        /// the controller, which does the lookup.
        /// </summary>
        private void ExecutePesquisaPessoa()
        {
            this._telaPesquisaPessoa = new PesquisaPessoa();
            this._ctrl.BuscaPessoa(this._telaPesquisaPessoa);
        }

        /// <summary>
        /// Enter starts a search only when the code box has text. Enter is itself not a digit, so
        /// it is then suppressed along with every other non-digit key except backspace.
        /// </summary>
        private void Codigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return && !string.IsNullOrEmpty(txtCodigoPessoa.Text))
                this.ExecutePesquisaPessoa();
            //Aceita somente números e BackSpace.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void MontaDicionarioFocusControles()
        {
        }

        /// <summary>
        /// Passes ExecuteTratamentoLostFocusCodigoPessoa to AdicioneEvento for the code box, so
        /// leaving that box also runs the search.
        /// </summary>
        private void MontaDicionarioEventosLostFocusControles()
        {
            this.AdicioneEvento(this.txtCodigoPessoa, ExecuteTratamentoLostFocusCodigoPessoa);
        }

        private delegate void TratarFocusControle();
        
        private void ExecuteTratamentoLostFocusCodigoPessoa()
        {
            this.ExecutePesquisaPessoa();
        }
    }
        #endregion

}
