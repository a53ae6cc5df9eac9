/*
 * Builds a fixed-size WinForms settings screen on the framework's FormCrudWin, with nested tab
 * pages for company, e-mail and proxy, NF-e directories and web services, digital certificate and
 * DANFE printing. A controller is injected through ControladorConfiguracoes and kept both as its
 * typed interface and as the base presentation controller. The controller fills the combo boxes
 * through the write-only list properties, then reads and writes selections through the typed
 * properties. Two buttons are wired in InitializeComponent: one opens the Windows certificate
 * picker, the other asks the controller for default web service values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DradaRix.Controle.Interfaces.CIH;
using DradaRix.Controle.Interfaces.Controladores;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Apresentacao.Pesquisa.Interfaces;
using SabreFramework.Apresentacao.Win;
using SabreFramework.Apresentacao.Win.Controles;
using SabreFramework.Apresentacao.Win.Controles.Agrupadores;
using SylaLix.DradaRix.PrototipoCriador.Uteis.Enumeradores.Configuracoes;

namespace DradaRix.CIH_WinForms
{
    /// <summary>
    /// Settings form that opens directly in edit state, with no add, delete or search actions.
    /// </summary>
    public class TelaConfiguracoes : FormCrudWin, ITelaConfiguracoes, ITela
    {
        /// <summary>
        /// Typed controller reference used by the default-web-services button; it stays null until
        /// ControladorConfiguracoes is assigned, so that assignment must happen before the form is
        /// used.
        /// </summary>
        private IControladorConfiguracoes _controlador;

        private SbTabledPanel tabControl1;
        private TabPage tabEmpresa;
        private TabPage tabEmail;
        private TabPage tabNfe;
        private TabPage tabCertificado;
        private TabPage tabPage5;
        private SbTabledPanel tabControl2;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button btConfiguracoesPadroes;
        private SbTabledPanel tabControl3;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage6;
        private Button button2;
        private SbTextEdit txtDiasAvisarCertificadoExpirado;
        private SbLabel sbLabel2;
        private SbTextEdit txtNumeroSerieCertificadoDigital;
        private SbLabel sbLabel1;
        private SbComboBox cbPosicaoImpressaoCanhoto;
        private SbLabel label1;
        private SbComboBox cbFormatoImpressaoDescontos;
        private SbLabel label2;
        private SbLabel label3;
        private SbRadioButtom rbPaisagem;
        private SbRadioButtom rbRetrato;
        private SbComboBox cbTamanhoFonteObservacoes;
        private SbLabel label4;
        private SbTextEdit txtDiretorioLogomarca;
        private SbLabel sbLabel3;
        private SbTextEdit txtMascaraFormatoUnidades;
        private SbLabel sbLabel5;
        private SbTextEdit txtMascaraFormatoQuantidadeItens;
        private SbLabel sbLabel4;
        private SbCheckBox chkTotalizarCfopNaImpressao;
        private SbCheckBox chkUtilizaSsl;
        private SbTextEdit txtSenhaEmail;
        private SbLabel sbLabel10;
        private SbTextEdit txtPortaEmail;
        private SbLabel sbLabel9;
        private SbTextEdit txtServidorSmtp;
        private SbLabel sbLabel8;
        private SbTextEdit txtNomeDeExibicao;
        private SbLabel sbLabel7;
        private SbTextEdit txtEnderecoDeEmail;
        private SbLabel sbLabel6;
        private SbTextEdit txtUsuarioProxy;
        private SbLabel sbLabel14;
        private SbTextEdit txtSenhaProxy;
        private SbLabel sbLabel11;
        private SbTextEdit txtPortaProxy;
        private SbLabel sbLabel12;
        private SbTextEdit txtHostProxy;
        private SbLabel sbLabel13;
        private SbComboBox cbTipoAmbiente;
        private SbLabel label5;
        private SbCheckBox chkAtivaTrace;
        private SbTextEdit txtDiretorioArquivoPacketXtr;
        private SbLabel sbLabel15;
        private SbTextEdit txtDiretorioArquivoPacketFormSegXtr;
        private SbLabel sbLabel17;
        private SbTextEdit txtDiretorioArquivoPacketCCeXtr;
        private SbLabel sbLabel16;
        private SbTextEdit txtDiretorioPrincipal;
        private SbLabel sbLabel18;
        private SbTextEdit txtDiretorioSchemas;
        private SbLabel sbLabel19;
        private SbTextEdit txtVersaoProc;
        private SbLabel sbLabel20;
        private SbTextEdit txtWsNfeCancelamento;
        private SbLabel sbLabel21;
        private SbTextEdit txtWsNfeDownloadNf;
        private SbLabel sbLabel25;
        private SbTextEdit txtWsNfeConsultaProtocolo;
        private SbLabel sbLabel24;
        private SbTextEdit txtWsNfeConsultaDest;
        private SbLabel sbLabel23;
        private SbTextEdit txtWsNfeConsultaCadastro;
        private SbLabel sbLabel22;
        private SbTextEdit txtWsNfeStatusServico;
        private SbLabel sbLabel32;
        private SbTextEdit txtWsNfeRetornoRecepcao;
        private SbLabel sbLabel31;
        private SbTextEdit txtWsNfeRecepcaoEvento;
        private SbLabel sbLabel30;
        private SbTextEdit txtWsNfeRecepcaoDpec;
        private SbLabel sbLabel29;
        private SbTextEdit txtWsNfeRecepcao;
        private SbLabel sbLabel28;
        private SbTextEdit txtWsNfeManifestacao;
        private SbLabel sbLabel27;
        private SbTextEdit txtInscricaoEstadual;
        private SbLabel sbLabel34;
        private SbLabel sbLabel33;
        private SbMaskedEdit txtCnpjEmpresa;
        private SbTextEdit txtModeloNfe;
        private SbLabel sbLabel35;
        private SbTextEdit txtSerieNfe;
        private SbLabel sbLabel36;
        private SbTextEdit txtCodigoEstadoIbge;
        private SbLabel sbLabel37;
        private SbComboBox cbFusoHorario;
        private SbLabel label6;
        private SbTextEdit txtUfEmpresa;
        private SbLabel sbLabel38;
        private SbTextEdit txtWsNfeConsultaDpec;
        private SbLabel sbLabel39;
        private SbTextEdit txtWsNfeInutilizacao;
        private SbLabel sbLabel26;
        /// <summary>
        /// Stays null unless components are added to it; Dispose checks for that.
        /// </summary>
        private IContainer components = null;

        public TelaConfiguracoes()
        {
            InitializeComponent();

            // Hiding these toolbar buttons leaves the screen able only to edit and save the single
            // settings record.
            PnlTrabalho.BtnAdicionar.Visible = false;
            PnlTrabalho.BtnExcluir.Visible = false;
            PnlTrabalho.BtnPesquisar.Visible = false;
            // Switches the work panel to edit status at construction, so fields start editable
            // without any user action.
            PnlTrabalho.AlterarStatus(SabreFramework.Enumeradores.Apresentacao.EnumeradorStatusTela.Edicao);
        }

        public IList<ETipoAmbienteNfe> TiposDeAmbienteDisponiveis
        {
            // Each list setter replaces the combo's DataSource, so the choices shown are exactly
            // the list the controller passes in.
            set { cbTipoAmbiente.DataSource = value; }
        }

        public IList<EPosicaoImpressaoCanhotoDanfe> PosicaoDeImpressaoDoCanhotoDisponiveis
        {
            set { cbPosicaoImpressaoCanhoto.DataSource = value; }
        }

        public List<String> TamanhosDeFonteParaObsDisponiveis
        {
            set { cbTamanhoFonteObservacoes.DataSource = value; }
        }

        public IList<ETipoDescricaoDescontoDanfe> FormatoDeImpressaoDeDescontoDisponiveis
        {
            set { cbFormatoImpressaoDescontos.DataSource = value; }
        }

        public List<String> FusoHorariosDisponiveis
        {
            set { cbFusoHorario.DataSource = value; }
        }

        public IControladorConfiguracoes ControladorConfiguracoes
        {
            set
            {
                // The same object is kept twice: typed for settings-specific calls, and through
                // the base Controlador for the framework. The explicit cast throws
                // InvalidCastException if the value does not implement
                // IControladorAbstratoApresentacao.
                _controlador = value;
                Controlador = (IControladorAbstratoApresentacao) value;
            }
        }

        public EPosicaoImpressaoCanhotoDanfe PosicaoDeImpressaoDoCanhotoSelecionado
        {
            get
            {
                // With no selection, casting a null SelectedItem yields null; an item of another
                // type throws InvalidCastException, which is caught and also turns into null.
                try
                {
                    return (EPosicaoImpressaoCanhotoDanfe) cbPosicaoImpressaoCanhoto.SelectedItem;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            set { cbPosicaoImpressaoCanhoto.SelectedItem = value; }
        }

        public int TamanhosDeFonteParaObsSelecionado
        {
            get
            {
                // Items are strings, so the selection is parsed back to int. For example, "8"
                // gives 8. With no selection, ToString throws NullReferenceException, and a
                // non-numeric item throws FormatException; both are caught and give 5.
                try
                {
                    return int.Parse(cbTamanhoFonteObservacoes.SelectedItem.ToString());
                }
                catch (Exception)
                {

                    return 5;
                }
            }
            // Converted to string so it can match the string items, for example 8 becomes "8".
            set { cbTamanhoFonteObservacoes.SelectedItem = value.ToString(); }
        }

        public ETipoDescricaoDescontoDanfe FormatoDeImpressaoDeDescontoSelecionado
        {
            get
            {
                try
                {
                    // Same cast-or-null pattern as the canhoto position getter.
                    return (ETipoDescricaoDescontoDanfe) cbFormatoImpressaoDescontos.SelectedItem;
                }
                catch (Exception)
                {

                    return null;
                }
            }
            set { cbFormatoImpressaoDescontos.SelectedItem = value; }
        }

        public string FusoHorarioSelecionado
        {
            get
            {
                try
                {
                    // No selection makes ToString throw, which is caught and returns null rather
                    // than an empty string.
                    return cbFusoHorario.SelectedItem.ToString();
                }
                catch (Exception)
                {

                    return null;
                }
            }
            set { cbFusoHorario.SelectedItem = value; }
        }

        public ETipoAmbienteNfe TiposDeAmbienteSelecionado
        {
            get
            {
                try
                {
                    // Same cast-or-null pattern; callers must handle a null environment.
                    return (ETipoAmbienteNfe) cbTipoAmbiente.SelectedItem;
                }
                catch (Exception)
                {

                    return null;
                }
            }
            set { cbTipoAmbiente.SelectedItem = value; }
        }

        /// <summary>
        /// Shows the form modeless, so the call returns at once and the caller is not blocked.
        /// </summary>
        public void Apresentar()
        {
            Show();
        }

        private void btSelecionarCertificado_Click(object sender, EventArgs e)
        {
            // Opens the current user's personal certificate store. OpenExistingOnly keeps a
            // missing store from being created.
            var store = new X509Store("MY", StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection collection = store.Certificates;
            // Keeps only certificates whose key usage includes digital signature. The validOnly
            // argument is false, so expired or untrusted certificates are still listed.
            X509Certificate2Collection collection1 = (X509Certificate2Collection) collection.Find(X509FindType.FindByKeyUsage, X509KeyUsageFlags.DigitalSignature, false);
            X509Certificate2Collection scollection = X509Certificate2UI.SelectFromCollection(collection1, "Certificado(s) Digital(is) disponível(is)", "Selecione o certificado digital para uso no aplicativo", X509SelectionFlag.SingleSelection);

            // When the user cancels, the returned collection is empty and the text box keeps its
            // previous value.
            if (scollection.Count > 0)
            {
                X509Certificate2 x509Cert = scollection[0];
                // Only the serial number is stored, so the certificate must be found again later
                // by serial number.
                txtNumeroSerieCertificadoDigital.Text = x509Cert.SerialNumber;
            }
        }

        private void btPreencherComWebServicesPadroes_Click(object sender, EventArgs e)
        {
            // Filling in the defaults is left entirely to the controller, which is expected to
            // push values back into the web service fields.
            _controlador.PreencherWebServicesPadroes();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container's components only during explicit disposal. The base class
            // then disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the tab hierarchy and its controls, with layout suspended until the end. All
        /// combo boxes use DropDownList, so SelectedItem can only come from the bound list. The UF
        /// field is capped at 2 characters. The two button Click handlers are attached here, and
        /// the window is fixed-size with no maximize box.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TelaConfiguracoes));
            tabControl1 = new SbTabledPanel();
            tabEmpresa = new TabPage();
            txtUfEmpresa = new SbTextEdit();
            sbLabel38 = new SbLabel();
            cbFusoHorario = new SbComboBox();
            label6 = new SbLabel();
            txtCodigoEstadoIbge = new SbTextEdit();
            sbLabel37 = new SbLabel();
            txtSerieNfe = new SbTextEdit();
            sbLabel36 = new SbLabel();
            txtModeloNfe = new SbTextEdit();
            sbLabel35 = new SbLabel();
            txtInscricaoEstadual = new SbTextEdit();
            sbLabel34 = new SbLabel();
            sbLabel33 = new SbLabel();
            txtCnpjEmpresa = new SbMaskedEdit();
            tabEmail = new TabPage();
            tabControl2 = new SbTabledPanel();
            tabPage1 = new TabPage();
            chkUtilizaSsl = new SbCheckBox();
            txtSenhaEmail = new SbTextEdit();
            sbLabel10 = new SbLabel();
            txtPortaEmail = new SbTextEdit();
            sbLabel9 = new SbLabel();
            txtServidorSmtp = new SbTextEdit();
            sbLabel8 = new SbLabel();
            txtNomeDeExibicao = new SbTextEdit();
            sbLabel7 = new SbLabel();
            txtEnderecoDeEmail = new SbTextEdit();
            sbLabel6 = new SbLabel();
            tabPage2 = new TabPage();
            txtUsuarioProxy = new SbTextEdit();
            sbLabel14 = new SbLabel();
            txtSenhaProxy = new SbTextEdit();
            sbLabel11 = new SbLabel();
            txtPortaProxy = new SbTextEdit();
            sbLabel12 = new SbLabel();
            txtHostProxy = new SbTextEdit();
            sbLabel13 = new SbLabel();
            tabNfe = new TabPage();
            btConfiguracoesPadroes = new Button();
            tabControl3 = new SbTabledPanel();
            tabPage3 = new TabPage();
            txtVersaoProc = new SbTextEdit();
            sbLabel20 = new SbLabel();
            txtDiretorioSchemas = new SbTextEdit();
            sbLabel19 = new SbLabel();
            txtDiretorioPrincipal = new SbTextEdit();
            sbLabel18 = new SbLabel();
            txtDiretorioArquivoPacketFormSegXtr = new SbTextEdit();
            sbLabel17 = new SbLabel();
            txtDiretorioArquivoPacketCCeXtr = new SbTextEdit();
            sbLabel16 = new SbLabel();
            txtDiretorioArquivoPacketXtr = new SbTextEdit();
            sbLabel15 = new SbLabel();
            chkAtivaTrace = new SbCheckBox();
            cbTipoAmbiente = new SbComboBox();
            label5 = new SbLabel();
            tabPage4 = new TabPage();
            txtWsNfeConsultaDpec = new SbTextEdit();
            sbLabel39 = new SbLabel();
            txtWsNfeDownloadNf = new SbTextEdit();
            sbLabel25 = new SbLabel();
            txtWsNfeConsultaProtocolo = new SbTextEdit();
            sbLabel24 = new SbLabel();
            txtWsNfeConsultaDest = new SbTextEdit();
            sbLabel23 = new SbLabel();
            txtWsNfeConsultaCadastro = new SbTextEdit();
            sbLabel22 = new SbLabel();
            txtWsNfeCancelamento = new SbTextEdit();
            sbLabel21 = new SbLabel();
            tabPage6 = new TabPage();
            txtWsNfeInutilizacao = new SbTextEdit();
            sbLabel26 = new SbLabel();
            txtWsNfeStatusServico = new SbTextEdit();
            sbLabel32 = new SbLabel();
            txtWsNfeRetornoRecepcao = new SbTextEdit();
            sbLabel31 = new SbLabel();
            txtWsNfeRecepcaoEvento = new SbTextEdit();
            sbLabel30 = new SbLabel();
            txtWsNfeRecepcaoDpec = new SbTextEdit();
            sbLabel29 = new SbLabel();
            txtWsNfeRecepcao = new SbTextEdit();
            sbLabel28 = new SbLabel();
            txtWsNfeManifestacao = new SbTextEdit();
            sbLabel27 = new SbLabel();
            tabCertificado = new TabPage();
            button2 = new SbSimpleButton();
            txtDiasAvisarCertificadoExpirado = new SbTextEdit();
            sbLabel2 = new SbLabel();
            txtNumeroSerieCertificadoDigital = new SbTextEdit();
            sbLabel1 = new SbLabel();
            tabPage5 = new TabPage();
            chkTotalizarCfopNaImpressao = new SbCheckBox();
            txtMascaraFormatoUnidades = new SbTextEdit();
            sbLabel5 = new SbLabel();
            txtMascaraFormatoQuantidadeItens = new SbTextEdit();
            sbLabel4 = new SbLabel();
            txtDiretorioLogomarca = new SbTextEdit();
            sbLabel3 = new SbLabel();
            cbTamanhoFonteObservacoes = new SbComboBox();
            label4 = new SbLabel();
            rbPaisagem = new SbRadioButtom();
            rbRetrato = new SbRadioButtom();
            label3 = new SbLabel();
            cbFormatoImpressaoDescontos = new SbComboBox();
            label2 = new SbLabel();
            cbPosicaoImpressaoCanhoto = new SbComboBox();
            label1 = new SbLabel();
            _pnlTrabalho.SuspendLayout();
            _pnlWorkspace.SuspendLayout();
            tabControl1.SuspendLayout();
            tabEmpresa.SuspendLayout();
            tabEmail.SuspendLayout();
            tabControl2.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            tabNfe.SuspendLayout();
            tabControl3.SuspendLayout();
            tabPage3.SuspendLayout();
            tabPage4.SuspendLayout();
            tabPage6.SuspendLayout();
            tabCertificado.SuspendLayout();
            tabPage5.SuspendLayout();
            SuspendLayout();
            // 
            // _pnlTrabalho
            // 
            _pnlTrabalho.Size = new Size(597, 423);
            // 
            // _pnlTrabalho.ToolStripBase
            // 
            _pnlTrabalho.ToolStripBase.DefaultDropDownDirection = ToolStripDropDownDirection.BelowRight;
            _pnlTrabalho.ToolStripBase.Location = new Point(0, 0);
            _pnlTrabalho.ToolStripBase.Name = "_toolStripBase";
            _pnlTrabalho.ToolStripBase.Size = new Size(597, 55);
            _pnlTrabalho.ToolStripBase.TabIndex = 0;
            _pnlTrabalho.ToolStripBase.Text = "toolStrip1";
            _pnlTrabalho.Controls.SetChildIndex(_pnlWorkspace, 0);
            // 
            // _pnlWorkspace
            // 
            _pnlWorkspace.Controls.Add(tabControl1);
            _pnlWorkspace.Location = new Point(0, 55);
            _pnlWorkspace.Size = new Size(597, 368);
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabEmpresa);
            tabControl1.Controls.Add(tabEmail);
            tabControl1.Controls.Add(tabNfe);
            tabControl1.Controls.Add(tabCertificado);
            tabControl1.Controls.Add(tabPage5);
            tabControl1.Location = new Point(0, 16);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(597, 352);
            tabControl1.TabIndex = 0;
            // 
            // tabEmpresa
            // 
            tabEmpresa.Controls.Add(txtUfEmpresa);
            tabEmpresa.Controls.Add(sbLabel38);
            tabEmpresa.Controls.Add(cbFusoHorario);
            tabEmpresa.Controls.Add(label6);
            tabEmpresa.Controls.Add(txtCodigoEstadoIbge);
            tabEmpresa.Controls.Add(sbLabel37);
            tabEmpresa.Controls.Add(txtSerieNfe);
            tabEmpresa.Controls.Add(sbLabel36);
            tabEmpresa.Controls.Add(txtModeloNfe);
            tabEmpresa.Controls.Add(sbLabel35);
            tabEmpresa.Controls.Add(txtInscricaoEstadual);
            tabEmpresa.Controls.Add(sbLabel34);
            tabEmpresa.Controls.Add(sbLabel33);
            tabEmpresa.Controls.Add(txtCnpjEmpresa);
            tabEmpresa.Location = new Point(4, 22);
            tabEmpresa.Name = "tabEmpresa";
            tabEmpresa.Padding = new Padding(3);
            tabEmpresa.Size = new Size(589, 326);
            tabEmpresa.TabIndex = 0;
            tabEmpresa.Text = "Empresa";
            tabEmpresa.UseVisualStyleBackColor = true;
            // 
            // txtUfEmpresa
            // 
            txtUfEmpresa.Conteudo = null;
            txtUfEmpresa.ID = null;
            txtUfEmpresa.Location = new Point(33, 213);
            txtUfEmpresa.Marcado = false;
            txtUfEmpresa.MaxLength = 2;
            txtUfEmpresa.Name = "txtUfEmpresa";
            txtUfEmpresa.Nome = "txtUfEmpresa";
            txtUfEmpresa.Size = new Size(34, 20);
            txtUfEmpresa.TabIndex = 13;
            txtUfEmpresa.Valor = "";
            txtUfEmpresa.ValorInteiro = 0;
            txtUfEmpresa.ValorObjeto = null;
            // 
            // sbLabel38
            // 
            sbLabel38.AutoSize = true;
            sbLabel38.ID = null;
            sbLabel38.Indice = null;
            sbLabel38.Limpavel = false;
            sbLabel38.Location = new Point(30, 197);
            sbLabel38.Marcado = false;
            sbLabel38.Name = "sbLabel38";
            sbLabel38.Nome = "sbLabel34";
            sbLabel38.Sabre.IndiceGlobalizacao = null;
            sbLabel38.Size = new Size(59, 13);
            sbLabel38.TabIndex = 12;
            sbLabel38.Text = "UF estado:";
            sbLabel38.Valor = "UF estado:";
            sbLabel38.ValorInteiro = 0;
            sbLabel38.ValorObjeto = "UF estado:";
            // 
            // cbFusoHorario
            // 
            cbFusoHorario.DropDownStyle = ComboBoxStyle.DropDownList;
            cbFusoHorario.FormattingEnabled = true;
            cbFusoHorario.Location = new Point(251, 156);
            cbFusoHorario.Name = "cbFusoHorario";
            cbFusoHorario.Size = new Size(60, 21);
            cbFusoHorario.TabIndex = 11;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(248, 140);
            label6.Name = "label6";
            label6.Size = new Size(68, 13);
            label6.TabIndex = 10;
            label6.Text = "Fuso-horário:";
            // 
            // txtCodigoEstadoIbge
            // 
            txtCodigoEstadoIbge.Conteudo = null;
            txtCodigoEstadoIbge.ID = null;
            txtCodigoEstadoIbge.Location = new Point(33, 157);
            txtCodigoEstadoIbge.Marcado = false;
            txtCodigoEstadoIbge.Name = "txtCodigoEstadoIbge";
            txtCodigoEstadoIbge.Nome = "txtCodigoEstadoIbge";
            txtCodigoEstadoIbge.Size = new Size(103, 20);
            txtCodigoEstadoIbge.TabIndex = 9;
            txtCodigoEstadoIbge.Valor = "";
            txtCodigoEstadoIbge.ValorInteiro = 0;
            txtCodigoEstadoIbge.ValorObjeto = null;
            // 
            // sbLabel37
            // 
            sbLabel37.AutoSize = true;
            sbLabel37.ID = null;
            sbLabel37.Indice = null;
            sbLabel37.Limpavel = false;
            sbLabel37.Location = new Point(30, 141);
            sbLabel37.Marcado = false;
            sbLabel37.Name = "sbLabel37";
            sbLabel37.Nome = "sbLabel34";
            sbLabel37.Sabre.IndiceGlobalizacao = null;
            sbLabel37.Size = new Size(106, 13);
            sbLabel37.TabIndex = 8;
            sbLabel37.Text = "Código IBGE estado:";
            sbLabel37.Valor = "Código IBGE estado:";
            sbLabel37.ValorInteiro = 0;
            sbLabel37.ValorObjeto = "Código IBGE estado:";
            // 
            // txtSerieNfe
            // 
            txtSerieNfe.Conteudo = null;
            txtSerieNfe.ID = null;
            txtSerieNfe.Location = new Point(251, 96);
            txtSerieNfe.Marcado = false;
            txtSerieNfe.Name = "txtSerieNfe";
            txtSerieNfe.Nome = "txtSerieNfe";
            txtSerieNfe.Size = new Size(165, 20);
            txtSerieNfe.TabIndex = 7;
            txtSerieNfe.Valor = "";
            txtSerieNfe.ValorInteiro = 0;
            txtSerieNfe.ValorObjeto = null;
            // 
            // sbLabel36
            // 
            sbLabel36.AutoSize = true;
            sbLabel36.ID = null;
            sbLabel36.Indice = null;
            sbLabel36.Limpavel = false;
            sbLabel36.Location = new Point(248, 80);
            sbLabel36.Marcado = false;
            sbLabel36.Name = "sbLabel36";
            sbLabel36.Nome = "sbLabel34";
            sbLabel36.Sabre.IndiceGlobalizacao = null;
            sbLabel36.Size = new Size(58, 13);
            sbLabel36.TabIndex = 6;
            sbLabel36.Text = "Serie NFE:";
            sbLabel36.Valor = "Serie NFE:";
            sbLabel36.ValorInteiro = 0;
            sbLabel36.ValorObjeto = "Serie NFE:";
            // 
            // txtModeloNfe
            // 
            txtModeloNfe.Conteudo = null;
            txtModeloNfe.ID = null;
            txtModeloNfe.Location = new Point(33, 96);
            txtModeloNfe.Marcado = false;
            txtModeloNfe.Name = "txtModeloNfe";
            txtModeloNfe.Nome = "txtModeloNfe";
            txtModeloNfe.Size = new Size(165, 20);
            txtModeloNfe.TabIndex = 5;
            txtModeloNfe.Valor = "";
            txtModeloNfe.ValorInteiro = 0;
            txtModeloNfe.ValorObjeto = null;
            // 
            // sbLabel35
            // 
            sbLabel35.AutoSize = true;
            sbLabel35.ID = null;
            sbLabel35.Indice = null;
            sbLabel35.Limpavel = false;
            sbLabel35.Location = new Point(30, 80);
            sbLabel35.Marcado = false;
            sbLabel35.Name = "sbLabel35";
            sbLabel35.Nome = "sbLabel34";
            sbLabel35.Sabre.IndiceGlobalizacao = null;
            sbLabel35.Size = new Size(69, 13);
            sbLabel35.TabIndex = 4;
            sbLabel35.Text = "Modelo NFE:";
            sbLabel35.Valor = "Modelo NFE:";
            sbLabel35.ValorInteiro = 0;
            sbLabel35.ValorObjeto = "Modelo NFE:";
            // 
            // txtInscricaoEstadual
            // 
            txtInscricaoEstadual.Conteudo = null;
            txtInscricaoEstadual.ID = null;
            txtInscricaoEstadual.Location = new Point(251, 41);
            txtInscricaoEstadual.Marcado = false;
            txtInscricaoEstadual.Name = "txtInscricaoEstadual";
            txtInscricaoEstadual.Nome = "txtInscricaoEstadual";
            txtInscricaoEstadual.Size = new Size(165, 20);
            txtInscricaoEstadual.TabIndex = 3;
            txtInscricaoEstadual.Valor = "";
            txtInscricaoEstadual.ValorInteiro = 0;
            txtInscricaoEstadual.ValorObjeto = null;
            // 
            // sbLabel34
            // 
            sbLabel34.AutoSize = true;
            sbLabel34.ID = null;
            sbLabel34.Indice = null;
            sbLabel34.Limpavel = false;
            sbLabel34.Location = new Point(248, 25);
            sbLabel34.Marcado = false;
            sbLabel34.Name = "sbLabel34";
            sbLabel34.Nome = "sbLabel34";
            sbLabel34.Sabre.IndiceGlobalizacao = null;
            sbLabel34.Size = new Size(97, 13);
            sbLabel34.TabIndex = 2;
            sbLabel34.Text = "Inscrição Estadual:";
            sbLabel34.Valor = "Inscrição Estadual:";
            sbLabel34.ValorInteiro = 0;
            sbLabel34.ValorObjeto = "Inscrição Estadual:";
            // 
            // sbLabel33
            // 
            sbLabel33.AutoSize = true;
            sbLabel33.ID = null;
            sbLabel33.Indice = null;
            sbLabel33.Limpavel = false;
            sbLabel33.Location = new Point(30, 25);
            sbLabel33.Marcado = false;
            sbLabel33.Name = "sbLabel33";
            sbLabel33.Nome = "sbLabel33";
            sbLabel33.Sabre.IndiceGlobalizacao = null;
            sbLabel33.Size = new Size(37, 13);
            sbLabel33.TabIndex = 1;
            sbLabel33.Text = "CNPJ:";
            sbLabel33.Valor = "CNPJ:";
            sbLabel33.ValorInteiro = 0;
            sbLabel33.ValorObjeto = "CNPJ:";
            // 
            // txtCnpjEmpresa
            // 
            txtCnpjEmpresa.ID = null;
            txtCnpjEmpresa.Location = new Point(33, 41);
            txtCnpjEmpresa.Marcado = false;
            txtCnpjEmpresa.Name = "txtCnpjEmpresa";
            txtCnpjEmpresa.Nome = "txtCnpjEmpresa";
            txtCnpjEmpresa.Size = new Size(176, 20);
            txtCnpjEmpresa.TabIndex = 0;
            txtCnpjEmpresa.Valor = "";
            txtCnpjEmpresa.ValorInteiro = 0;
            txtCnpjEmpresa.ValorObjeto = "";
            // 
            // tabEmail
            // 
            tabEmail.Controls.Add(tabControl2);
            tabEmail.Location = new Point(4, 22);
            tabEmail.Name = "tabEmail";
            tabEmail.Padding = new Padding(3);
            tabEmail.Size = new Size(589, 326);
            tabEmail.TabIndex = 1;
            tabEmail.Text = "Email";
            tabEmail.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            tabControl2.Controls.Add(tabPage1);
            tabControl2.Controls.Add(tabPage2);
            tabControl2.Location = new Point(3, 6);
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedIndex = 0;
            tabControl2.Size = new Size(583, 317);
            tabControl2.TabIndex = 1;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(chkUtilizaSsl);
            tabPage1.Controls.Add(txtSenhaEmail);
            tabPage1.Controls.Add(sbLabel10);
            tabPage1.Controls.Add(txtPortaEmail);
            tabPage1.Controls.Add(sbLabel9);
            tabPage1.Controls.Add(txtServidorSmtp);
            tabPage1.Controls.Add(sbLabel8);
            tabPage1.Controls.Add(txtNomeDeExibicao);
            tabPage1.Controls.Add(sbLabel7);
            tabPage1.Controls.Add(txtEnderecoDeEmail);
            tabPage1.Controls.Add(sbLabel6);
            tabPage1.Location = new Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(575, 291);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Defnições do email";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // chkUtilizaSsl
            // 
            chkUtilizaSsl.AutoSize = true;
            chkUtilizaSsl.ID = null;
            chkUtilizaSsl.Indice = null;
            chkUtilizaSsl.Location = new Point(403, 187);
            chkUtilizaSsl.Marcado = false;
            chkUtilizaSsl.Name = "chkUtilizaSsl";
            chkUtilizaSsl.Nome = "chkUtilizaSsl";
            chkUtilizaSsl.Sabre.IndiceGlobalizacao = null;
            chkUtilizaSsl.Size = new Size(77, 17);
            chkUtilizaSsl.TabIndex = 23;
            chkUtilizaSsl.Text = "Utiliza SSL";
            chkUtilizaSsl.UseVisualStyleBackColor = true;
            chkUtilizaSsl.Valor = "False";
            chkUtilizaSsl.ValorInteiro = 0;
            chkUtilizaSsl.ValorObjeto = "False";
            // 
            // txtSenhaEmail
            // 
            txtSenhaEmail.Conteudo = null;
            txtSenhaEmail.ID = null;
            txtSenhaEmail.Location = new Point(21, 185);
            txtSenhaEmail.Marcado = false;
            txtSenhaEmail.Name = "txtSenhaEmail";
            txtSenhaEmail.Nome = "txtSenhaEmail";
            txtSenhaEmail.Size = new Size(289, 20);
            txtSenhaEmail.TabIndex = 22;
            txtSenhaEmail.Valor = "";
            txtSenhaEmail.ValorInteiro = 0;
            txtSenhaEmail.ValorObjeto = null;
            // 
            // sbLabel10
            // 
            sbLabel10.AutoSize = true;
            sbLabel10.ID = null;
            sbLabel10.Indice = null;
            sbLabel10.Limpavel = false;
            sbLabel10.Location = new Point(18, 169);
            sbLabel10.Marcado = false;
            sbLabel10.Name = "sbLabel10";
            sbLabel10.Nome = "sbLabel7";
            sbLabel10.Sabre.IndiceGlobalizacao = null;
            sbLabel10.Size = new Size(41, 13);
            sbLabel10.TabIndex = 21;
            sbLabel10.Text = "Senha:";
            sbLabel10.Valor = "Senha:";
            sbLabel10.ValorInteiro = 0;
            sbLabel10.ValorObjeto = "Senha:";
            // 
            // txtPortaEmail
            // 
            txtPortaEmail.Conteudo = null;
            txtPortaEmail.ID = null;
            txtPortaEmail.Location = new Point(403, 138);
            txtPortaEmail.Marcado = false;
            txtPortaEmail.Name = "txtPortaEmail";
            txtPortaEmail.Nome = "txtPortaEmail";
            txtPortaEmail.Size = new Size(92, 20);
            txtPortaEmail.TabIndex = 20;
            txtPortaEmail.Valor = "";
            txtPortaEmail.ValorInteiro = 0;
            txtPortaEmail.ValorObjeto = null;
            // 
            // sbLabel9
            // 
            sbLabel9.AutoSize = true;
            sbLabel9.ID = null;
            sbLabel9.Indice = null;
            sbLabel9.Limpavel = false;
            sbLabel9.Location = new Point(400, 122);
            sbLabel9.Marcado = false;
            sbLabel9.Name = "sbLabel9";
            sbLabel9.Nome = "sbLabel7";
            sbLabel9.Sabre.IndiceGlobalizacao = null;
            sbLabel9.Size = new Size(35, 13);
            sbLabel9.TabIndex = 19;
            sbLabel9.Text = "Porta:";
            sbLabel9.Valor = "Porta:";
            sbLabel9.ValorInteiro = 0;
            sbLabel9.ValorObjeto = "Porta:";
            // 
            // txtServidorSmtp
            // 
            txtServidorSmtp.Conteudo = null;
            txtServidorSmtp.ID = null;
            txtServidorSmtp.Location = new Point(21, 138);
            txtServidorSmtp.Marcado = false;
            txtServidorSmtp.Name = "txtServidorSmtp";
            txtServidorSmtp.Nome = "txtServidorSmtp";
            txtServidorSmtp.Size = new Size(323, 20);
            txtServidorSmtp.TabIndex = 18;
            txtServidorSmtp.Valor = "";
            txtServidorSmtp.ValorInteiro = 0;
            txtServidorSmtp.ValorObjeto = null;
            // 
            // sbLabel8
            // 
            sbLabel8.AutoSize = true;
            sbLabel8.ID = null;
            sbLabel8.Indice = null;
            sbLabel8.Limpavel = false;
            sbLabel8.Location = new Point(18, 122);
            sbLabel8.Marcado = false;
            sbLabel8.Name = "sbLabel8";
            sbLabel8.Nome = "sbLabel7";
            sbLabel8.Sabre.IndiceGlobalizacao = null;
            sbLabel8.Size = new Size(49, 13);
            sbLabel8.TabIndex = 17;
            sbLabel8.Text = "Servidor:";
            sbLabel8.Valor = "Servidor:";
            sbLabel8.ValorInteiro = 0;
            sbLabel8.ValorObjeto = "Servidor:";
            // 
            // txtNomeDeExibicao
            // 
            txtNomeDeExibicao.Conteudo = null;
            txtNomeDeExibicao.ID = null;
            txtNomeDeExibicao.Location = new Point(21, 87);
            txtNomeDeExibicao.Marcado = false;
            txtNomeDeExibicao.Name = "txtNomeDeExibicao";
            txtNomeDeExibicao.Nome = "txtNomeDeExibicao";
            txtNomeDeExibicao.Size = new Size(323, 20);
            txtNomeDeExibicao.TabIndex = 16;
            txtNomeDeExibicao.Valor = "";
            txtNomeDeExibicao.ValorInteiro = 0;
            txtNomeDeExibicao.ValorObjeto = null;
            // 
            // sbLabel7
            // 
            sbLabel7.AutoSize = true;
            sbLabel7.ID = null;
            sbLabel7.Indice = null;
            sbLabel7.Limpavel = false;
            sbLabel7.Location = new Point(18, 71);
            sbLabel7.Marcado = false;
            sbLabel7.Name = "sbLabel7";
            sbLabel7.Nome = "sbLabel7";
            sbLabel7.Sabre.IndiceGlobalizacao = null;
            sbLabel7.Size = new Size(95, 13);
            sbLabel7.TabIndex = 15;
            sbLabel7.Text = "Nome de exibição:";
            sbLabel7.Valor = "Nome de exibição:";
            sbLabel7.ValorInteiro = 0;
            sbLabel7.ValorObjeto = "Nome de exibição:";
            // 
            // txtEnderecoDeEmail
            // 
            txtEnderecoDeEmail.Conteudo = null;
            txtEnderecoDeEmail.ID = null;
            txtEnderecoDeEmail.Location = new Point(21, 42);
            txtEnderecoDeEmail.Marcado = false;
            txtEnderecoDeEmail.Name = "txtEnderecoDeEmail";
            txtEnderecoDeEmail.Nome = "txtEnderecoDeEmail";
            txtEnderecoDeEmail.Size = new Size(323, 20);
            txtEnderecoDeEmail.TabIndex = 14;
            txtEnderecoDeEmail.Valor = "";
            txtEnderecoDeEmail.ValorInteiro = 0;
            txtEnderecoDeEmail.ValorObjeto = null;
            // 
            // sbLabel6
            // 
            sbLabel6.AutoSize = true;
            sbLabel6.ID = null;
            sbLabel6.Indice = null;
            sbLabel6.Limpavel = false;
            sbLabel6.Location = new Point(18, 26);
            sbLabel6.Marcado = false;
            sbLabel6.Name = "sbLabel6";
            sbLabel6.Nome = "sbLabel1";
            sbLabel6.Sabre.IndiceGlobalizacao = null;
            sbLabel6.Size = new Size(98, 13);
            sbLabel6.TabIndex = 13;
            sbLabel6.Text = "Endereço de email:";
            sbLabel6.Valor = "Endereço de email:";
            sbLabel6.ValorInteiro = 0;
            sbLabel6.ValorObjeto = "Endereço de email:";
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(txtUsuarioProxy);
            tabPage2.Controls.Add(sbLabel14);
            tabPage2.Controls.Add(txtSenhaProxy);
            tabPage2.Controls.Add(sbLabel11);
            tabPage2.Controls.Add(txtPortaProxy);
            tabPage2.Controls.Add(sbLabel12);
            tabPage2.Controls.Add(txtHostProxy);
            tabPage2.Controls.Add(sbLabel13);
            tabPage2.Location = new Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(575, 291);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Proxy";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtUsuarioProxy
            // 
            txtUsuarioProxy.Conteudo = null;
            txtUsuarioProxy.ID = null;
            txtUsuarioProxy.Location = new Point(20, 86);
            txtUsuarioProxy.Marcado = false;
            txtUsuarioProxy.Name = "txtUsuarioProxy";
            txtUsuarioProxy.Nome = "txtUsuarioProxy";
            txtUsuarioProxy.Size = new Size(169, 20);
            txtUsuarioProxy.TabIndex = 31;
            txtUsuarioProxy.Valor = "";
            txtUsuarioProxy.ValorInteiro = 0;
            txtUsuarioProxy.ValorObjeto = null;
            // 
            // sbLabel14
            // 
            sbLabel14.AutoSize = true;
            sbLabel14.ID = null;
            sbLabel14.Indice = null;
            sbLabel14.Limpavel = false;
            sbLabel14.Location = new Point(17, 70);
            sbLabel14.Marcado = false;
            sbLabel14.Name = "sbLabel14";
            sbLabel14.Nome = "sbLabel7";
            sbLabel14.Sabre.IndiceGlobalizacao = null;
            sbLabel14.Size = new Size(46, 13);
            sbLabel14.TabIndex = 30;
            sbLabel14.Text = "Usuário:";
            sbLabel14.Valor = "Usuário:";
            sbLabel14.ValorInteiro = 0;
            sbLabel14.ValorObjeto = "Usuário:";
            // 
            // txtSenhaProxy
            // 
            txtSenhaProxy.Conteudo = null;
            txtSenhaProxy.ID = null;
            txtSenhaProxy.Location = new Point(265, 86);
            txtSenhaProxy.Marcado = false;
            txtSenhaProxy.Name = "txtSenhaProxy";
            txtSenhaProxy.Nome = "txtSenhaProxy";
            txtSenhaProxy.Size = new Size(169, 20);
            txtSenhaProxy.TabIndex = 29;
            txtSenhaProxy.Valor = "";
            txtSenhaProxy.ValorInteiro = 0;
            txtSenhaProxy.ValorObjeto = null;
            // 
            // sbLabel11
            // 
            sbLabel11.AutoSize = true;
            sbLabel11.ID = null;
            sbLabel11.Indice = null;
            sbLabel11.Limpavel = false;
            sbLabel11.Location = new Point(262, 70);
            sbLabel11.Marcado = false;
            sbLabel11.Name = "sbLabel11";
            sbLabel11.Nome = "sbLabel7";
            sbLabel11.Sabre.IndiceGlobalizacao = null;
            sbLabel11.Size = new Size(41, 13);
            sbLabel11.TabIndex = 28;
            sbLabel11.Text = "Senha:";
            sbLabel11.Valor = "Senha:";
            sbLabel11.ValorInteiro = 0;
            sbLabel11.ValorObjeto = "Senha:";
            // 
            // txtPortaProxy
            // 
            txtPortaProxy.Conteudo = null;
            txtPortaProxy.ID = null;
            txtPortaProxy.Location = new Point(402, 37);
            txtPortaProxy.Marcado = false;
            txtPortaProxy.Name = "txtPortaProxy";
            txtPortaProxy.Nome = "txtPortaProxy";
            txtPortaProxy.Size = new Size(92, 20);
            txtPortaProxy.TabIndex = 27;
            txtPortaProxy.Valor = "";
            txtPortaProxy.ValorInteiro = 0;
            txtPortaProxy.ValorObjeto = null;
            // 
            // sbLabel12
            // 
            sbLabel12.AutoSize = true;
            sbLabel12.ID = null;
            sbLabel12.Indice = null;
            sbLabel12.Limpavel = false;
            sbLabel12.Location = new Point(399, 21);
            sbLabel12.Marcado = false;
            sbLabel12.Name = "sbLabel12";
            sbLabel12.Nome = "sbLabel7";
            sbLabel12.Sabre.IndiceGlobalizacao = null;
            sbLabel12.Size = new Size(35, 13);
            sbLabel12.TabIndex = 26;
            sbLabel12.Text = "Porta:";
            sbLabel12.Valor = "Porta:";
            sbLabel12.ValorInteiro = 0;
            sbLabel12.ValorObjeto = "Porta:";
            // 
            // txtHostProxy
            // 
            txtHostProxy.Conteudo = null;
            txtHostProxy.ID = null;
            txtHostProxy.Location = new Point(20, 37);
            txtHostProxy.Marcado = false;
            txtHostProxy.Name = "txtHostProxy";
            txtHostProxy.Nome = "txtHostProxy";
            txtHostProxy.Size = new Size(323, 20);
            txtHostProxy.TabIndex = 25;
            txtHostProxy.Valor = "";
            txtHostProxy.ValorInteiro = 0;
            txtHostProxy.ValorObjeto = null;
            // 
            // sbLabel13
            // 
            sbLabel13.AutoSize = true;
            sbLabel13.ID = null;
            sbLabel13.Indice = null;
            sbLabel13.Limpavel = false;
            sbLabel13.Location = new Point(17, 21);
            sbLabel13.Marcado = false;
            sbLabel13.Name = "sbLabel13";
            sbLabel13.Nome = "sbLabel7";
            sbLabel13.Sabre.IndiceGlobalizacao = null;
            sbLabel13.Size = new Size(32, 13);
            sbLabel13.TabIndex = 24;
            sbLabel13.Text = "Host:";
            sbLabel13.Valor = "Host:";
            sbLabel13.ValorInteiro = 0;
            sbLabel13.ValorObjeto = "Host:";
            // 
            // tabNfe
            // 
            tabNfe.Controls.Add(btConfiguracoesPadroes);
            tabNfe.Controls.Add(tabControl3);
            tabNfe.Location = new Point(4, 22);
            tabNfe.Name = "tabNfe";
            tabNfe.Size = new Size(589, 326);
            tabNfe.TabIndex = 2;
            tabNfe.Text = "Nota fiscal Eletrônica";
            tabNfe.UseVisualStyleBackColor = true;
            // 
            // btConfiguracoesPadroes
            // 
            btConfiguracoesPadroes.Location = new Point(8, 3);
            btConfiguracoesPadroes.Name = "btConfiguracoesPadroes";
            btConfiguracoesPadroes.Size = new Size(209, 23);
            btConfiguracoesPadroes.TabIndex = 1;
            btConfiguracoesPadroes.Text = "Configurações padrões";
            btConfiguracoesPadroes.UseVisualStyleBackColor = true;
            btConfiguracoesPadroes.Click += new EventHandler(btPreencherComWebServicesPadroes_Click);
            // 
            // tabControl3
            // 
            tabControl3.Controls.Add(tabPage3);
            tabControl3.Controls.Add(tabPage4);
            tabControl3.Controls.Add(tabPage6);
            tabControl3.Location = new Point(3, 32);
            tabControl3.Name = "tabControl3";
            tabControl3.SelectedIndex = 0;
            tabControl3.Size = new Size(586, 291);
            tabControl3.TabIndex = 0;
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(txtVersaoProc);
            tabPage3.Controls.Add(sbLabel20);
            tabPage3.Controls.Add(txtDiretorioSchemas);
            tabPage3.Controls.Add(sbLabel19);
            tabPage3.Controls.Add(txtDiretorioPrincipal);
            tabPage3.Controls.Add(sbLabel18);
            tabPage3.Controls.Add(txtDiretorioArquivoPacketFormSegXtr);
            tabPage3.Controls.Add(sbLabel17);
            tabPage3.Controls.Add(txtDiretorioArquivoPacketCCeXtr);
            tabPage3.Controls.Add(sbLabel16);
            tabPage3.Controls.Add(txtDiretorioArquivoPacketXtr);
            tabPage3.Controls.Add(sbLabel15);
            tabPage3.Controls.Add(chkAtivaTrace);
            tabPage3.Controls.Add(cbTipoAmbiente);
            tabPage3.Controls.Add(label5);
            tabPage3.Location = new Point(4, 22);
            tabPage3.Name = "tabPage3";
            tabPage3.Padding = new Padding(3);
            tabPage3.Size = new Size(578, 265);
            tabPage3.TabIndex = 0;
            tabPage3.Text = "Definições";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // txtVersaoProc
            // 
            txtVersaoProc.Conteudo = null;
            txtVersaoProc.ID = null;
            txtVersaoProc.Location = new Point(303, 191);
            txtVersaoProc.Marcado = false;
            txtVersaoProc.Name = "txtVersaoProc";
            txtVersaoProc.Nome = "txtVersaoProc";
            txtVersaoProc.Size = new Size(88, 20);
            txtVersaoProc.TabIndex = 16;
            txtVersaoProc.Valor = "";
            txtVersaoProc.ValorInteiro = 0;
            txtVersaoProc.ValorObjeto = null;
            // 
            // sbLabel20
            // 
            sbLabel20.AutoSize = true;
            sbLabel20.ID = null;
            sbLabel20.Indice = null;
            sbLabel20.Limpavel = false;
            sbLabel20.Location = new Point(300, 175);
            sbLabel20.Marcado = false;
            sbLabel20.Name = "sbLabel20";
            sbLabel20.Nome = "sbLabel1";
            sbLabel20.Sabre.IndiceGlobalizacao = null;
            sbLabel20.Size = new Size(48, 13);
            sbLabel20.TabIndex = 15;
            sbLabel20.Text = "VerProc:";
            sbLabel20.Valor = "VerProc:";
            sbLabel20.ValorInteiro = 0;
            sbLabel20.ValorObjeto = "VerProc:";
            // 
            // txtDiretorioSchemas
            // 
            txtDiretorioSchemas.Conteudo = null;
            txtDiretorioSchemas.ID = null;
            txtDiretorioSchemas.Location = new Point(18, 191);
            txtDiretorioSchemas.Marcado = false;
            txtDiretorioSchemas.Name = "txtDiretorioSchemas";
            txtDiretorioSchemas.Nome = "txtDiretorioSchemas";
            txtDiretorioSchemas.Size = new Size(248, 20);
            txtDiretorioSchemas.TabIndex = 14;
            txtDiretorioSchemas.Valor = "";
            txtDiretorioSchemas.ValorInteiro = 0;
            txtDiretorioSchemas.ValorObjeto = null;
            // 
            // sbLabel19
            // 
            sbLabel19.AutoSize = true;
            sbLabel19.ID = null;
            sbLabel19.Indice = null;
            sbLabel19.Limpavel = false;
            sbLabel19.Location = new Point(15, 175);
            sbLabel19.Marcado = false;
            sbLabel19.Name = "sbLabel19";
            sbLabel19.Nome = "sbLabel1";
            sbLabel19.Sabre.IndiceGlobalizacao = null;
            sbLabel19.Size = new Size(104, 13);
            sbLabel19.TabIndex = 13;
            sbLabel19.Text = "Diretório SCHEMAS:";
            sbLabel19.Valor = "Diretório SCHEMAS:";
            sbLabel19.ValorInteiro = 0;
            sbLabel19.ValorObjeto = "Diretório SCHEMAS:";
            // 
            // txtDiretorioPrincipal
            // 
            txtDiretorioPrincipal.Conteudo = null;
            txtDiretorioPrincipal.ID = null;
            txtDiretorioPrincipal.Location = new Point(303, 140);
            txtDiretorioPrincipal.Marcado = false;
            txtDiretorioPrincipal.Name = "txtDiretorioPrincipal";
            txtDiretorioPrincipal.Nome = "txtDiretorioPrincipal";
            txtDiretorioPrincipal.Size = new Size(248, 20);
            txtDiretorioPrincipal.TabIndex = 12;
            txtDiretorioPrincipal.Valor = "";
            txtDiretorioPrincipal.ValorInteiro = 0;
            txtDiretorioPrincipal.ValorObjeto = null;
            // 
            // sbLabel18
            // 
            sbLabel18.AutoSize = true;
            sbLabel18.ID = null;
            sbLabel18.Indice = null;
            sbLabel18.Limpavel = false;
            sbLabel18.Location = new Point(300, 124);
            sbLabel18.Marcado = false;
            sbLabel18.Name = "sbLabel18";
            sbLabel18.Nome = "sbLabel1";
            sbLabel18.Sabre.IndiceGlobalizacao = null;
            sbLabel18.Size = new Size(91, 13);
            sbLabel18.TabIndex = 11;
            sbLabel18.Text = "Diretório principal:";
            sbLabel18.Valor = "Diretório principal:";
            sbLabel18.ValorInteiro = 0;
            sbLabel18.ValorObjeto = "Diretório principal:";
            // 
            // txtDiretorioArquivoPacketFormSegXtr
            // 
            txtDiretorioArquivoPacketFormSegXtr.Conteudo = null;
            txtDiretorioArquivoPacketFormSegXtr.ID = null;
            txtDiretorioArquivoPacketFormSegXtr.Location = new Point(18, 140);
            txtDiretorioArquivoPacketFormSegXtr.Marcado = false;
            txtDiretorioArquivoPacketFormSegXtr.Name = "txtDiretorioArquivoPacketFormSegXtr";
            txtDiretorioArquivoPacketFormSegXtr.Nome = "txtDiretorioArquivoPacketFormSegXtr";
            txtDiretorioArquivoPacketFormSegXtr.Size = new Size(248, 20);
            txtDiretorioArquivoPacketFormSegXtr.TabIndex = 10;
            txtDiretorioArquivoPacketFormSegXtr.Valor = "";
            txtDiretorioArquivoPacketFormSegXtr.ValorInteiro = 0;
            txtDiretorioArquivoPacketFormSegXtr.ValorObjeto = null;
            // 
            // sbLabel17
            // 
            sbLabel17.AutoSize = true;
            sbLabel17.ID = null;
            sbLabel17.Indice = null;
            sbLabel17.Limpavel = false;
            sbLabel17.Location = new Point(15, 124);
            sbLabel17.Marcado = false;
            sbLabel17.Name = "sbLabel17";
            sbLabel17.Nome = "sbLabel1";
            sbLabel17.Sabre.IndiceGlobalizacao = null;
            sbLabel17.Size = new Size(193, 13);
            sbLabel17.TabIndex = 9;
            sbLabel17.Text = "Diretório arquivo packet FormSeg XTR:";
            sbLabel17.Valor = "Diretório arquivo packet FormSeg XTR:";
            sbLabel17.ValorInteiro = 0;
            sbLabel17.ValorObjeto = "Diretório arquivo packet FormSeg XTR:";
            // 
            // txtDiretorioArquivoPacketCCeXtr
            // 
            txtDiretorioArquivoPacketCCeXtr.Conteudo = null;
            txtDiretorioArquivoPacketCCeXtr.ID = null;
            txtDiretorioArquivoPacketCCeXtr.Location = new Point(303, 88);
            txtDiretorioArquivoPacketCCeXtr.Marcado = false;
            txtDiretorioArquivoPacketCCeXtr.Name = "txtDiretorioArquivoPacketCCeXtr";
            txtDiretorioArquivoPacketCCeXtr.Nome = "txtDiretorioArquivoPacketCCeXtr";
            txtDiretorioArquivoPacketCCeXtr.Size = new Size(248, 20);
            txtDiretorioArquivoPacketCCeXtr.TabIndex = 8;
            txtDiretorioArquivoPacketCCeXtr.Valor = "";
            txtDiretorioArquivoPacketCCeXtr.ValorInteiro = 0;
            txtDiretorioArquivoPacketCCeXtr.ValorObjeto = null;
            // 
            // sbLabel16
            // 
            sbLabel16.AutoSize = true;
            sbLabel16.ID = null;
            sbLabel16.Indice = null;
            sbLabel16.Limpavel = false;
            sbLabel16.Location = new Point(300, 72);
            sbLabel16.Marcado = false;
            sbLabel16.Name = "sbLabel16";
            sbLabel16.Nome = "sbLabel1";
            sbLabel16.Sabre.IndiceGlobalizacao = null;
            sbLabel16.Size = new Size(171, 13);
            sbLabel16.TabIndex = 7;
            sbLabel16.Text = "Diretório arquivo packet CCe XTR:";
            sbLabel16.Valor = "Diretório arquivo packet CCe XTR:";
            sbLabel16.ValorInteiro = 0;
            sbLabel16.ValorObjeto = "Diretório arquivo packet CCe XTR:";
            // 
            // txtDiretorioArquivoPacketXtr
            // 
            txtDiretorioArquivoPacketXtr.Conteudo = null;
            txtDiretorioArquivoPacketXtr.ID = null;
            txtDiretorioArquivoPacketXtr.Location = new Point(18, 88);
            txtDiretorioArquivoPacketXtr.Marcado = false;
            txtDiretorioArquivoPacketXtr.Name = "txtDiretorioArquivoPacketXtr";
            txtDiretorioArquivoPacketXtr.Nome = "txtDiretorioArquivoPacketXtr";
            txtDiretorioArquivoPacketXtr.Size = new Size(248, 20);
            txtDiretorioArquivoPacketXtr.TabIndex = 6;
            txtDiretorioArquivoPacketXtr.Valor = "";
            txtDiretorioArquivoPacketXtr.ValorInteiro = 0;
            txtDiretorioArquivoPacketXtr.ValorObjeto = null;
            // 
            // sbLabel15
            // 
            sbLabel15.AutoSize = true;
            sbLabel15.ID = null;
            sbLabel15.Indice = null;
            sbLabel15.Limpavel = false;
            sbLabel15.Location = new Point(15, 72);
            sbLabel15.Marcado = false;
            sbLabel15.Name = "sbLabel15";
            sbLabel15.Nome = "sbLabel1";
            sbLabel15.Sabre.IndiceGlobalizacao = null;
            sbLabel15.Size = new Size(148, 13);
            sbLabel15.TabIndex = 5;
            sbLabel15.Text = "Diretório arquivo packet XTR:";
            sbLabel15.Valor = "Diretório arquivo packet XTR:";
            sbLabel15.ValorInteiro = 0;
            sbLabel15.ValorObjeto = "Diretório arquivo packet XTR:";
            // 
            // chkAtivaTrace
            // 
            chkAtivaTrace.AutoSize = true;
            chkAtivaTrace.ID = null;
            chkAtivaTrace.Indice = null;
            chkAtivaTrace.Location = new Point(340, 39);
            chkAtivaTrace.Marcado = false;
            chkAtivaTrace.Name = "chkAtivaTrace";
            chkAtivaTrace.Nome = "chkAtivaTrace";
            chkAtivaTrace.Sabre.IndiceGlobalizacao = null;
            chkAtivaTrace.Size = new Size(80, 17);
            chkAtivaTrace.TabIndex = 4;
            chkAtivaTrace.Text = "Ativar trace";
            chkAtivaTrace.UseVisualStyleBackColor = true;
            chkAtivaTrace.Valor = "False";
            chkAtivaTrace.ValorInteiro = 0;
            chkAtivaTrace.ValorObjeto = "False";
            // 
            // cbTipoAmbiente
            // 
            cbTipoAmbiente.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTipoAmbiente.FormattingEnabled = true;
            cbTipoAmbiente.Location = new Point(18, 37);
            cbTipoAmbiente.Name = "cbTipoAmbiente";
            cbTipoAmbiente.Size = new Size(242, 21);
            cbTipoAmbiente.TabIndex = 3;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(15, 21);
            label5.Name = "label5";
            label5.Size = new Size(54, 13);
            label5.TabIndex = 2;
            label5.Text = "Ambiente:";
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(txtWsNfeConsultaDpec);
            tabPage4.Controls.Add(sbLabel39);
            tabPage4.Controls.Add(txtWsNfeDownloadNf);
            tabPage4.Controls.Add(sbLabel25);
            tabPage4.Controls.Add(txtWsNfeConsultaProtocolo);
            tabPage4.Controls.Add(sbLabel24);
            tabPage4.Controls.Add(txtWsNfeConsultaDest);
            tabPage4.Controls.Add(sbLabel23);
            tabPage4.Controls.Add(txtWsNfeConsultaCadastro);
            tabPage4.Controls.Add(sbLabel22);
            tabPage4.Controls.Add(txtWsNfeCancelamento);
            tabPage4.Controls.Add(sbLabel21);
            tabPage4.Location = new Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Padding = new Padding(3);
            tabPage4.Size = new Size(578, 265);
            tabPage4.TabIndex = 1;
            tabPage4.Text = "WebServices 1";
            tabPage4.UseVisualStyleBackColor = true;
            // 
            // txtWsNfeConsultaDpec
            // 
            txtWsNfeConsultaDpec.Conteudo = null;
            txtWsNfeConsultaDpec.ID = null;
            txtWsNfeConsultaDpec.Location = new Point(115, 129);
            txtWsNfeConsultaDpec.Marcado = false;
            txtWsNfeConsultaDpec.Name = "txtWsNfeConsultaDpec";
            txtWsNfeConsultaDpec.Nome = "txtWsNfeConsultaDpec";
            txtWsNfeConsultaDpec.Size = new Size(428, 20);
            txtWsNfeConsultaDpec.TabIndex = 22;
            txtWsNfeConsultaDpec.Valor = "";
            txtWsNfeConsultaDpec.ValorInteiro = 0;
            txtWsNfeConsultaDpec.ValorObjeto = null;
            // 
            // sbLabel39
            // 
            sbLabel39.AutoSize = true;
            sbLabel39.ID = null;
            sbLabel39.Indice = null;
            sbLabel39.Limpavel = false;
            sbLabel39.Location = new Point(18, 132);
            sbLabel39.Marcado = false;
            sbLabel39.Name = "sbLabel39";
            sbLabel39.Nome = "sbLabel1";
            sbLabel39.Sabre.IndiceGlobalizacao = null;
            sbLabel39.Size = new Size(77, 13);
            sbLabel39.TabIndex = 21;
            sbLabel39.Text = "ConsultaDpec:";
            sbLabel39.Valor = "ConsultaDpec:";
            sbLabel39.ValorInteiro = 0;
            sbLabel39.ValorObjeto = "ConsultaDpec:";
            // 
            // txtWsNfeDownloadNf
            // 
            txtWsNfeDownloadNf.Conteudo = null;
            txtWsNfeDownloadNf.ID = null;
            txtWsNfeDownloadNf.Location = new Point(115, 206);
            txtWsNfeDownloadNf.Marcado = false;
            txtWsNfeDownloadNf.Name = "txtWsNfeDownloadNf";
            txtWsNfeDownloadNf.Nome = "txtWsNfeDownloadNf";
            txtWsNfeDownloadNf.Size = new Size(428, 20);
            txtWsNfeDownloadNf.TabIndex = 18;
            txtWsNfeDownloadNf.Valor = "";
            txtWsNfeDownloadNf.ValorInteiro = 0;
            txtWsNfeDownloadNf.ValorObjeto = null;
            // 
            // sbLabel25
            // 
            sbLabel25.AutoSize = true;
            sbLabel25.ID = null;
            sbLabel25.Indice = null;
            sbLabel25.Limpavel = false;
            sbLabel25.Location = new Point(18, 209);
            sbLabel25.Marcado = false;
            sbLabel25.Name = "sbLabel25";
            sbLabel25.Nome = "sbLabel1";
            sbLabel25.Sabre.IndiceGlobalizacao = null;
            sbLabel25.Size = new Size(69, 13);
            sbLabel25.TabIndex = 17;
            sbLabel25.Text = "DownloadNf:";
            sbLabel25.Valor = "DownloadNf:";
            sbLabel25.ValorInteiro = 0;
            sbLabel25.ValorObjeto = "DownloadNf:";
            // 
            // txtWsNfeConsultaProtocolo
            // 
            txtWsNfeConsultaProtocolo.Conteudo = null;
            txtWsNfeConsultaProtocolo.ID = null;
            txtWsNfeConsultaProtocolo.Location = new Point(115, 166);
            txtWsNfeConsultaProtocolo.Marcado = false;
            txtWsNfeConsultaProtocolo.Name = "txtWsNfeConsultaProtocolo";
            txtWsNfeConsultaProtocolo.Nome = "txtWsNfeConsultaProtocolo";
            txtWsNfeConsultaProtocolo.Size = new Size(428, 20);
            txtWsNfeConsultaProtocolo.TabIndex = 16;
            txtWsNfeConsultaProtocolo.Valor = "";
            txtWsNfeConsultaProtocolo.ValorInteiro = 0;
            txtWsNfeConsultaProtocolo.ValorObjeto = null;
            // 
            // sbLabel24
            // 
            sbLabel24.AutoSize = true;
            sbLabel24.ID = null;
            sbLabel24.Indice = null;
            sbLabel24.Limpavel = false;
            sbLabel24.Location = new Point(18, 169);
            sbLabel24.Marcado = false;
            sbLabel24.Name = "sbLabel24";
            sbLabel24.Nome = "sbLabel1";
            sbLabel24.Sabre.IndiceGlobalizacao = null;
            sbLabel24.Size = new Size(96, 13);
            sbLabel24.TabIndex = 15;
            sbLabel24.Text = "ConsultaProtocolo:";
            sbLabel24.Valor = "ConsultaProtocolo:";
            sbLabel24.ValorInteiro = 0;
            sbLabel24.ValorObjeto = "ConsultaProtocolo:";
            // 
            // txtWsNfeConsultaDest
            // 
            txtWsNfeConsultaDest.Conteudo = null;
            txtWsNfeConsultaDest.ID = null;
            txtWsNfeConsultaDest.Location = new Point(115, 93);
            txtWsNfeConsultaDest.Marcado = false;
            txtWsNfeConsultaDest.Name = "txtWsNfeConsultaDest";
            txtWsNfeConsultaDest.Nome = "txtWsNfeConsultaDest";
            txtWsNfeConsultaDest.Size = new Size(428, 20);
            txtWsNfeConsultaDest.TabIndex = 14;
            txtWsNfeConsultaDest.Valor = "";
            txtWsNfeConsultaDest.ValorInteiro = 0;
            txtWsNfeConsultaDest.ValorObjeto = null;
            // 
            // sbLabel23
            // 
            sbLabel23.AutoSize = true;
            sbLabel23.ID = null;
            sbLabel23.Indice = null;
            sbLabel23.Limpavel = false;
            sbLabel23.Location = new Point(18, 96);
            sbLabel23.Marcado = false;
            sbLabel23.Name = "sbLabel23";
            sbLabel23.Nome = "sbLabel1";
            sbLabel23.Sabre.IndiceGlobalizacao = null;
            sbLabel23.Size = new Size(73, 13);
            sbLabel23.TabIndex = 13;
            sbLabel23.Text = "ConsultaDest:";
            sbLabel23.Valor = "ConsultaDest:";
            sbLabel23.ValorInteiro = 0;
            sbLabel23.ValorObjeto = "ConsultaDest:";
            // 
            // txtWsNfeConsultaCadastro
            // 
            txtWsNfeConsultaCadastro.Conteudo = null;
            txtWsNfeConsultaCadastro.ID = null;
            txtWsNfeConsultaCadastro.Location = new Point(115, 53);
            txtWsNfeConsultaCadastro.Marcado = false;
            txtWsNfeConsultaCadastro.Name = "txtWsNfeConsultaCadastro";
            txtWsNfeConsultaCadastro.Nome = "txtWsNfeConsultaCadastro";
            txtWsNfeConsultaCadastro.Size = new Size(428, 20);
            txtWsNfeConsultaCadastro.TabIndex = 12;
            txtWsNfeConsultaCadastro.Valor = "";
            txtWsNfeConsultaCadastro.ValorInteiro = 0;
            txtWsNfeConsultaCadastro.ValorObjeto = null;
            // 
            // sbLabel22
            // 
            sbLabel22.AutoSize = true;
            sbLabel22.ID = null;
            sbLabel22.Indice = null;
            sbLabel22.Limpavel = false;
            sbLabel22.Location = new Point(18, 56);
            sbLabel22.Marcado = false;
            sbLabel22.Name = "sbLabel22";
            sbLabel22.Nome = "sbLabel1";
            sbLabel22.Sabre.IndiceGlobalizacao = null;
            sbLabel22.Size = new Size(93, 13);
            sbLabel22.TabIndex = 11;
            sbLabel22.Text = "ConsultaCadastro:";
            sbLabel22.Valor = "ConsultaCadastro:";
            sbLabel22.ValorInteiro = 0;
            sbLabel22.ValorObjeto = "ConsultaCadastro:";
            // 
            // txtWsNfeCancelamento
            // 
            txtWsNfeCancelamento.Conteudo = null;
            txtWsNfeCancelamento.ID = null;
            txtWsNfeCancelamento.Location = new Point(115, 15);
            txtWsNfeCancelamento.Marcado = false;
            txtWsNfeCancelamento.Name = "txtWsNfeCancelamento";
            txtWsNfeCancelamento.Nome = "txtWsNfeCancelamento";
            txtWsNfeCancelamento.Size = new Size(428, 20);
            txtWsNfeCancelamento.TabIndex = 10;
            txtWsNfeCancelamento.Valor = "";
            txtWsNfeCancelamento.ValorInteiro = 0;
            txtWsNfeCancelamento.ValorObjeto = null;
            // 
            // sbLabel21
            // 
            sbLabel21.AutoSize = true;
            sbLabel21.ID = null;
            sbLabel21.Indice = null;
            sbLabel21.Limpavel = false;
            sbLabel21.Location = new Point(18, 18);
            sbLabel21.Marcado = false;
            sbLabel21.Name = "sbLabel21";
            sbLabel21.Nome = "sbLabel1";
            sbLabel21.Sabre.IndiceGlobalizacao = null;
            sbLabel21.Size = new Size(78, 13);
            sbLabel21.TabIndex = 9;
            sbLabel21.Text = "Cancelamento:";
            sbLabel21.Valor = "Cancelamento:";
            sbLabel21.ValorInteiro = 0;
            sbLabel21.ValorObjeto = "Cancelamento:";
            // 
            // tabPage6
            // 
            tabPage6.Controls.Add(txtWsNfeInutilizacao);
            tabPage6.Controls.Add(sbLabel26);
            tabPage6.Controls.Add(txtWsNfeStatusServico);
            tabPage6.Controls.Add(sbLabel32);
            tabPage6.Controls.Add(txtWsNfeRetornoRecepcao);
            tabPage6.Controls.Add(sbLabel31);
            tabPage6.Controls.Add(txtWsNfeRecepcaoEvento);
            tabPage6.Controls.Add(sbLabel30);
            tabPage6.Controls.Add(txtWsNfeRecepcaoDpec);
            tabPage6.Controls.Add(sbLabel29);
            tabPage6.Controls.Add(txtWsNfeRecepcao);
            tabPage6.Controls.Add(sbLabel28);
            tabPage6.Controls.Add(txtWsNfeManifestacao);
            tabPage6.Controls.Add(sbLabel27);
            tabPage6.Location = new Point(4, 22);
            tabPage6.Name = "tabPage6";
            tabPage6.Size = new Size(578, 265);
            tabPage6.TabIndex = 2;
            tabPage6.Text = "WebServices 2";
            tabPage6.UseVisualStyleBackColor = true;
            // 
            // txtWsNfeInutilizacao
            // 
            txtWsNfeInutilizacao.Conteudo = null;
            txtWsNfeInutilizacao.ID = null;
            txtWsNfeInutilizacao.Location = new Point(122, 12);
            txtWsNfeInutilizacao.Marcado = false;
            txtWsNfeInutilizacao.Name = "txtWsNfeInutilizacao";
            txtWsNfeInutilizacao.Nome = "txtWsNfeInutilizacao";
            txtWsNfeInutilizacao.Size = new Size(428, 20);
            txtWsNfeInutilizacao.TabIndex = 24;
            txtWsNfeInutilizacao.Valor = "";
            txtWsNfeInutilizacao.ValorInteiro = 0;
            txtWsNfeInutilizacao.ValorObjeto = null;
            // 
            // sbLabel26
            // 
            sbLabel26.AutoSize = true;
            sbLabel26.ID = null;
            sbLabel26.Indice = null;
            sbLabel26.Limpavel = false;
            sbLabel26.Location = new Point(25, 15);
            sbLabel26.Marcado = false;
            sbLabel26.Name = "sbLabel26";
            sbLabel26.Nome = "sbLabel1";
            sbLabel26.Sabre.IndiceGlobalizacao = null;
            sbLabel26.Size = new Size(63, 13);
            sbLabel26.TabIndex = 23;
            sbLabel26.Text = "Inutilizacao:";
            sbLabel26.Valor = "Inutilizacao:";
            sbLabel26.ValorInteiro = 0;
            sbLabel26.ValorObjeto = "Inutilizacao:";
            // 
            // txtWsNfeStatusServico
            // 
            txtWsNfeStatusServico.Conteudo = null;
            txtWsNfeStatusServico.ID = null;
            txtWsNfeStatusServico.Location = new Point(122, 230);
            txtWsNfeStatusServico.Marcado = false;
            txtWsNfeStatusServico.Name = "txtWsNfeStatusServico";
            txtWsNfeStatusServico.Nome = "txtWsNfeStatusServico";
            txtWsNfeStatusServico.Size = new Size(428, 20);
            txtWsNfeStatusServico.TabIndex = 22;
            txtWsNfeStatusServico.Valor = "";
            txtWsNfeStatusServico.ValorInteiro = 0;
            txtWsNfeStatusServico.ValorObjeto = null;
            // 
            // sbLabel32
            // 
            sbLabel32.AutoSize = true;
            sbLabel32.ID = null;
            sbLabel32.Indice = null;
            sbLabel32.Limpavel = false;
            sbLabel32.Location = new Point(25, 233);
            sbLabel32.Marcado = false;
            sbLabel32.Name = "sbLabel32";
            sbLabel32.Nome = "sbLabel1";
            sbLabel32.Sabre.IndiceGlobalizacao = null;
            sbLabel32.Size = new Size(76, 13);
            sbLabel32.TabIndex = 21;
            sbLabel32.Text = "StatusServico:";
            sbLabel32.Valor = "StatusServico:";
            sbLabel32.ValorInteiro = 0;
            sbLabel32.ValorObjeto = "StatusServico:";
            // 
            // txtWsNfeRetornoRecepcao
            // 
            txtWsNfeRetornoRecepcao.Conteudo = null;
            txtWsNfeRetornoRecepcao.ID = null;
            txtWsNfeRetornoRecepcao.Location = new Point(122, 195);
            txtWsNfeRetornoRecepcao.Marcado = false;
            txtWsNfeRetornoRecepcao.Name = "txtWsNfeRetornoRecepcao";
            txtWsNfeRetornoRecepcao.Nome = "txtWsNfeRetornoRecepcao";
            txtWsNfeRetornoRecepcao.Size = new Size(428, 20);
            txtWsNfeRetornoRecepcao.TabIndex = 20;
            txtWsNfeRetornoRecepcao.Valor = "";
            txtWsNfeRetornoRecepcao.ValorInteiro = 0;
            txtWsNfeRetornoRecepcao.ValorObjeto = null;
            // 
            // sbLabel31
            // 
            sbLabel31.AutoSize = true;
            sbLabel31.ID = null;
            sbLabel31.Indice = null;
            sbLabel31.Limpavel = false;
            sbLabel31.Location = new Point(25, 198);
            sbLabel31.Marcado = false;
            sbLabel31.Name = "sbLabel31";
            sbLabel31.Nome = "sbLabel1";
            sbLabel31.Sabre.IndiceGlobalizacao = null;
            sbLabel31.Size = new Size(98, 13);
            sbLabel31.TabIndex = 19;
            sbLabel31.Text = "RetornoRecepcao:";
            sbLabel31.Valor = "RetornoRecepcao:";
            sbLabel31.ValorInteiro = 0;
            sbLabel31.ValorObjeto = "RetornoRecepcao:";
            // 
            // txtWsNfeRecepcaoEvento
            // 
            txtWsNfeRecepcaoEvento.Conteudo = null;
            txtWsNfeRecepcaoEvento.ID = null;
            txtWsNfeRecepcaoEvento.Location = new Point(122, 158);
            txtWsNfeRecepcaoEvento.Marcado = false;
            txtWsNfeRecepcaoEvento.Name = "txtWsNfeRecepcaoEvento";
            txtWsNfeRecepcaoEvento.Nome = "txtWsNfeRecepcaoEvento";
            txtWsNfeRecepcaoEvento.Size = new Size(428, 20);
            txtWsNfeRecepcaoEvento.TabIndex = 18;
            txtWsNfeRecepcaoEvento.Valor = "";
            txtWsNfeRecepcaoEvento.ValorInteiro = 0;
            txtWsNfeRecepcaoEvento.ValorObjeto = null;
            // 
            // sbLabel30
            // 
            sbLabel30.AutoSize = true;
            sbLabel30.ID = null;
            sbLabel30.Indice = null;
            sbLabel30.Limpavel = false;
            sbLabel30.Location = new Point(25, 161);
            sbLabel30.Marcado = false;
            sbLabel30.Name = "sbLabel30";
            sbLabel30.Nome = "sbLabel1";
            sbLabel30.Sabre.IndiceGlobalizacao = null;
            sbLabel30.Size = new Size(94, 13);
            sbLabel30.TabIndex = 17;
            sbLabel30.Text = "RecepcaoEvento:";
            sbLabel30.Valor = "RecepcaoEvento:";
            sbLabel30.ValorInteiro = 0;
            sbLabel30.ValorObjeto = "RecepcaoEvento:";
            // 
            // txtWsNfeRecepcaoDpec
            // 
            txtWsNfeRecepcaoDpec.Conteudo = null;
            txtWsNfeRecepcaoDpec.ID = null;
            txtWsNfeRecepcaoDpec.Location = new Point(122, 118);
            txtWsNfeRecepcaoDpec.Marcado = false;
            txtWsNfeRecepcaoDpec.Name = "txtWsNfeRecepcaoDpec";
            txtWsNfeRecepcaoDpec.Nome = "txtWsNfeRecepcaoDpec";
            txtWsNfeRecepcaoDpec.Size = new Size(428, 20);
            txtWsNfeRecepcaoDpec.TabIndex = 16;
            txtWsNfeRecepcaoDpec.Valor = "";
            txtWsNfeRecepcaoDpec.ValorInteiro = 0;
            txtWsNfeRecepcaoDpec.ValorObjeto = null;
            // 
            // sbLabel29
            // 
            sbLabel29.AutoSize = true;
            sbLabel29.ID = null;
            sbLabel29.Indice = null;
            sbLabel29.Limpavel = false;
            sbLabel29.Location = new Point(25, 121);
            sbLabel29.Marcado = false;
            sbLabel29.Name = "sbLabel29";
            sbLabel29.Nome = "sbLabel1";
            sbLabel29.Sabre.IndiceGlobalizacao = null;
            sbLabel29.Size = new Size(86, 13);
            sbLabel29.TabIndex = 15;
            sbLabel29.Text = "RecepcaoDpec:";
            sbLabel29.Valor = "RecepcaoDpec:";
            sbLabel29.ValorInteiro = 0;
            sbLabel29.ValorObjeto = "RecepcaoDpec:";
            // 
            // txtWsNfeRecepcao
            // 
            txtWsNfeRecepcao.Conteudo = null;
            txtWsNfeRecepcao.ID = null;
            txtWsNfeRecepcao.Location = new Point(122, 81);
            txtWsNfeRecepcao.Marcado = false;
            txtWsNfeRecepcao.Name = "txtWsNfeRecepcao";
            txtWsNfeRecepcao.Nome = "txtWsNfeRecepcao";
            txtWsNfeRecepcao.Size = new Size(428, 20);
            txtWsNfeRecepcao.TabIndex = 14;
            txtWsNfeRecepcao.Valor = "";
            txtWsNfeRecepcao.ValorInteiro = 0;
            txtWsNfeRecepcao.ValorObjeto = null;
            // 
            // sbLabel28
            // 
            sbLabel28.AutoSize = true;
            sbLabel28.ID = null;
            sbLabel28.Indice = null;
            sbLabel28.Limpavel = false;
            sbLabel28.Location = new Point(25, 84);
            sbLabel28.Marcado = false;
            sbLabel28.Name = "sbLabel28";
            sbLabel28.Nome = "sbLabel1";
            sbLabel28.Sabre.IndiceGlobalizacao = null;
            sbLabel28.Size = new Size(60, 13);
            sbLabel28.TabIndex = 13;
            sbLabel28.Text = "Recepcao:";
            sbLabel28.Valor = "Recepcao:";
            sbLabel28.ValorInteiro = 0;
            sbLabel28.ValorObjeto = "Recepcao:";
            // 
            // txtWsNfeManifestacao
            // 
            txtWsNfeManifestacao.Conteudo = null;
            txtWsNfeManifestacao.ID = null;
            txtWsNfeManifestacao.Location = new Point(122, 45);
            txtWsNfeManifestacao.Marcado = false;
            txtWsNfeManifestacao.Name = "txtWsNfeManifestacao";
            txtWsNfeManifestacao.Nome = "txtWsNfeManifestacao";
            txtWsNfeManifestacao.Size = new Size(428, 20);
            txtWsNfeManifestacao.TabIndex = 12;
            txtWsNfeManifestacao.Valor = "";
            txtWsNfeManifestacao.ValorInteiro = 0;
            txtWsNfeManifestacao.ValorObjeto = null;
            // 
            // sbLabel27
            // 
            sbLabel27.AutoSize = true;
            sbLabel27.ID = null;
            sbLabel27.Indice = null;
            sbLabel27.Limpavel = false;
            sbLabel27.Location = new Point(27, 48);
            sbLabel27.Marcado = false;
            sbLabel27.Name = "sbLabel27";
            sbLabel27.Nome = "sbLabel1";
            sbLabel27.Sabre.IndiceGlobalizacao = null;
            sbLabel27.Size = new Size(74, 13);
            sbLabel27.TabIndex = 11;
            sbLabel27.Text = "Manifestacao:";
            sbLabel27.Valor = "Manifestacao:";
            sbLabel27.ValorInteiro = 0;
            sbLabel27.ValorObjeto = "Manifestacao:";
            // 
            // tabCertificado
            // 
            tabCertificado.Controls.Add(button2);
            tabCertificado.Controls.Add(txtDiasAvisarCertificadoExpirado);
            tabCertificado.Controls.Add(sbLabel2);
            tabCertificado.Controls.Add(txtNumeroSerieCertificadoDigital);
            tabCertificado.Controls.Add(sbLabel1);
            tabCertificado.Location = new Point(4, 22);
            tabCertificado.Name = "tabCertificado";
            tabCertificado.Size = new Size(589, 326);
            tabCertificado.TabIndex = 3;
            tabCertificado.Text = "Certificado Digital";
            tabCertificado.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.Location = new Point(306, 29);
            button2.Name = "button2";
            button2.Size = new Size(230, 23);
            button2.TabIndex = 4;
            button2.Text = "Ver certificados instalados";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(btSelecionarCertificado_Click);
            // 
            // txtDiasAvisarCertificadoExpirado
            // 
            txtDiasAvisarCertificadoExpirado.Conteudo = null;
            txtDiasAvisarCertificadoExpirado.ID = null;
            txtDiasAvisarCertificadoExpirado.Location = new Point(11, 78);
            txtDiasAvisarCertificadoExpirado.Marcado = false;
            txtDiasAvisarCertificadoExpirado.Name = "txtDiasAvisarCertificadoExpirado";
            txtDiasAvisarCertificadoExpirado.Nome = "txtDiasAvisarCertificadoExpirado";
            txtDiasAvisarCertificadoExpirado.Size = new Size(39, 20);
            txtDiasAvisarCertificadoExpirado.TabIndex = 3;
            txtDiasAvisarCertificadoExpirado.Valor = "";
            txtDiasAvisarCertificadoExpirado.ValorInteiro = 0;
            txtDiasAvisarCertificadoExpirado.ValorObjeto = null;
            // 
            // sbLabel2
            // 
            sbLabel2.AutoSize = true;
            sbLabel2.ID = null;
            sbLabel2.Indice = null;
            sbLabel2.Limpavel = false;
            sbLabel2.Location = new Point(8, 62);
            sbLabel2.Marcado = false;
            sbLabel2.Name = "sbLabel2";
            sbLabel2.Nome = "sbLabel1";
            sbLabel2.Sabre.IndiceGlobalizacao = null;
            sbLabel2.Size = new Size(264, 13);
            sbLabel2.TabIndex = 2;
            sbLabel2.Text = "Dias antecedentes para aviso de expiro do certificado:";
            sbLabel2.Valor = "Dias antecedentes para aviso de expiro do certificado:";
            sbLabel2.ValorInteiro = 0;
            sbLabel2.ValorObjeto = "Dias antecedentes para aviso de expiro do certificado:";
            // 
            // txtNumeroSerieCertificadoDigital
            // 
            txtNumeroSerieCertificadoDigital.Conteudo = null;
            txtNumeroSerieCertificadoDigital.ID = null;
            txtNumeroSerieCertificadoDigital.Location = new Point(11, 31);
            txtNumeroSerieCertificadoDigital.Marcado = false;
            txtNumeroSerieCertificadoDigital.Name = "txtNumeroSerieCertificadoDigital";
            txtNumeroSerieCertificadoDigital.Nome = "txtNumeroSerieCertificadoDigital";
            txtNumeroSerieCertificadoDigital.Size = new Size(248, 20);
            txtNumeroSerieCertificadoDigital.TabIndex = 1;
            txtNumeroSerieCertificadoDigital.Valor = "";
            txtNumeroSerieCertificadoDigital.ValorInteiro = 0;
            txtNumeroSerieCertificadoDigital.ValorObjeto = null;
            // 
            // sbLabel1
            // 
            sbLabel1.AutoSize = true;
            sbLabel1.ID = null;
            sbLabel1.Indice = null;
            sbLabel1.Limpavel = false;
            sbLabel1.Location = new Point(8, 15);
            sbLabel1.Marcado = false;
            sbLabel1.Name = "sbLabel1";
            sbLabel1.Nome = "sbLabel1";
            sbLabel1.Sabre.IndiceGlobalizacao = null;
            sbLabel1.Size = new Size(114, 13);
            sbLabel1.TabIndex = 0;
            sbLabel1.Text = "Número do certificado:";
            sbLabel1.Valor = "Número do certificado:";
            sbLabel1.ValorInteiro = 0;
            sbLabel1.ValorObjeto = "Número do certificado:";
            // 
            // tabPage5
            // 
            tabPage5.Controls.Add(chkTotalizarCfopNaImpressao);
            tabPage5.Controls.Add(txtMascaraFormatoUnidades);
            tabPage5.Controls.Add(sbLabel5);
            tabPage5.Controls.Add(txtMascaraFormatoQuantidadeItens);
            tabPage5.Controls.Add(sbLabel4);
            tabPage5.Controls.Add(txtDiretorioLogomarca);
            tabPage5.Controls.Add(sbLabel3);
            tabPage5.Controls.Add(cbTamanhoFonteObservacoes);
            tabPage5.Controls.Add(label4);
            tabPage5.Controls.Add(rbPaisagem);
            tabPage5.Controls.Add(rbRetrato);
            tabPage5.Controls.Add(label3);
            tabPage5.Controls.Add(cbFormatoImpressaoDescontos);
            tabPage5.Controls.Add(label2);
            tabPage5.Controls.Add(cbPosicaoImpressaoCanhoto);
            tabPage5.Controls.Add(label1);
            tabPage5.Location = new Point(4, 22);
            tabPage5.Name = "tabPage5";
            tabPage5.Size = new Size(589, 326);
            tabPage5.TabIndex = 4;
            tabPage5.Text = "Danfe";
            tabPage5.UseVisualStyleBackColor = true;
            // 
            // chkTotalizarCfopNaImpressao
            // 
            chkTotalizarCfopNaImpressao.AutoSize = true;
            chkTotalizarCfopNaImpressao.ID = null;
            chkTotalizarCfopNaImpressao.Indice = null;
            chkTotalizarCfopNaImpressao.Location = new Point(301, 191);
            chkTotalizarCfopNaImpressao.Marcado = false;
            chkTotalizarCfopNaImpressao.Name = "chkTotalizarCfopNaImpressao";
            chkTotalizarCfopNaImpressao.Nome = "chkTotalizarCfopNaImpressao";
            chkTotalizarCfopNaImpressao.Sabre.IndiceGlobalizacao = null;
            chkTotalizarCfopNaImpressao.Size = new Size(97, 17);
            chkTotalizarCfopNaImpressao.TabIndex = 15;
            chkTotalizarCfopNaImpressao.Text = "Totalizar CFOP";
            chkTotalizarCfopNaImpressao.UseVisualStyleBackColor = true;
            chkTotalizarCfopNaImpressao.Valor = "False";
            chkTotalizarCfopNaImpressao.ValorInteiro = 0;
            chkTotalizarCfopNaImpressao.ValorObjeto = "False";
            // 
            // txtMascaraFormatoUnidades
            // 
            txtMascaraFormatoUnidades.Conteudo = null;
            txtMascaraFormatoUnidades.ID = null;
            txtMascaraFormatoUnidades.Location = new Point(21, 191);
            txtMascaraFormatoUnidades.Marcado = false;
            txtMascaraFormatoUnidades.Name = "txtMascaraFormatoUnidades";
            txtMascaraFormatoUnidades.Nome = "txtMascaraFormatoUnidades";
            txtMascaraFormatoUnidades.Size = new Size(163, 20);
            txtMascaraFormatoUnidades.TabIndex = 14;
            txtMascaraFormatoUnidades.Valor = "";
            txtMascaraFormatoUnidades.ValorInteiro = 0;
            txtMascaraFormatoUnidades.ValorObjeto = null;
            // 
            // sbLabel5
            // 
            sbLabel5.AutoSize = true;
            sbLabel5.ID = null;
            sbLabel5.Indice = null;
            sbLabel5.Limpavel = false;
            sbLabel5.Location = new Point(18, 175);
            sbLabel5.Marcado = false;
            sbLabel5.Name = "sbLabel5";
            sbLabel5.Nome = "sbLabel1";
            sbLabel5.Sabre.IndiceGlobalizacao = null;
            sbLabel5.Size = new Size(126, 13);
            sbLabel5.TabIndex = 13;
            sbLabel5.Text = "Formato unidade de item:";
            sbLabel5.Valor = "Formato unidade de item:";
            sbLabel5.ValorInteiro = 0;
            sbLabel5.ValorObjeto = "Formato unidade de item:";
            // 
            // txtMascaraFormatoQuantidadeItens
            // 
            txtMascaraFormatoQuantidadeItens.Conteudo = null;
            txtMascaraFormatoQuantidadeItens.ID = null;
            txtMascaraFormatoQuantidadeItens.Location = new Point(301, 138);
            txtMascaraFormatoQuantidadeItens.Marcado = false;
            txtMascaraFormatoQuantidadeItens.Name = "txtMascaraFormatoQuantidadeItens";
            txtMascaraFormatoQuantidadeItens.Nome = "txtMascaraFormatoQuantidadeItens";
            txtMascaraFormatoQuantidadeItens.Size = new Size(192, 20);
            txtMascaraFormatoQuantidadeItens.TabIndex = 12;
            txtMascaraFormatoQuantidadeItens.Valor = "";
            txtMascaraFormatoQuantidadeItens.ValorInteiro = 0;
            txtMascaraFormatoQuantidadeItens.ValorObjeto = null;
            // 
            // sbLabel4
            // 
            sbLabel4.AutoSize = true;
            sbLabel4.ID = null;
            sbLabel4.Indice = null;
            sbLabel4.Limpavel = false;
            sbLabel4.Location = new Point(298, 122);
            sbLabel4.Marcado = false;
            sbLabel4.Name = "sbLabel4";
            sbLabel4.Nome = "sbLabel1";
            sbLabel4.Sabre.IndiceGlobalizacao = null;
            sbLabel4.Size = new Size(141, 13);
            sbLabel4.TabIndex = 11;
            sbLabel4.Text = "Formato quantidade de item:";
            sbLabel4.Valor = "Formato quantidade de item:";
            sbLabel4.ValorInteiro = 0;
            sbLabel4.ValorObjeto = "Formato quantidade de item:";
            // 
            // txtDiretorioLogomarca
            // 
            txtDiretorioLogomarca.Conteudo = null;
            txtDiretorioLogomarca.ID = null;
            txtDiretorioLogomarca.Location = new Point(21, 138);
            txtDiretorioLogomarca.Marcado = false;
            txtDiretorioLogomarca.Name = "txtDiretorioLogomarca";
            txtDiretorioLogomarca.Nome = "txtDiretorioLogomarca";
            txtDiretorioLogomarca.Size = new Size(259, 20);
            txtDiretorioLogomarca.TabIndex = 10;
            txtDiretorioLogomarca.Valor = "";
            txtDiretorioLogomarca.ValorInteiro = 0;
            txtDiretorioLogomarca.ValorObjeto = null;
            // 
            // sbLabel3
            // 
            sbLabel3.AutoSize = true;
            sbLabel3.ID = null;
            sbLabel3.Indice = null;
            sbLabel3.Limpavel = false;
            sbLabel3.Location = new Point(18, 122);
            sbLabel3.Marcado = false;
            sbLabel3.Name = "sbLabel3";
            sbLabel3.Nome = "sbLabel1";
            sbLabel3.Sabre.IndiceGlobalizacao = null;
            sbLabel3.Size = new Size(211, 13);
            sbLabel3.TabIndex = 9;
            sbLabel3.Text = "Diretório da logomarca (impressa na danfe):";
            sbLabel3.Valor = "Diretório da logomarca (impressa na danfe):";
            sbLabel3.ValorInteiro = 0;
            sbLabel3.ValorObjeto = "Diretório da logomarca (impressa na danfe):";
            // 
            // cbTamanhoFonteObservacoes
            // 
            cbTamanhoFonteObservacoes.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTamanhoFonteObservacoes.FormattingEnabled = true;
            cbTamanhoFonteObservacoes.Location = new Point(301, 35);
            cbTamanhoFonteObservacoes.Name = "cbTamanhoFonteObservacoes";
            cbTamanhoFonteObservacoes.Size = new Size(60, 21);
            cbTamanhoFonteObservacoes.TabIndex = 8;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(298, 19);
            label4.Name = "label4";
            label4.Size = new Size(181, 13);
            label4.TabIndex = 7;
            label4.Text = "Tamanho da fonte das observações:";
            // 
            // rbPaisagem
            // 
            rbPaisagem.AutoSize = true;
            rbPaisagem.ID = null;
            rbPaisagem.Location = new Point(422, 86);
            rbPaisagem.Marcado = false;
            rbPaisagem.Name = "rbPaisagem";
            rbPaisagem.Nome = "rbPaisagem";
            rbPaisagem.Sabre.IndiceGlobalizacao = null;
            rbPaisagem.Size = new Size(71, 17);
            rbPaisagem.TabIndex = 6;
            rbPaisagem.TabStop = true;
            rbPaisagem.Text = "Paisagem";
            rbPaisagem.UseVisualStyleBackColor = true;
            rbPaisagem.Valor = "False";
            rbPaisagem.ValorInteiro = 0;
            rbPaisagem.ValorObjeto = "False";
            // 
            // rbRetrato
            // 
            rbRetrato.AutoSize = true;
            rbRetrato.ID = null;
            rbRetrato.Location = new Point(301, 86);
            rbRetrato.Marcado = false;
            rbRetrato.Name = "rbRetrato";
            rbRetrato.Nome = "rbRetrato";
            rbRetrato.Sabre.IndiceGlobalizacao = null;
            rbRetrato.Size = new Size(60, 17);
            rbRetrato.TabIndex = 5;
            rbRetrato.TabStop = true;
            rbRetrato.Text = "Retrato";
            rbRetrato.UseVisualStyleBackColor = true;
            rbRetrato.Valor = "False";
            rbRetrato.ValorInteiro = 0;
            rbRetrato.ValorObjeto = "False";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(298, 70);
            label3.Name = "label3";
            label3.Size = new Size(106, 13);
            label3.TabIndex = 4;
            label3.Text = "Orientação do papel:";
            // 
            // cbFormatoImpressaoDescontos
            // 
            cbFormatoImpressaoDescontos.DropDownStyle = ComboBoxStyle.DropDownList;
            cbFormatoImpressaoDescontos.FormattingEnabled = true;
            cbFormatoImpressaoDescontos.Location = new Point(21, 86);
            cbFormatoImpressaoDescontos.Name = "cbFormatoImpressaoDescontos";
            cbFormatoImpressaoDescontos.Size = new Size(259, 21);
            cbFormatoImpressaoDescontos.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(18, 70);
            label2.Name = "label2";
            label2.Size = new Size(166, 13);
            label2.TabIndex = 2;
            label2.Text = "Forma da impressão do desconto:";
            // 
            // cbPosicaoImpressaoCanhoto
            // 
            cbPosicaoImpressaoCanhoto.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPosicaoImpressaoCanhoto.FormattingEnabled = true;
            cbPosicaoImpressaoCanhoto.Location = new Point(21, 35);
            cbPosicaoImpressaoCanhoto.Name = "cbPosicaoImpressaoCanhoto";
            cbPosicaoImpressaoCanhoto.Size = new Size(259, 21);
            cbPosicaoImpressaoCanhoto.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(18, 19);
            label1.Name = "label1";
            label1.Size = new Size(170, 13);
            label1.TabIndex = 0;
            label1.Text = "Posição da impressão do canhoto:";
            // 
            // TelaConfiguracoes
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(597, 423);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon) resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "TelaConfiguracoes";
            Text = "Configurações para NFE/NFSE/Certificado Digital";
            _pnlTrabalho.ResumeLayout(false);
            _pnlTrabalho.PerformLayout();
            _pnlWorkspace.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabEmpresa.ResumeLayout(false);
            tabEmpresa.PerformLayout();
            tabEmail.ResumeLayout(false);
            tabControl2.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            tabNfe.ResumeLayout(false);
            tabControl3.ResumeLayout(false);
            tabPage3.ResumeLayout(false);
            tabPage3.PerformLayout();
            tabPage4.ResumeLayout(false);
            tabPage4.PerformLayout();
            tabPage6.ResumeLayout(false);
            tabPage6.PerformLayout();
            tabCertificado.ResumeLayout(false);
            tabCertificado.PerformLayout();
            tabPage5.ResumeLayout(false);
            tabPage5.PerformLayout();
            ResumeLayout(false);
        }
    }
}
