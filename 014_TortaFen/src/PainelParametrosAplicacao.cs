/*
 * A borderless form that hands its name, description, identifier, value, type and value-grid
 * controls to a controller created in the constructor; that controller holds the edited parameter
 * and does the adding and removing of values, while the form's buttons forward to it or close the
 * form.
 */
using SabreFramework.Apresentacao.Win;
using SabreFramework.Apresentacao.Win.Controles;
using SabreFramework.Apresentacao.Interfaces;
using TortaFen.Interfaces;
using TortaFen.Criadores;
using System;


namespace TortaFen
{
    public partial class PainelParametrosAplicacao : FormBaseWin, IPainelParametroAplicacao, ITela
    {

        private IControladorPainelParametroAplicacao _ctrl;

        public PainelParametrosAplicacao()
        {
            // Must run first: the exposed control properties return fields that stay null until
            // this call, and the controller is built from this form.
            InitializeComponent();
            _ctrl = CriadorControladoresConfiguracao.CrieControladorPainelParametroAplicacao(this);
            _ctrl.IniciarValores();
        }



        public SbComboBox CbxTipo
        {
            get { return cbxTipo; }
        }

        public SbTextEdit TxtIdentificador
        {
            get { return txtIdentificador; }
        }

        public SbTextEdit TxtValor
        {
            get { return txtValor; }
        }

        public System.Windows.Forms.DataGridView GradeValores
        {
            get { return dataGridView1; }
        }

        public SbTextEdit TxtNomeParamentro
        {
            get { return txtNomeParametro; }
        }

        public SbTextEdit TxtDescricao
        {
            get { return txtDescricao; }
        }



        /// <summary>
        /// Reads and writes go straight through to the controller, so the form keeps no copy of the
        /// parameter.
        /// </summary>
        public SabreFramework.DominioProblema.Sistema.ParametroAplicacao Parametro
        {
            get
            {
                return _ctrl.ParametroAplicacao;
            }
            set
            {
                _ctrl.ParametroAplicacao = value;
            }
        }

        /// <summary>
        /// Confirming only closes the form; no controller call is made here.
        /// </summary>
        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void sbSimpleButton1_Click(object sender, EventArgs e)
        {
            _ctrl.AdicinarValorParametro();
        }

        private void sbSimpleButton2_Click(object sender, EventArgs e)
        {
            _ctrl.ExcluirValorParametro();
        }

    }
}
