/*
 * Windows Forms screen that creates, edits and shows ConfiguracaoBoleto records inside the
 * inherited FormCadastroCobranca workflow, filling in that class's overridable steps
 * AtivarEdicaoCampos, LimparCampos, VerificarCampos, ObterObjetoTela and PreencherTela. The
 * constructor sets up the controls, picks the controller and record type, and hands the form's own
 * toolbar buttons and F-key labels to the base class before the screen starts. Data moves from an
 * entity into the controls in PreencherTela and back into a new entity in ObterObjetoTela. The
 * beneficiary's bank code decides which species, wallet, protest and modality lists are offered,
 * whether the wallet-variation box is shown, and whether the certificate is kept as typed text or
 * as a serial number. The private Certificado field carries that serial number between
 * BuscarCertificado, PreencherTela and ObterObjetoTela, and the message grid holds the boleto
 * messages until ObterMensagens copies them into the entity.
 */
namespace MivoZa.CIH_WinForms.Cadastros;

using BoletoConector.Utilitarios;
using GalraRex.CIH_WinForms.Cadastros;
using GalraRex.CIH_WinForms.Consultas;
using GalraRex.DominioProblema.Consultas;
using MivoZa.CIH_WinForms.Consultas;
using MivoZa.Controle.Cadastros;
using MivoZa.Controle.Utilitarios;
using MivoZa.DominioProblema.Entidades;
using SabreFramework.DominioProblema;
using SabreFramework.Utilitarios;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

public class FormConfiguracaoBoleto : FormCadastroCobranca
{
    private Panel panel1;
    private Panel panel2;
    private Label lblF8;
    private Label lblF7;
    private Label lblF6;
    private Label lblF5;
    private Label lblF4;
    private Label lblF2;
    private Label lblF3;
    private Label lblF1;
    /// <summary>
    /// Only bSair among the toolbar buttons is public; all eight are also copied into the base
    /// class by PreencherComponentesPai.
    /// </summary>
    public Button bSair;
    private Button bImprimir;
    private Button bExcluir;
    private Button bAlterar;
    private Button bInserir;
    private Button bPesquisar;
    private Button bCancelar;
    private Button bSalvar;

    /// <summary>
    /// Guarda objeto de Configuração
    /// </summary>
    public ConfiguracaoBoleto Configuracao { get; set; }

    /// <summary>
    /// Inicia tela
    /// </summary>
    public FormConfiguracaoBoleto(ETipoChamadaCadastro tipoChamada = ETipoChamadaCadastro.Nenhuma, ConfiguracaoBoleto entidade = null)
    {
        // Must run first: every control field is null until InitializeComponent creates it, and
        // PreencherComponentesPai copies those references.
        InitializeComponent();

        TipoCadastro = ETipoCadastro.ConfiguracaoBoleto;
        // Later code casts Controlador back to ControladorCadConfiguracaoBoleto to look up
        // beneficiaries and SMTP settings, so another controller type would make those casts
        // throw.
        Controlador = new ControladorCadConfiguracaoBoleto();
        TipoChamada = tipoChamada;
        Entidade = entidade;

        // Runs before IniciarTela so that anything done through the base-class button and label
        // fields reaches this form's controls, not the base's own fields.
        PreencherComponentesPai();

        IniciarTela();
    }

    #region Métodos de Eventos específicos

    /// <summary>
    /// The form declares its own fields with the same names as members of the base class, which
    /// hides them. Assigning each one through base makes the inherited workflow act on the controls
    /// this form's designer created.
    /// </summary>
    private void PreencherComponentesPai()
    {
        base.txtCodigo = this.txtCodigo;
        base.bPesquisar = this.bPesquisar;
        base.bInserir = this.bInserir;
        base.bAlterar = this.bAlterar;
        base.bExcluir = this.bExcluir;
        base.bCancelar = this.bCancelar;
        base.bSalvar = this.bSalvar;
        base.bImprimir = this.bImprimir;
        base.bSair = this.bSair;
        base.lblF1 = this.lblF1;
        base.lblF2 = this.lblF2;
        base.lblF3 = this.lblF3;
        base.lblF4 = this.lblF4;
        base.lblF5 = this.lblF5;
        base.lblF6 = this.lblF6;
        base.lblF7 = this.lblF7;
        base.lblF8 = this.lblF8;
    }

    /// <summary>
    /// Tab control whose pages are switched in code by the Enter-key handlers, so focus can move
    /// across tabs.
    /// </summary>
    private MetroFramework.Controls.MetroTabControl painelAbado;
    private MetroFramework.Controls.MetroTabPage tabConfiguracoesGerais;
    private MetroFramework.Controls.MetroTabPage tabConfiguracaoDiretorios;
    private MetroFramework.Controls.MetroLabel lblBeneficiario;
    private MetroFramework.Controls.MetroLabel metroLabel5;
    /// <summary>
    /// After a beneficiary is chosen it is bound to the wallet list for that bank; ObterObjetoTela
    /// casts SelectedItem to CarteiraAdapter.
    /// </summary>
    private MetroFramework.Controls.MetroComboBox cboCarteira;
    private MetroFramework.Controls.MetroLabel metroLabel4;
    private MetroFramework.Controls.MetroLabel metroLabel3;
    private MetroFramework.Controls.MetroLabel metroLabel2;
    private MetroFramework.Controls.MetroLabel metroLabel1;
    private MetroFramework.Controls.MetroLabel metroLabel8;
    private MetroFramework.Controls.MetroLabel metroLabel6;
    private MetroFramework.Controls.MetroLabel metroLabel12;
    private MetroFramework.Controls.MetroComboBox cboLeiauteRetorno;
    private MetroFramework.Controls.MetroLabel metroLabel11;
    private MetroFramework.Controls.MetroComboBox cboLeiauteRemessa;
    private Button bEscolherDiretorioBoleto;
    private MetroFramework.Controls.MetroLabel metroLabel14;
    private Button bEscolherDiretorioRetorno;
    private MetroFramework.Controls.MetroLabel metroLabel10;
    private Button bEscolherDiretorioRemessa;
    private MetroFramework.Controls.MetroLabel metroLabel9;
    private MetroFramework.Controls.MetroLabel lblCodigo;
    private MetroFramework.Controls.MetroTabPage tabMensagens;
    private Button bAdicionarMensagem;
    private MetroFramework.Controls.MetroLabel metroLabel15;
    private MetroFramework.Controls.MetroGrid gridMensagens;
    private TextBox txtProximoNossoNumero;
    private TextBox txtInicioNossoNumero;
    private TextBox txtFimNossoNumero;
    private TextBox txtSequenciaArquivoRemessa;
    private TextBox txtLocalPagamento;
    private TextBox txtDiretorioArquivoRemessa;
    private TextBox txtDiretorioArquivoRetorno;
    private TextBox txtDiretorioArquivoBoleto;
    private TextBox txtMensagem;
    /// <summary>
    /// Read-only in the designer; it gets a value only from a loaded record, and an empty value
    /// means the entity is built with no Codigo.
    /// </summary>
    private TextBox txtCodigo;
    private TextBox txtCodigoBeneficiario;
    private TextBox txtNomeBeneficiario;
    private Button bCadastroBeneficiario;
    private TextBox txtDescricao;
    private MetroFramework.Controls.MetroLabel metroLabel16;
    /// <summary>
    /// Bound to the document species list for the beneficiary's bank; ObterObjetoTela reads the
    /// Sigla of the selected EspecieDocumentoAdapter.
    /// </summary>
    private MetroFramework.Controls.MetroComboBox cboEspecie;
    private MetroFramework.Controls.MetroLabel metroLabel17;
    private TextBox txtCodigoConfiguracaoEmail;
    private TextBox txtDescricaoConfiguracaoEmail;
    /// <summary>
    /// Column index 0 of gridMensagens, which holds the message text read by ObterMensagens.
    /// </summary>
    private DataGridViewTextBoxColumn Mensagem;
    /// <summary>
    /// Column index 1 of gridMensagens; a click in this column removes the row, and its cells hold
    /// "X" as button text.
    /// </summary>
    private DataGridViewButtonColumn Excluir;
    private MetroFramework.Controls.MetroLabel lblVariacaoCarteira;
    private TextBox txtVariacaoCarteira;
    private MetroFramework.Controls.MetroTabPage tabDefinicoesImpressao;
    private MetroFramework.Controls.MetroLabel metroLabel18;
    private MetroFramework.Controls.MetroCheckBox chkReciboPagadorComum;
    private MetroFramework.Controls.MetroCheckBox chkComprovanteEntregaComum;
    private MetroFramework.Controls.MetroLabel metroLabel19;
    private MetroFramework.Controls.MetroCheckBox chkFormatoCarneVenda;
    private MetroFramework.Controls.MetroCheckBox chkReciboPagadorVenda;
    private MetroFramework.Controls.MetroCheckBox chkComprovanteEntregaVenda;
    private MetroFramework.Controls.MetroCheckBox chkFormatoCarneComum;
    private MetroFramework.Controls.MetroCheckBox chkProtestarDiasUteisComum;
    private MetroFramework.Controls.MetroCheckBox chkProtestarDiasUteisVenda;
    private MetroFramework.Controls.MetroLabel metroLabel13;
    /// <summary>
    /// Starts with a single blank item from the designer, is emptied by LimparCampos and is bound
    /// to the bank's protest codes once a beneficiary is known.
    /// </summary>
    private MetroFramework.Controls.MetroComboBox cboCodigoProtesto;
    private MetroFramework.Controls.MetroLabel metroLabel7;
    private MetroFramework.Controls.MetroComboBox cboAceite;
    private TextBox txtDiasDevolucao;
    private MetroFramework.Controls.MetroLabel metroLabel20;
    private TextBox txtDiasNegativar;
    private MetroFramework.Controls.MetroLabel metroLabel21;
    private MetroFramework.Controls.MetroTabPage tabRegistroOnline;
    private MetroFramework.Controls.MetroLabel lblCertificado;
    private Button bBuscarCertificado;
    private TextBox txtCertificado;
    /// <summary>
    /// The selected index itself is stored as Ambiente: 0 for the first item "Homologação", 1 for
    /// "Produção".
    /// </summary>
    private MetroFramework.Controls.MetroComboBox cboAmbiente;
    private MetroFramework.Controls.MetroLabel lblAmibenteRegistro;
    private MetroFramework.Controls.MetroLabel lblSecretPass;
    private TextBox txtSecretPass;
    private MetroFramework.Controls.MetroLabel lblClienteID;
    private TextBox txtClienteID;
    /// <summary>
    /// Its selected index is stored as StatusRegistroOnline: 0 for "Inativo", 1 for "Ativo".
    /// </summary>
    private MetroFramework.Controls.MetroComboBox cboStatusRegistroOnline;
    private MetroFramework.Controls.MetroLabel lblStatusBoletoOnline;
    private MetroFramework.Controls.MetroLabel lblModalidade;
    /// <summary>
    /// The designer items "N" and "S" are cleared by LimparCampos; the list is refilled only by
    /// PreencherTela from the bank's collection modalities, and the control is hidden when that
    /// list is empty.
    /// </summary>
    private MetroFramework.Controls.MetroComboBox cboModalidade;
    private TextBox txtVersaoLayout;
    private MetroFramework.Controls.MetroLabel lblVersaoLayout;
    private MetroFramework.Controls.MetroCheckBox chk_Inativar;

    /// <summary>
    /// Enter runs the beneficiary lookup: an empty box opens the search dialog, and a typed code is
    /// looked up directly.
    /// </summary>
    private void txtCodigoBeneficiario_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
            BuscarBeneficiario();
    }

    /// <summary>
    /// Enter runs the SMTP configuration lookup, which works the same way as the beneficiary
    /// lookup.
    /// </summary>
    private void txtCodigoConfiguracaoEmail_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
            BuscarConfiguracaoEmail();
    }

    /// <summary>
    /// Moves focus to the remittance directory box on Enter.
    /// </summary>
    private void cboLeiauteBoleto_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
            txtDiretorioArquivoRemessa.Focus();
    }

    /// <summary>
    /// Enter on the last directory box goes to the Mensagens tab. The tab has to be selected first,
    /// because a control on a hidden tab page cannot take focus.
    /// </summary>
    private void txtDiretorioArquivoBoleto_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.painelAbado.SelectedTab = tabMensagens;
            txtMensagem.Focus();
        }
    }

    /// <summary>
    /// Enter adds the typed text as a grid row, the same as the "+" button.
    /// </summary>
    private void txtMensagem_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
            AdicionarMensagem();
    }

    /// <summary>
    /// Fires for a click on any cell; RemoverMensagem itself checks that the click was in the
    /// Excluir column.
    /// </summary>
    private void gridMensagens_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        RemoverMensagem();
    }

    /// <summary>
    /// Cancelling the dialog leaves the current path unchanged; the path is checked with
    /// Directory.Exists only later, in VerificarCampos.
    /// </summary>
    private void bEscolherDiretorioBoleto_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog dialog = new FolderBrowserDialog();
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            txtDiretorioArquivoBoleto.Text = dialog.SelectedPath;
        }
    }

    /// <summary>
    /// Opens the beneficiary registration form without a modal dialog; this form does not reload
    /// anything when that window closes, so the user must look the code up again.
    /// </summary>
    private void bCadastroBeneficiario_Click(object sender, EventArgs e)
    {
        AbrirCadastroBeneficiario();
    }
   
    private void bAdicionarMensagem_Click(object sender, EventArgs e)
    {
        AdicionarMensagem();
    }

    private void bEscolherDiretorioRemessa_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog dialog = new FolderBrowserDialog();
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            txtDiretorioArquivoRemessa.Text = dialog.SelectedPath;
        }
    }

    private void bEscolherDiretorioRetorno_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog dialog = new FolderBrowserDialog();
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            txtDiretorioArquivoRetorno.Text = dialog.SelectedPath;
        }
    }

    /// <summary>
    /// Enter on Aceite, the last field of the general tab, goes to the directories tab and focuses
    /// the remittance path; the tab is selected first so the box can take focus.
    /// </summary>
    private void cboAceite_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.painelAbado.SelectedTab = tabConfiguracaoDiretorios;
            txtDiretorioArquivoRemessa.Focus();
        }
    }

    /// <summary>
    /// Swallows every key except digits and control characters such as Backspace, so typing can
    /// only produce a whole non-negative number.
    /// </summary>
    private void txtDiasDevolucao_KeyPress(object sender, KeyPressEventArgs e)
    {
        e.Handled = (!(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar)));
    }

    /// <summary>
    /// Puts back "0" when the box is left empty, because ObterObjetoTela passes this text to
    /// int.Parse.
    /// </summary>
    private void txtDiasDevolucao_Leave(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(txtDiasDevolucao.Text))
            txtDiasDevolucao.Text = "0";
    }

    /// <summary>
    /// Same digit-only filter as txtDiasDevolucao_KeyPress.
    /// </summary>
    private void txtDiasNegativar_KeyPress(object sender, KeyPressEventArgs e)
    {
        e.Handled = (!(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar)));
    }

    /// <summary>
    /// Same empty-to-"0" rule as txtDiasDevolucao_Leave, for the same int.Parse in ObterObjetoTela.
    /// </summary>
    private void txtDiasNegativar_Leave(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(txtDiasNegativar.Text))
            txtDiasNegativar.Text = "0";
    }

    private void bBuscarCertificado_Click(object sender, EventArgs e)
    {
        BuscarCertificado();
    }

    /// <summary>
    /// The toolbar handlers below only forward to the workflow methods inherited from the base
    /// class.
    /// </summary>
    private void bPesquisar_Click(object sender, EventArgs e)
    {
        this.Pesquisar(sender, e);
    }

    private void bInserir_Click(object sender, EventArgs e)
    {
        this.Inserir(sender, e);
    }

    private void bAlterar_Click(object sender, EventArgs e)
    {
        this.Alterar(sender, e);
    }

    private void bExcluir_Click(object sender, EventArgs e)
    {
        base.Excluir(sender, e);
    }

    private void bCancelar_Click(object sender, EventArgs e)
    {
        this.Cancelar(sender, e);
    }

    private void bSalvar_Click(object sender, EventArgs e)
    {
        this.Salvar(sender, e);
    }

    private void bSair_Click(object sender, EventArgs e)
    {
        this.Sair(sender, e);
    }
    #endregion

    #region Métodos Privados

    /// <summary>
    /// Ativa Campos da tela para edição
    /// </summary>
    protected override void AtivarEdicaoCampos(bool ativar)
    {
        // The code, beneficiary-name and SMTP-description boxes are not listed here; the designer
        // makes them read-only, so they are filled only by lookups.
        txtDescricao.Enabled = ativar;
        txtCodigoBeneficiario.Enabled = ativar;
        txtCodigoConfiguracaoEmail.Enabled = ativar;
        txtProximoNossoNumero.Enabled = ativar;
        txtInicioNossoNumero.Enabled = ativar;
        txtFimNossoNumero.Enabled = ativar;
        txtSequenciaArquivoRemessa.Enabled = ativar;
        cboEspecie.Enabled = ativar;
        cboAceite.Enabled = ativar;
        cboCarteira.Enabled = ativar;
        txtVariacaoCarteira.Enabled = ativar;
        cboLeiauteRemessa.Enabled = ativar;
        cboLeiauteRetorno.Enabled = ativar;
        txtLocalPagamento.Enabled = ativar;
        txtDiretorioArquivoRemessa.Enabled = ativar;
        txtDiretorioArquivoRetorno.Enabled = ativar;
        txtDiretorioArquivoBoleto.Enabled = ativar;
        chkComprovanteEntregaVenda.Enabled = ativar;
        chkComprovanteEntregaComum.Enabled = ativar;
        chkReciboPagadorVenda.Enabled = ativar;
        chkReciboPagadorComum.Enabled = ativar;
        chkFormatoCarneVenda.Enabled = ativar;
        chkFormatoCarneComum.Enabled = ativar;
        chkProtestarDiasUteisVenda.Enabled = ativar;
        chkProtestarDiasUteisComum.Enabled = ativar;
        bEscolherDiretorioRemessa.Enabled = ativar;
        bEscolherDiretorioRetorno.Enabled = ativar;
        bEscolherDiretorioBoleto.Enabled = ativar;
        txtMensagem.Enabled = ativar;
        bAdicionarMensagem.Enabled = ativar;
        gridMensagens.Enabled = ativar;
        cboCodigoProtesto.Enabled = ativar;
        txtDiasDevolucao.Enabled = ativar;
        txtDiasNegativar.Enabled = ativar;
        cboAmbiente.Enabled = ativar;
        bBuscarCertificado.Enabled = ativar;

        txtClienteID.Enabled = ativar;
        txtSecretPass.Enabled = ativar;

        txtCertificado.Enabled = ativar;
        cboModalidade.Enabled = ativar;

        txtVersaoLayout.Enabled = ativar;

        chk_Inativar.Enabled = ativar;

        // Focus goes to the description only on enabling, since a disabled control cannot take
        // focus.
        if (ativar)
            txtDescricao.Focus();
    }

    /// <summary>
    /// Limpa campos da tela
    /// </summary>
    protected override void LimparCampos()
    {
        txtCodigo.Text = "";
        txtDescricao.Text = "";
        txtCodigoBeneficiario.Text = "";
        txtNomeBeneficiario.Text = "";
        txtCodigoConfiguracaoEmail.Text = "";
        txtDescricaoConfiguracaoEmail.Text = "";
        txtProximoNossoNumero.Text = "";
        txtInicioNossoNumero.Text = "";
        txtFimNossoNumero.Text = "";
        txtSequenciaArquivoRemessa.Text = "";
        // Index 0 selects the first designer item, "N" for Aceite and "CNAB400" for both layout
        // combos.
        cboAceite.SelectedIndex = 0;
        cboLeiauteRemessa.SelectedIndex = 0;
        cboLeiauteRetorno.SelectedIndex = 0;
        txtVariacaoCarteira.Text = "";
        // A new record starts with this default payment-place text instead of an empty box, so the
        // non-empty check in VerificarCampos passes unless the user clears it.
        txtLocalPagamento.Text = "PAGAVEL EM QUALQUER BANCO ATÉ A DATA DO VENCIMENTO";
        txtDiretorioArquivoRemessa.Text = "";
        txtDiretorioArquivoRetorno.Text = "";
        txtDiretorioArquivoBoleto.Text = "";
        chkComprovanteEntregaVenda.Checked = false;
        chkComprovanteEntregaComum.Checked = false;
        chkReciboPagadorVenda.Checked = false;
        chkReciboPagadorComum.Checked = false;
        chkFormatoCarneVenda.Checked = false;
        chkFormatoCarneComum.Checked = false;
        // Both "protest on business days" boxes default to checked, the same as their designer
        // state.
        chkProtestarDiasUteisVenda.Checked = true;
        chkProtestarDiasUteisComum.Checked = true;
        txtMensagem.Text = "";
        // DataSource is set to null before Items.Clear because WinForms does not allow clearing
        // Items while a data source is bound. The list stays empty until a beneficiary's bank
        // reloads it.
        cboCodigoProtesto.DataSource = null;
        cboCodigoProtesto.Items.Clear();
        // The day counters reset to "0", not "", so int.Parse in ObterObjetoTela always receives a
        // number.
        txtDiasDevolucao.Text = "0";
        txtDiasNegativar.Text = "0";
        cboAmbiente.SelectedIndex = 0;
        cboStatusRegistroOnline.SelectedIndex = 0;
        txtClienteID.Text = "";
        txtSecretPass.Text = "";
        txtCertificado.Text = "";
        // Clears the stored serial number together with its display text, so a certificate from
        // the previous record is not saved with the next one.
        Certificado = "";
        gridMensagens.Rows.Clear();
        cboModalidade.DataSource = null;
        cboModalidade.Items.Clear();
        // A new record gets "00" as the remittance layout version.
        txtVersaoLayout.Text = "00";
        chk_Inativar.Checked = false;
    }

    /// <summary>
    /// Verifica se campos da tela estão preenchidos corretamente
    /// </summary>
    protected override Retorno VerificarCampos()
    {
        // Checks run in a fixed order and the first failure is returned. Each numeric field is
        // checked for presence and format before any long.Parse below, so those parses only see
        // text that IsNumeric accepted.
        if (txtCodigoBeneficiario.Text == "")
            return new Retorno(false, "Código do Beneficiário deve ser informado!");
        else if (!UtilitarioNumerico.IsNumeric(txtCodigoBeneficiario.Text))
            return new Retorno(false, "O código do Beneficiário deve ser numérico!");
        else if (txtDescricao.Text == "")
            return new Retorno(false, "Descrição deve ser informada!");
        else
        {
            // The SMTP configuration is optional: it is checked only when a code was typed.
            if (txtCodigoConfiguracaoEmail.Text != "")
                if (!UtilitarioNumerico.IsNumeric(txtCodigoConfiguracaoEmail.Text))
                    return new Retorno(false, "O código da Configuração SMTP deve ser numérico!");

            if (txtProximoNossoNumero.Text == "")
                return new Retorno(false, "O Próximo nosso número deve ser informado!");
            else if (!UtilitarioNumerico.IsNumeric(txtProximoNossoNumero.Text))
                return new Retorno(false, "O Próximo nosso número deve ser numérico!");
            else if (txtInicioNossoNumero.Text == "")
                return new Retorno(false, "O Início do nosso número deve ser informado!");
            else if (!UtilitarioNumerico.IsNumeric(txtInicioNossoNumero.Text))
                return new Retorno(false, "O Início do nosso número deve ser numérico!");
            else if (txtFimNossoNumero.Text == "")
                return new Retorno(false, "O Fim do nosso número deve ser informado!");
            else if (!UtilitarioNumerico.IsNumeric(txtFimNossoNumero.Text))
                return new Retorno(false, "O Fim do nosso número deve ser numérico!");
            else if (txtSequenciaArquivoRemessa.Text == "")
                return new Retorno(false, "A Sequencia do arquivo de remessa deve ser informada!");
            else if (!UtilitarioNumerico.IsNumeric(txtSequenciaArquivoRemessa.Text))
                return new Retorno(false, "A Sequencia do arquivo de remessa deve ser numérica!");
            else if (cboEspecie.Text == "")
                return new Retorno(false, "A Espécie do Documento deve ser informada!");
            else if (cboCarteira.Text == "")
                return new Retorno(false, "A Carteira deve ser informada!");

            else if (txtLocalPagamento.Text == "")
                return new Retorno(false, "Local de pagamento deve ser informado!");
            else if (txtDiretorioArquivoRemessa.Text == "")
                return new Retorno(false, "Diretório do arquivo de remessa deve ser informado!");
            else if (txtDiretorioArquivoRetorno.Text == "")
                return new Retorno(false, "Diretório do arquivo de retorno deve ser informado!");
            else if (txtDiretorioArquivoBoleto.Text == "")
                return new Retorno(false, "Diretório do arquivo de boleto deve ser informado!");

            else if (!System.IO.Directory.Exists(txtDiretorioArquivoRemessa.Text))
                return new Retorno(false, "Diretório do arquivo de remessa informado não existe!");
            else if (!System.IO.Directory.Exists(txtDiretorioArquivoRetorno.Text))
                return new Retorno(false, "Diretório do arquivo de retorno informado não existe!");
            else if (!System.IO.Directory.Exists(txtDiretorioArquivoBoleto.Text))
                return new Retorno(false, "Diretório do arquivo de boleto informado não existe!");

            else if (long.Parse(txtInicioNossoNumero.Text) > long.Parse(txtFimNossoNumero.Text))
                return new Retorno(false, "Início do nosso número deve ser menor que o fim");

            else if (long.Parse(txtProximoNossoNumero.Text) > long.Parse(txtFimNossoNumero.Text))
                return new Retorno(false, "O próximo nosso número não pode ser maior que o fim do nosso número");

            else if (long.Parse(txtProximoNossoNumero.Text) < long.Parse(txtInicioNossoNumero.Text))
                return new Retorno(false, "O próximo nosso número não pode ser menor que o início do nosso número");

            else
                return new Retorno(true);
        }
    }

    /// <summary>
    /// Obtem objeto da tela
    /// </summary>
    /// <returns>ConfiguracaoBoleto</returns>
    protected override object ObterObjetoTela()
    {
        // Builds a new entity from the controls each time. It relies on VerificarCampos having
        // passed, because the long.Parse calls and the adapter casts below assume filled, numeric
        // fields and selected items.
        ConfiguracaoBoleto entidade = new ConfiguracaoBoleto();

        // An empty code box means a record that has not been saved, so Codigo keeps the entity's
        // default.
        if (txtCodigo.Text != "")
            entidade.Codigo = long.Parse(txtCodigo.Text);
        entidade.Descricao = txtDescricao.Text;

        // Sets the code on the Beneficiario object already held by the new entity; only the code
        // and, for SMTP, the code and description are carried over, not whole loaded objects.
        entidade.Beneficiario.Codigo = long.Parse(txtCodigoBeneficiario.Text);
        if (txtCodigoConfiguracaoEmail.Text != "")
        {
            entidade.ConfiguracaoSMTP.Codigo = long.Parse(txtCodigoConfiguracaoEmail.Text);
            entidade.ConfiguracaoSMTP.Descricao = txtDescricaoConfiguracaoEmail.Text;
        }
        entidade.ProximoNossoNumero = long.Parse(txtProximoNossoNumero.Text);
        entidade.InicioNossoNumero = long.Parse(txtInicioNossoNumero.Text);
        entidade.FimNossoNumero = long.Parse(txtFimNossoNumero.Text);
        entidade.SequenciaArquivoRemessa = long.Parse(txtSequenciaArquivoRemessa.Text);
        // The combo holds adapter objects from UtilitarioBanco, so the stored value is the
        // selected adapter's Sigla, not the displayed text.
        var espécieSelecionada = (BoletoConector.Adapters.EspecieDocumentoAdapter)cboEspecie.SelectedItem;
        entidade.Especie = espécieSelecionada.Sigla;
        entidade.Aceite = cboAceite.Text;
        // The same applies to the wallet: Numero is stored, while the display string
        // "Numero-Descricao" is used only to find the item again in PreencherTela.
        var carteiraSelecionada = (BoletoConector.Adapters.CarteiraAdapter)cboCarteira.SelectedItem;
        entidade.Carteira = carteiraSelecionada.Numero;
        entidade.VariacaoCarteira = txtVariacaoCarteira.Text;
        entidade.LeiauteRemessa = cboLeiauteRemessa.Text;
        entidade.LeiauteRetorno = cboLeiauteRetorno.Text;
        entidade.LocalPagamento = txtLocalPagamento.Text;
        entidade.DiretorioArquivoRemessa = txtDiretorioArquivoRemessa.Text;
        entidade.DiretorioArquivoRetorno = txtDiretorioArquivoRetorno.Text;
        entidade.DiretorioArquivoBoleto = txtDiretorioArquivoBoleto.Text;
        entidade.ComprovanteEntregaVenda = chkComprovanteEntregaVenda.Checked;
        entidade.ComprovanteEntregaComum = chkComprovanteEntregaComum.Checked;
        entidade.ReciboPagadorVenda = chkReciboPagadorVenda.Checked;
        entidade.ReciboPagadorComum = chkReciboPagadorComum.Checked;
        entidade.FormatoCarneVenda = chkFormatoCarneVenda.Checked;
        entidade.FormatoCarneComum = chkFormatoCarneComum.Checked;
        entidade.ProtestarDiasUteisVenda = chkProtestarDiasUteisVenda.Checked;
        entidade.ProtestarDiasUteisComum = chkProtestarDiasUteisComum.Checked;
        // The messages are read from the grid rows at this moment; rows removed earlier are not
        // included.
        entidade.Mensagens = ObterMensagens();
        // The index of the environment combo is stored directly, so the order of its designer
        // items is part of the saved data.
        entidade.Ambiente = cboAmbiente.SelectedIndex;
        entidade.Inativar = chk_Inativar.Checked;
        // The beneficiary is looked up again by the typed code to learn its bank, because the
        // certificate is stored differently depending on the bank code.
        var controlador = (ControladorCadConfiguracaoBoleto)Controlador;
        var benefeciario = controlador.ObterBeneficiario(long.Parse(txtCodigoBeneficiario.Text));
        if (benefeciario.ContaCorrente.Banco.CodigoBanco == 1)
        {
            // For bank code 1 the certificate box's text is saved as typed. For other banks the
            // serial number held in Certificado is saved, which BuscarCertificado or PreencherTela
            // sets.
            entidade.Certificado = txtCertificado.Text;
        }
        else
        {
            entidade.Certificado = Certificado;
        }
        entidade.StatusRegistroOnline = cboStatusRegistroOnline.SelectedIndex;
        entidade.ClienteId = txtClienteID.Text;
        entidade.SecretPass = txtSecretPass.Text;
        // The protest code is optional; when a code is chosen, its string Codigo from the adapter
        // is parsed to int.
        if (!string.IsNullOrEmpty(cboCodigoProtesto.Text))
        {
            var codigoProtestoSelecionado = (BoletoConector.Adapters.CodigoProtestoAdapter)cboCodigoProtesto.SelectedItem;
            entidade.CodigoProtesto = int.Parse(codigoProtestoSelecionado.Codigo);
        }
        entidade.DiasDevolucao = int.Parse(txtDiasDevolucao.Text);
        entidade.DiasNegativar = int.Parse(txtDiasNegativar.Text);
        // cboModalidade has items only after PreencherTela loaded the bank's modalities;
        // LimparCampos empties it, so in any other case ModalidadeCobranca keeps the entity's
        // default.
        if (cboModalidade.Items.Count > 0)
            entidade.ModalidadeCobranca = cboModalidade.SelectedIndex;
        entidade.VersaoLayoutArquivoRemessa = txtVersaoLayout.Text;
        return entidade;
    }

    /// <summary>
    /// Preenche tela
    /// </summary>
    protected override void PreencherTela(object entidade)
    {
        // Fills the controls from an entity. Bank-specific lists are rebound first, and then the
        // stored value is turned back into a list index by matching display text.
        var objeto = (ConfiguracaoBoleto)entidade;

        // A code of 0 or less is left out, so the box stays empty for a record that has not been
        // saved.
        if (objeto.Codigo > 0)
            txtCodigo.Text = objeto.Codigo.ToString();

        txtDescricao.Text = objeto.Descricao;
        txtProximoNossoNumero.Text = objeto.ProximoNossoNumero.ToString();
        txtInicioNossoNumero.Text = objeto.InicioNossoNumero.ToString();
        txtFimNossoNumero.Text = objeto.FimNossoNumero.ToString();
        txtSequenciaArquivoRemessa.Text = objeto.SequenciaArquivoRemessa.ToString();
        // Aceite is matched against the "N"/"S" items by text.
        cboAceite.SelectedIndex = UtilitarioTela.ObterIndiceComboBox(cboAceite, objeto.Aceite);

        // Everything that depends on the bank, including the day counters, is filled only when the
        // record has a beneficiary. Without one, those controls keep their earlier contents.
        if (objeto.Beneficiario != null)
        {
            txtCodigoBeneficiario.Text = objeto.Beneficiario.Codigo.ToString();
            txtNomeBeneficiario.Text = objeto.Beneficiario.Nome;
            cboEspecie.DataSource = UtilitarioBanco.ObterEspeciesDocumento(objeto.Beneficiario.ContaCorrente.Banco.CodigoBanco);
            // Selection is tried only when the bank has species. The stored sigla is turned into
            // its species entry, and that entry's Especie text is matched in the combo.
            if (cboEspecie.Items.Count > 0)
                cboEspecie.SelectedIndex = UtilitarioTela.ObterIndiceComboBox(cboEspecie, UtilitarioBanco.ObterEspecieDocumento(objeto.Beneficiario.ContaCorrente.Banco.CodigoBanco, objeto.Especie).Especie);
            cboCarteira.DataSource = UtilitarioBanco.ObterCarteiras(objeto.Beneficiario.ContaCorrente.Banco.CodigoBanco);
            if (cboCarteira.Items.Count > 0)
            {
                // The stored wallet number is turned into its adapter, and the combo is searched
                // for "Numero-Descricao", for example "17-Simples" for number 17. An unknown
                // number leaves the combo's default selection.
                var carteira = UtilitarioBanco.ObterCarteira(objeto.Beneficiario.ContaCorrente.Banco.CodigoBanco, objeto.Carteira);
                if (carteira != null)
                    cboCarteira.SelectedIndex = UtilitarioTela.ObterIndiceComboBox(cboCarteira, carteira.Numero.ToString() + "-" + carteira.Descricao);
            }
            cboCodigoProtesto.DataSource = UtilitarioBanco.ObterCodigosProtesto(objeto.Beneficiario.ContaCorrente.Banco.CodigoBanco);
            if (cboCodigoProtesto.Items.Count > 0)
            {
                // Protest codes use the same matching scheme, with "Codigo-Descricao" as the
                // display text.
                var codigoProtesto = UtilitarioBanco.ObterCodigoProtesto(objeto.Beneficiario.ContaCorrente.Banco.CodigoBanco, objeto.CodigoProtesto);
                if (codigoProtesto != null)
                    cboCodigoProtesto.SelectedIndex = UtilitarioTela.ObterIndiceComboBox(cboCodigoProtesto, codigoProtesto.Codigo + "-" + codigoProtesto.Descricao);
            }
            cboModalidade.DataSource = UtilitarioBanco.ObterModalidadeCobranca(objeto.Beneficiario.ContaCorrente.Banco.CodigoBanco);
            if (cboModalidade.Items.Count > 0)
            {
                cboModalidade.Enabled = true;
                cboModalidade.Visible = true;
                // The stored modality is used as a list index with no lookup, so it depends on the
                // order in which the bank's list is returned.
                cboModalidade.SelectedIndex = objeto.ModalidadeCobranca;
            }
            else
            {
                cboModalidade.Enabled = false;
                cboModalidade.Visible = false;
            }

            txtDiasDevolucao.Text = objeto.DiasDevolucao.ToString();
            txtDiasNegativar.Text = objeto.DiasNegativar.ToString();

            // Bank code 1 shows the wallet-variation box. Width 229 keeps cboCarteira, which
            // starts at x=3, to the left of txtVariacaoCarteira at x=352; other banks hide the box
            // and widen the combo to 361.
            if (objeto.Beneficiario.ContaCorrente.Banco.CodigoBanco == 1)
            {
                lblVariacaoCarteira.Visible = true;
                txtVariacaoCarteira.Visible = true;
                cboCarteira.Width = 229;
                txtVariacaoCarteira.Text = objeto.VariacaoCarteira;
            }
            else
            {
                lblVariacaoCarteira.Visible = false;
                txtVariacaoCarteira.Visible = false;
                cboCarteira.Width = 361;
            }
        }

        // Without an SMTP configuration, the email boxes keep whatever LimparCampos left in them.
        if (objeto.ConfiguracaoSMTP != null)
        {
            txtCodigoConfiguracaoEmail.Text = objeto.ConfiguracaoSMTP.Codigo.ToString();
            txtDescricaoConfiguracaoEmail.Text = objeto.ConfiguracaoSMTP.Descricao;
        }

        cboLeiauteRemessa.SelectedIndex = UtilitarioTela.ObterIndiceComboBox(cboLeiauteRemessa, objeto.LeiauteRemessa);
        cboLeiauteRetorno.SelectedIndex = UtilitarioTela.ObterIndiceComboBox(cboLeiauteRetorno, objeto.LeiauteRetorno);
        txtLocalPagamento.Text = objeto.LocalPagamento;
        txtDiretorioArquivoRemessa.Text = objeto.DiretorioArquivoRemessa;
        txtDiretorioArquivoRetorno.Text = objeto.DiretorioArquivoRetorno;
        txtDiretorioArquivoBoleto.Text = objeto.DiretorioArquivoBoleto;
        chkComprovanteEntregaVenda.Checked = objeto.ComprovanteEntregaVenda;
        chkComprovanteEntregaComum.Checked = objeto.ComprovanteEntregaComum;
        chkReciboPagadorVenda.Checked = objeto.ReciboPagadorVenda;
        chkReciboPagadorComum.Checked = objeto.ReciboPagadorComum;
        chkFormatoCarneVenda.Checked = objeto.FormatoCarneVenda;
        chkFormatoCarneComum.Checked = objeto.FormatoCarneComum;
        chkProtestarDiasUteisVenda.Checked = objeto.ProtestarDiasUteisVenda;
        chkProtestarDiasUteisComum.Checked = objeto.ProtestarDiasUteisComum;
        // Ambiente and StatusRegistroOnline are stored indexes, so they are assigned as indexes
        // with no text matching.
        cboAmbiente.SelectedIndex = objeto.Ambiente;

        cboStatusRegistroOnline.SelectedIndex = objeto.StatusRegistroOnline;

        txtClienteID.Text = objeto.ClienteId;
        txtSecretPass.Text = objeto.SecretPass;

        // The beneficiary is fetched again by the record's beneficiary code. When it is missing,
        // the certificate fields keep whatever LimparCampos left in them.
        var controlador = (ControladorCadConfiguracaoBoleto)Controlador;
        var benefeciario = objeto.Beneficiario != null ? controlador.ObterBeneficiario(objeto.Beneficiario.Codigo) : null;
        if (benefeciario != null && benefeciario.ContaCorrente.Banco.CodigoBanco == 1)
        {
            // For bank code 1 the stored certificate text is shown as it is.
            txtCertificado.Text = objeto.Certificado;
        }
        else if (benefeciario != null)
        {
            // For other banks the stored value is a serial number. It is resolved through
            // UtilitarioAssinatura to show the certificate's friendly name, and the serial number
            // is kept in Certificado so that saving again without re-picking keeps the same
            // certificate.
            if (objeto.Certificado != "")
            {
                var certificado = UtilitarioAssinatura.ObterCertificadoPeloNumero(objeto.Certificado);
                txtCertificado.Text = certificado.FriendlyName;
                Certificado = certificado.SerialNumber;
            }
        }

        // Replaces every grid row with the record's messages.
        PreencherMensagensTela(objeto.Mensagens);

        txtVersaoLayout.Text = objeto.VersaoLayoutArquivoRemessa;

        chk_Inativar.Checked = objeto.Inativar;
    }

    #region Métodos Auxiliares

    /// <summary>
    /// Preenche Beneficiario com código informado
    /// </summary>
    private Retorno PreencherBeneficiario(long codigo)
    {
        // Used by the beneficiary lookup. It shows the code and name and rebinds the species,
        // wallet and protest lists for the bank of the beneficiary's account. It returns a failed
        // Retorno with a message when no beneficiary has that code, and leaves the controls as
        // they were.
        var controlador = (ControladorCadConfiguracaoBoleto)Controlador;

        var beneficiario = controlador.ObterBeneficiario(codigo);
        if (beneficiario != null)
        {
            txtCodigoBeneficiario.Text = beneficiario.Codigo.ToString();
            txtNomeBeneficiario.Text = beneficiario.Nome;
            cboEspecie.DataSource = UtilitarioBanco.ObterEspeciesDocumento(beneficiario.ContaCorrente.Banco.CodigoBanco);
            cboCarteira.DataSource = UtilitarioBanco.ObterCarteiras(beneficiario.ContaCorrente.Banco.CodigoBanco);
            // Wallet and protest code both start at their first item. This index assignment would
            // throw if the bank returned an empty list.
            cboCarteira.SelectedIndex = 0;
            cboCodigoProtesto.DataSource = UtilitarioBanco.ObterCodigosProtesto(beneficiario.ContaCorrente.Banco.CodigoBanco);
            cboCodigoProtesto.SelectedIndex = 0;
            // Same layout switch as in PreencherTela: bank code 1 shows the wallet-variation box
            // and narrows the wallet combo.
            if (beneficiario.ContaCorrente.Banco.CodigoBanco == 1)
            {
                lblVariacaoCarteira.Visible = true;
                txtVariacaoCarteira.Visible = true;
                cboCarteira.Width = 229;
            }
            else
            {
                lblVariacaoCarteira.Visible = false;
                txtVariacaoCarteira.Visible = false;
                cboCarteira.Width = 361;
            }
            return new Retorno(true);
        }
        else
        {
            return new Retorno(false, "Registro não encontrado!");
        }
    }

    /// <summary>
    /// Preenche Configuração e-mail com código informado
    /// </summary>
    private Retorno PreencherConfiguracaoSMTP(long codigo)
    {
        // Fills the SMTP code and description, or returns a failed Retorno when the controller
        // finds no configuration with that code.
        var controlador = (ControladorCadConfiguracaoBoleto)Controlador;

        var configuracao = controlador.ObterConfiguracaoSMTP(codigo);
        if (configuracao != null)
        {
            txtCodigoConfiguracaoEmail.Text = configuracao.Codigo.ToString();
            txtDescricaoConfiguracaoEmail.Text = configuracao.Descricao;

            return new Retorno(true);
        }
        else
        {
            return new Retorno(false, "Registro não encontrado!");
        }
    }

    /// <summary>
    /// Buscar Beneficiario por código
    /// </summary>
    private void BuscarBeneficiario()
    {
        // An empty code opens the beneficiary search dialog. A CodigoSelecionado of 0 means
        // nothing was chosen, so focus returns to the code box.
        if (txtCodigoBeneficiario.Text == "")
        {
            var consultaRapida = new FormConsultaCadastrosCobranca(ETipoCadastro.Beneficiario);
            consultaRapida.ShowDialog(this);

            if (consultaRapida.CodigoSelecionado != 0)
            {
                PreencherBeneficiario(consultaRapida.CodigoSelecionado);
                txtProximoNossoNumero.Focus();
            }
            else
                txtCodigoBeneficiario.Focus();

            // The dialog is shown with ShowDialog, so it is disposed here explicitly after its
            // selection has been read.
            consultaRapida.Dispose();
        }
        else
        {
            // A typed code is checked with IsNumeric before long.Parse. Both failure paths clear
            // the code and name, so a stale name never stays next to an invalid code.
            if (UtilitarioNumerico.IsNumeric(txtCodigoBeneficiario.Text))
            {
                var retorno = PreencherBeneficiario(long.Parse(txtCodigoBeneficiario.Text));

                if (!retorno.Status)
                {
                    UtilitarioMensagens.MostrarMensagemAlerta(this, "Registro não encontrado");
                    txtCodigoBeneficiario.Text = "";
                    txtNomeBeneficiario.Text = "";
                    txtCodigoBeneficiario.Focus();
                }
            }
            else
            {
                UtilitarioMensagens.MostrarMensagemAlerta(this, "O Código do beneficiário deve ser numérico!");
                txtCodigoBeneficiario.Text = "";
                txtNomeBeneficiario.Text = "";
                txtCodigoBeneficiario.Focus();
            }
        }
    }

    /// <summary>
    /// Buscar Configuração SMTP por código
    /// </summary>
    private void BuscarConfiguracaoEmail()
    {
        // Same flow as BuscarBeneficiario, using the automation search dialog opened for
        // ConfiguracaoSMTP.
        if (txtCodigoConfiguracaoEmail.Text == "")
        {
            var consultaRapida = new FormConsultaCadastrosAutomacao(ETipoCadastro.ConfiguracaoSMTP, false);
            consultaRapida.ShowDialog(this);

            if (consultaRapida.CodigoSelecionado != 0)
            {
                PreencherConfiguracaoSMTP(consultaRapida.CodigoSelecionado);
                txtProximoNossoNumero.Focus();
            }
            else
                txtCodigoConfiguracaoEmail.Focus();

            consultaRapida.Dispose();
        }
        else
        {
            // A non-numeric or unknown code clears both SMTP boxes and returns focus to the code
            // box.
            if (UtilitarioNumerico.IsNumeric(txtCodigoConfiguracaoEmail.Text))
            {
                var retorno = PreencherConfiguracaoSMTP(long.Parse(txtCodigoConfiguracaoEmail.Text));

                if (!retorno.Status)
                {
                    UtilitarioMensagens.MostrarMensagemAlerta(this, "Registro não encontrado");
                    txtCodigoConfiguracaoEmail.Text = "";
                    txtDescricaoConfiguracaoEmail.Text = "";
                    txtCodigoConfiguracaoEmail.Focus();
                }
            }
            else
            {
                UtilitarioMensagens.MostrarMensagemAlerta(this, "O Código da Configuração SMTP deve ser numérico!");
                txtCodigoConfiguracaoEmail.Text = "";
                txtDescricaoConfiguracaoEmail.Text = "";
                txtCodigoConfiguracaoEmail.Focus();
            }
        }
    }

    /// <summary>
    /// Abre Cadastro de Beneficiario
    /// </summary>
    private void AbrirCadastroBeneficiario()
    {
        FormCadBeneficiario formulario = new FormCadBeneficiario(ETipoChamadaCadastro.Nenhuma, null);
        formulario.Show();
    }

    /// <summary>
    /// Adiciona mensagem na grid
    /// </summary>
    private void AdicionarMensagem()
    {
        // Empty text adds nothing. Each new row gets the message in column 0 and "X" in column 1,
        // the same layout PreencherMensagensTela uses.
        if (txtMensagem.Text != "")
        {
            int linha = gridMensagens.Rows.Add();
            gridMensagens.Rows[linha].Cells[0].Value = txtMensagem.Text;
            gridMensagens.Rows[linha].Cells[1].Value = "X";
            txtMensagem.Text = "";
            txtMensagem.Focus();
        }
    }

    /// <summary>
    /// Remove Mensagem da gridMensagens
    /// </summary>
    private void RemoverMensagem()
    {
        // A row is removed only when the current cell is in column 1, the Excluir column, so
        // clicks on the message text do nothing. FullRowSelect makes CurrentRow the clicked row.
        if (gridMensagens.CurrentCell != null && gridMensagens.CurrentCell.ColumnIndex == 1) //Desired Column
        {
            DataGridViewRow row = this.gridMensagens.Rows[this.gridMensagens.CurrentRow.Index];
            this.gridMensagens.Rows.Remove(row);
        }
    }

    /// <summary>
    /// Obtem mensagens da tabela
    /// </summary>
    private List<string> ObterMensagens()
    {
        // Collects column 0 of every row in order. AllowUserToAddRows is false in the designer, so
        // each row was added by this form with a value in column 0.
        List<string> mensagens = new List<string>();
        int i = 0;
        while (i < this.gridMensagens.Rows.Count)
        {
            mensagens.Add((this.gridMensagens.Rows[i].Cells[0].Value).ToString());
            i++;
        }
        return mensagens;
    }

    /// <summary>
    /// Preenche mensagens do objeto na tela
    /// </summary>
    private void PreencherMensagensTela(List<string> mensagens)
    {
        // The grid is cleared even when mensagens is null, so a record with no messages shows an
        // empty grid.
        gridMensagens.Rows.Clear();
        if (mensagens != null)
        {
            {
                foreach (string mensagem in mensagens)
                {
                    int linha = gridMensagens.Rows.Add();
                    gridMensagens.Rows[linha].Cells[0].Value = mensagem;
                    gridMensagens.Rows[linha].Cells[1].Value = "X";
                }
            }
        }
    }

    /// <summary>
    /// Serial number of the chosen certificate, kept apart from txtCertificado, which shows the
    /// friendly name. It is set by BuscarCertificado and PreencherTela, reset by LimparCampos, and
    /// saved by ObterObjetoTela for banks other than code 1.
    /// </summary>
    private string Certificado = "";
    /// <summary>
    /// Busca Certificado em dialog e seta no campo
    /// </summary>
    private void BuscarCertificado()
    {
        try
        {
            // Any exception from picking the certificate is shown as an alert; in that case
            // neither Certificado nor the box is changed.
            var certificado = UtilitarioAssinatura.ListareObterDoRepositorio();
            Certificado = certificado.SerialNumber;
            txtCertificado.Text = certificado.FriendlyName;

        }
        catch (Exception e)
        {
            UtilitarioMensagens.MostrarMensagemAlerta(this, e.Message);
        }
    }

    #endregion

    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // components is never assigned in InitializeComponent, so it stays null and only
        // base.Dispose does the work.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Designer container field; nothing in InitializeComponent adds components to it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfiguracaoBoleto));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblF8 = new System.Windows.Forms.Label();
            this.lblF7 = new System.Windows.Forms.Label();
            this.lblF6 = new System.Windows.Forms.Label();
            this.lblF5 = new System.Windows.Forms.Label();
            this.lblF4 = new System.Windows.Forms.Label();
            this.lblF2 = new System.Windows.Forms.Label();
            this.lblF3 = new System.Windows.Forms.Label();
            this.lblF1 = new System.Windows.Forms.Label();
            this.bSair = new System.Windows.Forms.Button();
            this.bImprimir = new System.Windows.Forms.Button();
            this.bExcluir = new System.Windows.Forms.Button();
            this.bAlterar = new System.Windows.Forms.Button();
            this.bInserir = new System.Windows.Forms.Button();
            this.bPesquisar = new System.Windows.Forms.Button();
            this.bCancelar = new System.Windows.Forms.Button();
            this.bSalvar = new System.Windows.Forms.Button();
            this.lblBeneficiario = new MetroFramework.Controls.MetroLabel();
            this.painelAbado = new MetroFramework.Controls.MetroTabControl();
            this.tabConfiguracoesGerais = new MetroFramework.Controls.MetroTabPage();
            this.chk_Inativar = new MetroFramework.Controls.MetroCheckBox();
            this.txtVersaoLayout = new System.Windows.Forms.TextBox();
            this.lblVersaoLayout = new MetroFramework.Controls.MetroLabel();
            this.lblModalidade = new MetroFramework.Controls.MetroLabel();
            this.cboModalidade = new MetroFramework.Controls.MetroComboBox();
            this.txtDiasNegativar = new System.Windows.Forms.TextBox();
            this.metroLabel21 = new MetroFramework.Controls.MetroLabel();
            this.txtDiasDevolucao = new System.Windows.Forms.TextBox();
            this.metroLabel20 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel13 = new MetroFramework.Controls.MetroLabel();
            this.cboCodigoProtesto = new MetroFramework.Controls.MetroComboBox();
            this.lblVariacaoCarteira = new MetroFramework.Controls.MetroLabel();
            this.txtVariacaoCarteira = new System.Windows.Forms.TextBox();
            this.cboEspecie = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel12 = new MetroFramework.Controls.MetroLabel();
            this.cboLeiauteRetorno = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel11 = new MetroFramework.Controls.MetroLabel();
            this.cboLeiauteRemessa = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel8 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel7 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel6 = new MetroFramework.Controls.MetroLabel();
            this.cboAceite = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel5 = new MetroFramework.Controls.MetroLabel();
            this.cboCarteira = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.txtProximoNossoNumero = new System.Windows.Forms.TextBox();
            this.txtInicioNossoNumero = new System.Windows.Forms.TextBox();
            this.txtFimNossoNumero = new System.Windows.Forms.TextBox();
            this.txtSequenciaArquivoRemessa = new System.Windows.Forms.TextBox();
            this.txtLocalPagamento = new System.Windows.Forms.TextBox();
            this.tabConfiguracaoDiretorios = new MetroFramework.Controls.MetroTabPage();
            this.bEscolherDiretorioBoleto = new System.Windows.Forms.Button();
            this.bEscolherDiretorioRetorno = new System.Windows.Forms.Button();
            this.bEscolherDiretorioRemessa = new System.Windows.Forms.Button();
            this.metroLabel14 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel10 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel9 = new MetroFramework.Controls.MetroLabel();
            this.txtDiretorioArquivoRemessa = new System.Windows.Forms.TextBox();
            this.txtDiretorioArquivoRetorno = new System.Windows.Forms.TextBox();
            this.txtDiretorioArquivoBoleto = new System.Windows.Forms.TextBox();
            this.tabMensagens = new MetroFramework.Controls.MetroTabPage();
            this.gridMensagens = new MetroFramework.Controls.MetroGrid();
            this.Mensagem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Excluir = new System.Windows.Forms.DataGridViewButtonColumn();
            this.bAdicionarMensagem = new System.Windows.Forms.Button();
            this.metroLabel15 = new MetroFramework.Controls.MetroLabel();
            this.txtMensagem = new System.Windows.Forms.TextBox();
            this.tabDefinicoesImpressao = new MetroFramework.Controls.MetroTabPage();
            this.chkProtestarDiasUteisComum = new MetroFramework.Controls.MetroCheckBox();
            this.chkProtestarDiasUteisVenda = new MetroFramework.Controls.MetroCheckBox();
            this.chkFormatoCarneComum = new MetroFramework.Controls.MetroCheckBox();
            this.chkReciboPagadorComum = new MetroFramework.Controls.MetroCheckBox();
            this.chkComprovanteEntregaComum = new MetroFramework.Controls.MetroCheckBox();
            this.metroLabel19 = new MetroFramework.Controls.MetroLabel();
            this.chkFormatoCarneVenda = new MetroFramework.Controls.MetroCheckBox();
            this.chkReciboPagadorVenda = new MetroFramework.Controls.MetroCheckBox();
            this.chkComprovanteEntregaVenda = new MetroFramework.Controls.MetroCheckBox();
            this.metroLabel18 = new MetroFramework.Controls.MetroLabel();
            this.tabRegistroOnline = new MetroFramework.Controls.MetroTabPage();
            this.lblSecretPass = new MetroFramework.Controls.MetroLabel();
            this.txtSecretPass = new System.Windows.Forms.TextBox();
            this.lblClienteID = new MetroFramework.Controls.MetroLabel();
            this.txtClienteID = new System.Windows.Forms.TextBox();
            this.cboStatusRegistroOnline = new MetroFramework.Controls.MetroComboBox();
            this.lblStatusBoletoOnline = new MetroFramework.Controls.MetroLabel();
            this.lblCertificado = new MetroFramework.Controls.MetroLabel();
            this.bBuscarCertificado = new System.Windows.Forms.Button();
            this.txtCertificado = new System.Windows.Forms.TextBox();
            this.cboAmbiente = new MetroFramework.Controls.MetroComboBox();
            this.lblAmibenteRegistro = new MetroFramework.Controls.MetroLabel();
            this.lblCodigo = new MetroFramework.Controls.MetroLabel();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.txtCodigoBeneficiario = new System.Windows.Forms.TextBox();
            this.txtNomeBeneficiario = new System.Windows.Forms.TextBox();
            this.bCadastroBeneficiario = new System.Windows.Forms.Button();
            this.txtDescricao = new System.Windows.Forms.TextBox();
            this.metroLabel16 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel17 = new MetroFramework.Controls.MetroLabel();
            this.txtCodigoConfiguracaoEmail = new System.Windows.Forms.TextBox();
            this.txtDescricaoConfiguracaoEmail = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.painelAbado.SuspendLayout();
            this.tabConfiguracoesGerais.SuspendLayout();
            this.tabConfiguracaoDiretorios.SuspendLayout();
            this.tabMensagens.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMensagens)).BeginInit();
            this.tabDefinicoesImpressao.SuspendLayout();
            this.tabRegistroOnline.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.bSair);
            this.panel1.Controls.Add(this.bImprimir);
            this.panel1.Controls.Add(this.bExcluir);
            this.panel1.Controls.Add(this.bAlterar);
            this.panel1.Controls.Add(this.bInserir);
            this.panel1.Controls.Add(this.bPesquisar);
            this.panel1.Controls.Add(this.bCancelar);
            this.panel1.Controls.Add(this.bSalvar);
            this.panel1.Location = new System.Drawing.Point(1, 606);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1135, 89);
            this.panel1.TabIndex = 57;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.panel2.Controls.Add(this.lblF8);
            this.panel2.Controls.Add(this.lblF7);
            this.panel2.Controls.Add(this.lblF6);
            this.panel2.Controls.Add(this.lblF5);
            this.panel2.Controls.Add(this.lblF4);
            this.panel2.Controls.Add(this.lblF2);
            this.panel2.Controls.Add(this.lblF3);
            this.panel2.Controls.Add(this.lblF1);
            this.panel2.Location = new System.Drawing.Point(0, 64);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1144, 22);
            this.panel2.TabIndex = 88;
            // 
            // lblF8
            // 
            this.lblF8.BackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.lblF8.ForeColor = System.Drawing.Color.White;
            this.lblF8.Location = new System.Drawing.Point(979, 1);
            this.lblF8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblF8.Name = "lblF8";
            this.lblF8.Size = new System.Drawing.Size(107, 16);
            this.lblF8.TabIndex = 10;
            this.lblF8.Text = " F8";
            this.lblF8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblF7
            // 
            this.lblF7.BackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.lblF7.ForeColor = System.Drawing.Color.White;
            this.lblF7.Location = new System.Drawing.Point(697, 1);
            this.lblF7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblF7.Name = "lblF7";
            this.lblF7.Size = new System.Drawing.Size(107, 16);
            this.lblF7.TabIndex = 9;
            this.lblF7.Text = " F7";
            this.lblF7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblF7.Visible = false;
            // 
            // lblF6
            // 
            this.lblF6.BackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.lblF6.ForeColor = System.Drawing.Color.White;
            this.lblF6.Location = new System.Drawing.Point(583, 1);
            this.lblF6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblF6.Name = "lblF6";
            this.lblF6.Size = new System.Drawing.Size(107, 16);
            this.lblF6.TabIndex = 8;
            this.lblF6.Text = " F6";
            this.lblF6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblF5
            // 
            this.lblF5.BackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.lblF5.ForeColor = System.Drawing.Color.White;
            this.lblF5.Location = new System.Drawing.Point(468, 1);
            this.lblF5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblF5.Name = "lblF5";
            this.lblF5.Size = new System.Drawing.Size(107, 16);
            this.lblF5.TabIndex = 7;
            this.lblF5.Text = " F5";
            this.lblF5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblF4
            // 
            this.lblF4.BackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.lblF4.ForeColor = System.Drawing.Color.White;
            this.lblF4.Location = new System.Drawing.Point(353, 1);
            this.lblF4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblF4.Name = "lblF4";
            this.lblF4.Size = new System.Drawing.Size(107, 16);
            this.lblF4.TabIndex = 6;
            this.lblF4.Text = " F4";
            this.lblF4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblF2
            // 
            this.lblF2.BackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.lblF2.ForeColor = System.Drawing.Color.White;
            this.lblF2.Location = new System.Drawing.Point(124, 1);
            this.lblF2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblF2.Name = "lblF2";
            this.lblF2.Size = new System.Drawing.Size(107, 16);
            this.lblF2.TabIndex = 5;
            this.lblF2.Text = " F2";
            this.lblF2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblF3
            // 
            this.lblF3.BackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.lblF3.ForeColor = System.Drawing.Color.White;
            this.lblF3.Location = new System.Drawing.Point(239, 1);
            this.lblF3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblF3.Name = "lblF3";
            this.lblF3.Size = new System.Drawing.Size(107, 16);
            this.lblF3.TabIndex = 4;
            this.lblF3.Text = " F3";
            this.lblF3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblF1
            // 
            this.lblF1.BackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.lblF1.ForeColor = System.Drawing.Color.White;
            this.lblF1.Location = new System.Drawing.Point(9, 1);
            this.lblF1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblF1.Name = "lblF1";
            this.lblF1.Size = new System.Drawing.Size(107, 16);
            this.lblF1.TabIndex = 3;
            this.lblF1.Text = " F1";
            this.lblF1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bSair
            // 
            this.bSair.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.bSair.FlatAppearance.BorderSize = 0;
            this.bSair.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bSair.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSair.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSair.ForeColor = System.Drawing.Color.White;
            this.bSair.Location = new System.Drawing.Point(983, 4);
            this.bSair.Margin = new System.Windows.Forms.Padding(4);
            this.bSair.Name = "bSair";
            this.bSair.Size = new System.Drawing.Size(107, 62);
            this.bSair.TabIndex = 57;
            this.bSair.Text = "Sair";
            this.bSair.UseVisualStyleBackColor = true;
            this.bSair.Click += new System.EventHandler(this.bSair_Click);
            // 
            // bImprimir
            // 
            this.bImprimir.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            this.bImprimir.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.bImprimir.FlatAppearance.BorderSize = 0;
            this.bImprimir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bImprimir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bImprimir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bImprimir.ForeColor = System.Drawing.Color.White;
            this.bImprimir.Location = new System.Drawing.Point(697, 4);
            this.bImprimir.Margin = new System.Windows.Forms.Padding(4);
            this.bImprimir.Name = "bImprimir";
            this.bImprimir.Size = new System.Drawing.Size(107, 62);
            this.bImprimir.TabIndex = 56;
            this.bImprimir.Text = "Imprimir";
            this.bImprimir.UseVisualStyleBackColor = false;
            this.bImprimir.Visible = false;
            // 
            // bExcluir
            // 
            this.bExcluir.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.bExcluir.FlatAppearance.BorderSize = 0;
            this.bExcluir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bExcluir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bExcluir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bExcluir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bExcluir.ForeColor = System.Drawing.Color.White;
            this.bExcluir.Location = new System.Drawing.Point(353, 4);
            this.bExcluir.Margin = new System.Windows.Forms.Padding(4);
            this.bExcluir.Name = "bExcluir";
            this.bExcluir.Size = new System.Drawing.Size(107, 62);
            this.bExcluir.TabIndex = 53;
            this.bExcluir.Text = "Excluir";
            this.bExcluir.UseVisualStyleBackColor = true;
            this.bExcluir.Click += new System.EventHandler(this.bExcluir_Click);
            // 
            // bAlterar
            // 
            this.bAlterar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.bAlterar.FlatAppearance.BorderSize = 0;
            this.bAlterar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bAlterar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bAlterar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bAlterar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bAlterar.ForeColor = System.Drawing.Color.White;
            this.bAlterar.Location = new System.Drawing.Point(239, 4);
            this.bAlterar.Margin = new System.Windows.Forms.Padding(4);
            this.bAlterar.Name = "bAlterar";
            this.bAlterar.Size = new System.Drawing.Size(107, 62);
            this.bAlterar.TabIndex = 52;
            this.bAlterar.Text = "Alterar";
            this.bAlterar.UseVisualStyleBackColor = true;
            this.bAlterar.Click += new System.EventHandler(this.bAlterar_Click);
            // 
            // bInserir
            // 
            this.bInserir.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.bInserir.FlatAppearance.BorderSize = 0;
            this.bInserir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bInserir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bInserir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bInserir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bInserir.ForeColor = System.Drawing.Color.White;
            this.bInserir.Location = new System.Drawing.Point(124, 4);
            this.bInserir.Margin = new System.Windows.Forms.Padding(4);
            this.bInserir.Name = "bInserir";
            this.bInserir.Size = new System.Drawing.Size(107, 62);
            this.bInserir.TabIndex = 51;
            this.bInserir.Text = "Inserir";
            this.bInserir.UseVisualStyleBackColor = true;
            this.bInserir.Click += new System.EventHandler(this.bInserir_Click);
            // 
            // bPesquisar
            // 
            this.bPesquisar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.bPesquisar.FlatAppearance.BorderSize = 0;
            this.bPesquisar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bPesquisar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bPesquisar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bPesquisar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPesquisar.ForeColor = System.Drawing.Color.White;
            this.bPesquisar.Location = new System.Drawing.Point(9, 4);
            this.bPesquisar.Margin = new System.Windows.Forms.Padding(4);
            this.bPesquisar.Name = "bPesquisar";
            this.bPesquisar.Size = new System.Drawing.Size(107, 62);
            this.bPesquisar.TabIndex = 50;
            this.bPesquisar.Text = "Pesquisar";
            this.bPesquisar.UseVisualStyleBackColor = true;
            this.bPesquisar.Click += new System.EventHandler(this.bPesquisar_Click);
            // 
            // bCancelar
            // 
            this.bCancelar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.bCancelar.FlatAppearance.BorderSize = 0;
            this.bCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCancelar.ForeColor = System.Drawing.Color.White;
            this.bCancelar.Location = new System.Drawing.Point(468, 4);
            this.bCancelar.Margin = new System.Windows.Forms.Padding(4);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(107, 62);
            this.bCancelar.TabIndex = 54;
            this.bCancelar.Text = "Cancelar";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // bSalvar
            // 
            this.bSalvar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.bSalvar.FlatAppearance.BorderSize = 0;
            this.bSalvar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bSalvar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 104, 172);
            this.bSalvar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSalvar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSalvar.ForeColor = System.Drawing.Color.White;
            this.bSalvar.Location = new System.Drawing.Point(583, 4);
            this.bSalvar.Margin = new System.Windows.Forms.Padding(4);
            this.bSalvar.Name = "bSalvar";
            this.bSalvar.Size = new System.Drawing.Size(107, 62);
            this.bSalvar.TabIndex = 55;
            this.bSalvar.Text = "Salvar";
            this.bSalvar.UseVisualStyleBackColor = true;
            this.bSalvar.Click += new System.EventHandler(this.bSalvar_Click);
            // 
            // lblBeneficiario
            // 
            this.lblBeneficiario.AutoSize = true;
            this.lblBeneficiario.Location = new System.Drawing.Point(9, 153);
            this.lblBeneficiario.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBeneficiario.Name = "lblBeneficiario";
            this.lblBeneficiario.Size = new System.Drawing.Size(77, 19);
            this.lblBeneficiario.TabIndex = 58;
            this.lblBeneficiario.Text = "Beneficiário";
            // 
            // painelAbado
            // 
            this.painelAbado.Controls.Add(this.tabConfiguracoesGerais);
            this.painelAbado.Controls.Add(this.tabConfiguracaoDiretorios);
            this.painelAbado.Controls.Add(this.tabMensagens);
            this.painelAbado.Controls.Add(this.tabDefinicoesImpressao);
            this.painelAbado.Controls.Add(this.tabRegistroOnline);
            this.painelAbado.Location = new System.Drawing.Point(1, 213);
            this.painelAbado.Margin = new System.Windows.Forms.Padding(4);
            this.painelAbado.Name = "painelAbado";
            this.painelAbado.SelectedIndex = 4;
            this.painelAbado.Size = new System.Drawing.Size(1099, 389);
            this.painelAbado.TabIndex = 70;
            this.painelAbado.UseSelectable = true;
            // 
            // tabConfiguracoesGerais
            // 
            this.tabConfiguracoesGerais.Controls.Add(this.chk_Inativar);
            this.tabConfiguracoesGerais.Controls.Add(this.txtVersaoLayout);
            this.tabConfiguracoesGerais.Controls.Add(this.lblVersaoLayout);
            this.tabConfiguracoesGerais.Controls.Add(this.lblModalidade);
            this.tabConfiguracoesGerais.Controls.Add(this.cboModalidade);
            this.tabConfiguracoesGerais.Controls.Add(this.txtDiasNegativar);
            this.tabConfiguracoesGerais.Controls.Add(this.metroLabel21);
            this.tabConfiguracoesGerais.Controls.Add(this.txtDiasDevolucao);
            this.tabConfiguracoesGerais.Controls.Add(this.metroLabel20);
            this.tabConfiguracoesGerais.Controls.Add(this.metroLabel13);
            this.tabConfiguracoesGerais.Controls.Add(this.cboCodigoProtesto);
            this.tabConfiguracoesGerais.Controls.Add(this.lblVariacaoCarteira);
            this.tabConfiguracoesGerais.Controls.Add(this.txtVariacaoCarteira);
            this.tabConfiguracoesGerais.Controls.Add(this.cboEspecie);
            this.tabConfiguracoesGerais.Controls.Add(this.metroLabel12);
            this.tabConfiguracoesGerais.Controls.Add(this.cboLeiauteRetorno);
            this.tabConfiguracoesGerais.Controls.Add(this.metroLabel11);
            this.tabConfiguracoesGerais.Controls.Add(this.cboLeiauteRemessa);
            this.tabConfiguracoesGerais.Controls.Add(this.metroLabel8);
            this.tabConfiguracoesGerais.Controls.Add(this.metroLabel7);
            this.tabConfiguracoesGerais.Controls.Add(this.metroLabel6);
            this.tabConfiguracoesGerais.Controls.Add(this.cboAceite);
            this.tabConfiguracoesGerais.Controls.Add(this.metroLabel5);
            this.tabConfiguracoesGerais.Controls.Add(this.cboCarteira);
            this.tabConfiguracoesGerais.Controls.Add(this.metroLabel4);
            this.tabConfiguracoesGerais.Controls.Add(this.metroLabel3);
            this.tabConfiguracoesGerais.Controls.Add(this.metroLabel2);
            this.tabConfiguracoesGerais.Controls.Add(this.metroLabel1);
            this.tabConfiguracoesGerais.Controls.Add(this.txtProximoNossoNumero);
            this.tabConfiguracoesGerais.Controls.Add(this.txtInicioNossoNumero);
            this.tabConfiguracoesGerais.Controls.Add(this.txtFimNossoNumero);
            this.tabConfiguracoesGerais.Controls.Add(this.txtSequenciaArquivoRemessa);
            this.tabConfiguracoesGerais.Controls.Add(this.txtLocalPagamento);
            this.tabConfiguracoesGerais.HorizontalScrollbarBarColor = true;
            this.tabConfiguracoesGerais.HorizontalScrollbarHighlightOnWheel = false;
            this.tabConfiguracoesGerais.HorizontalScrollbarSize = 12;
            this.tabConfiguracoesGerais.Location = new System.Drawing.Point(4, 38);
            this.tabConfiguracoesGerais.Margin = new System.Windows.Forms.Padding(4);
            this.tabConfiguracoesGerais.Name = "tabConfiguracoesGerais";
            this.tabConfiguracoesGerais.Size = new System.Drawing.Size(1091, 347);
            this.tabConfiguracoesGerais.TabIndex = 0;
            this.tabConfiguracoesGerais.Text = "Configurações Gerais";
            this.tabConfiguracoesGerais.VerticalScrollbarBarColor = true;
            this.tabConfiguracoesGerais.VerticalScrollbarHighlightOnWheel = false;
            this.tabConfiguracoesGerais.VerticalScrollbarSize = 13;
            // 
            // chk_Inativar
            // 
            this.chk_Inativar.AutoSize = true;
            this.chk_Inativar.Location = new System.Drawing.Point(997, 315);
            this.chk_Inativar.Margin = new System.Windows.Forms.Padding(4);
            this.chk_Inativar.Name = "chk_Inativar";
            this.chk_Inativar.Size = new System.Drawing.Size(62, 15);
            this.chk_Inativar.TabIndex = 95;
            this.chk_Inativar.Text = "Inativar";
            this.chk_Inativar.UseSelectable = true;
            // 
            // txtVersaoLayout
            // 
            this.txtVersaoLayout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVersaoLayout.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVersaoLayout.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVersaoLayout.Location = new System.Drawing.Point(920, 119);
            this.txtVersaoLayout.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtVersaoLayout.Name = "txtVersaoLayout";
            this.txtVersaoLayout.Size = new System.Drawing.Size(162, 27);
            this.txtVersaoLayout.TabIndex = 93;
            this.txtVersaoLayout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblVersaoLayout
            // 
            this.lblVersaoLayout.AutoSize = true;
            this.lblVersaoLayout.Location = new System.Drawing.Point(920, 92);
            this.lblVersaoLayout.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblVersaoLayout.Name = "lblVersaoLayout";
            this.lblVersaoLayout.Size = new System.Drawing.Size(110, 19);
            this.lblVersaoLayout.TabIndex = 94;
            this.lblVersaoLayout.Text = "Versão do Layout";
            // 
            // lblModalidade
            // 
            this.lblModalidade.AutoSize = true;
            this.lblModalidade.Location = new System.Drawing.Point(301, 172);
            this.lblModalidade.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblModalidade.Name = "lblModalidade";
            this.lblModalidade.Size = new System.Drawing.Size(80, 19);
            this.lblModalidade.TabIndex = 92;
            this.lblModalidade.Text = "Modalidade";
            // 
            // cboModalidade
            // 
            this.cboModalidade.DropDownWidth = 146;
            this.cboModalidade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboModalidade.FormattingEnabled = true;
            this.cboModalidade.ItemHeight = 23;
            this.cboModalidade.Items.AddRange(new object[] {
            "N",
            "S"});
            this.cboModalidade.Location = new System.Drawing.Point(301, 199);
            this.cboModalidade.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.cboModalidade.Name = "cboModalidade";
            this.cboModalidade.Size = new System.Drawing.Size(181, 29);
            this.cboModalidade.TabIndex = 91;
            this.cboModalidade.UseSelectable = true;
            // 
            // txtDiasNegativar
            // 
            this.txtDiasNegativar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDiasNegativar.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDiasNegativar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiasNegativar.Location = new System.Drawing.Point(920, 202);
            this.txtDiasNegativar.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtDiasNegativar.Name = "txtDiasNegativar";
            this.txtDiasNegativar.Size = new System.Drawing.Size(162, 27);
            this.txtDiasNegativar.TabIndex = 16;
            this.txtDiasNegativar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiasNegativar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiasNegativar_KeyPress);
            this.txtDiasNegativar.Leave += new System.EventHandler(this.txtDiasNegativar_Leave);
            // 
            // metroLabel21
            // 
            this.metroLabel21.AutoSize = true;
            this.metroLabel21.Location = new System.Drawing.Point(920, 174);
            this.metroLabel21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel21.Name = "metroLabel21";
            this.metroLabel21.Size = new System.Drawing.Size(94, 19);
            this.metroLabel21.TabIndex = 90;
            this.metroLabel21.Text = "Dias Negativar";
            // 
            // txtDiasDevolucao
            // 
            this.txtDiasDevolucao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDiasDevolucao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDiasDevolucao.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiasDevolucao.Location = new System.Drawing.Point(721, 202);
            this.txtDiasDevolucao.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtDiasDevolucao.Name = "txtDiasDevolucao";
            this.txtDiasDevolucao.Size = new System.Drawing.Size(166, 27);
            this.txtDiasDevolucao.TabIndex = 15;
            this.txtDiasDevolucao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiasDevolucao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiasDevolucao_KeyPress);
            this.txtDiasDevolucao.Leave += new System.EventHandler(this.txtDiasDevolucao_Leave);
            // 
            // metroLabel20
            // 
            this.metroLabel20.AutoSize = true;
            this.metroLabel20.Location = new System.Drawing.Point(721, 174);
            this.metroLabel20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel20.Name = "metroLabel20";
            this.metroLabel20.Size = new System.Drawing.Size(95, 19);
            this.metroLabel20.TabIndex = 88;
            this.metroLabel20.Text = "Dias Dev/Baixa";
            // 
            // metroLabel13
            // 
            this.metroLabel13.AutoSize = true;
            this.metroLabel13.Location = new System.Drawing.Point(3, 172);
            this.metroLabel13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel13.Name = "metroLabel13";
            this.metroLabel13.Size = new System.Drawing.Size(212, 19);
            this.metroLabel13.TabIndex = 87;
            this.metroLabel13.Text = "Código e informações de protesto";
            // 
            // cboCodigoProtesto
            // 
            this.cboCodigoProtesto.DropDownWidth = 146;
            this.cboCodigoProtesto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboCodigoProtesto.FormattingEnabled = true;
            this.cboCodigoProtesto.ItemHeight = 23;
            this.cboCodigoProtesto.Items.AddRange(new object[] {
            " "});
            this.cboCodigoProtesto.Location = new System.Drawing.Point(3, 199);
            this.cboCodigoProtesto.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.cboCodigoProtesto.Name = "cboCodigoProtesto";
            this.cboCodigoProtesto.Size = new System.Drawing.Size(257, 29);
            this.cboCodigoProtesto.TabIndex = 14;
            this.cboCodigoProtesto.UseSelectable = true;
            // 
            // lblVariacaoCarteira
            // 
            this.lblVariacaoCarteira.AutoSize = true;
            this.lblVariacaoCarteira.Location = new System.Drawing.Point(352, 92);
            this.lblVariacaoCarteira.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblVariacaoCarteira.Name = "lblVariacaoCarteira";
            this.lblVariacaoCarteira.Size = new System.Drawing.Size(99, 19);
            this.lblVariacaoCarteira.TabIndex = 85;
            this.lblVariacaoCarteira.Text = "Var. da Carteira";
            this.lblVariacaoCarteira.Visible = false;
            // 
            // txtVariacaoCarteira
            // 
            this.txtVariacaoCarteira.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVariacaoCarteira.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVariacaoCarteira.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVariacaoCarteira.Location = new System.Drawing.Point(352, 119);
            this.txtVariacaoCarteira.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtVariacaoCarteira.Name = "txtVariacaoCarteira";
            this.txtVariacaoCarteira.Size = new System.Drawing.Size(131, 27);
            this.txtVariacaoCarteira.TabIndex = 9;
            this.txtVariacaoCarteira.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVariacaoCarteira.Visible = false;
            // 
            // cboEspecie
            // 
            this.cboEspecie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboEspecie.FormattingEnabled = true;
            this.cboEspecie.ItemHeight = 23;
            this.cboEspecie.Location = new System.Drawing.Point(721, 43);
            this.cboEspecie.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.cboEspecie.Name = "cboEspecie";
            this.cboEspecie.Size = new System.Drawing.Size(360, 29);
            this.cboEspecie.TabIndex = 7;
            this.cboEspecie.UseSelectable = true;
            // 
            // metroLabel12
            // 
            this.metroLabel12.AutoSize = true;
            this.metroLabel12.Location = new System.Drawing.Point(721, 90);
            this.metroLabel12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel12.Name = "metroLabel12";
            this.metroLabel12.Size = new System.Drawing.Size(101, 19);
            this.metroLabel12.TabIndex = 81;
            this.metroLabel12.Text = "Leiaute Retorno";
            // 
            // cboLeiauteRetorno
            // 
            this.cboLeiauteRetorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboLeiauteRetorno.FormattingEnabled = true;
            this.cboLeiauteRetorno.ItemHeight = 23;
            this.cboLeiauteRetorno.Items.AddRange(new object[] {
            "CNAB400",
            "CNAB240",
            "CRB643",
            "OUTRO"});
            this.cboLeiauteRetorno.Location = new System.Drawing.Point(721, 117);
            this.cboLeiauteRetorno.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.cboLeiauteRetorno.Name = "cboLeiauteRetorno";
            this.cboLeiauteRetorno.Size = new System.Drawing.Size(161, 29);
            this.cboLeiauteRetorno.TabIndex = 12;
            this.cboLeiauteRetorno.UseSelectable = true;
            // 
            // metroLabel11
            // 
            this.metroLabel11.AutoSize = true;
            this.metroLabel11.Location = new System.Drawing.Point(528, 90);
            this.metroLabel11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel11.Name = "metroLabel11";
            this.metroLabel11.Size = new System.Drawing.Size(105, 19);
            this.metroLabel11.TabIndex = 79;
            this.metroLabel11.Text = "Leiaute Remessa";
            // 
            // cboLeiauteRemessa
            // 
            this.cboLeiauteRemessa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboLeiauteRemessa.FormattingEnabled = true;
            this.cboLeiauteRemessa.ItemHeight = 23;
            this.cboLeiauteRemessa.Items.AddRange(new object[] {
            "CNAB400",
            "CNAB240",
            "CRB643",
            "OUTRO"});
            this.cboLeiauteRemessa.Location = new System.Drawing.Point(528, 117);
            this.cboLeiauteRemessa.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.cboLeiauteRemessa.Name = "cboLeiauteRemessa";
            this.cboLeiauteRemessa.Size = new System.Drawing.Size(152, 29);
            this.cboLeiauteRemessa.TabIndex = 11;
            this.cboLeiauteRemessa.UseSelectable = true;
            // 
            // metroLabel8
            // 
            this.metroLabel8.AutoSize = true;
            this.metroLabel8.Location = new System.Drawing.Point(4, 241);
            this.metroLabel8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel8.Name = "metroLabel8";
            this.metroLabel8.Size = new System.Drawing.Size(130, 19);
            this.metroLabel8.TabIndex = 76;
            this.metroLabel8.Text = "Local do Pagamento";
            // 
            // metroLabel7
            // 
            this.metroLabel7.AutoSize = true;
            this.metroLabel7.Location = new System.Drawing.Point(528, 172);
            this.metroLabel7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel7.Name = "metroLabel7";
            this.metroLabel7.Size = new System.Drawing.Size(45, 19);
            this.metroLabel7.TabIndex = 75;
            this.metroLabel7.Text = "Aceite";
            // 
            // metroLabel6
            // 
            this.metroLabel6.AutoSize = true;
            this.metroLabel6.Location = new System.Drawing.Point(721, 14);
            this.metroLabel6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel6.Name = "metroLabel6";
            this.metroLabel6.Size = new System.Drawing.Size(52, 19);
            this.metroLabel6.TabIndex = 72;
            this.metroLabel6.Text = "Especie";
            // 
            // cboAceite
            // 
            this.cboAceite.DropDownWidth = 146;
            this.cboAceite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboAceite.FormattingEnabled = true;
            this.cboAceite.ItemHeight = 23;
            this.cboAceite.Items.AddRange(new object[] {
            "N",
            "S"});
            this.cboAceite.Location = new System.Drawing.Point(528, 199);
            this.cboAceite.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.cboAceite.Name = "cboAceite";
            this.cboAceite.Size = new System.Drawing.Size(156, 29);
            this.cboAceite.TabIndex = 13;
            this.cboAceite.UseSelectable = true;
            this.cboAceite.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboAceite_KeyDown);
            // 
            // metroLabel5
            // 
            this.metroLabel5.AutoSize = true;
            this.metroLabel5.Location = new System.Drawing.Point(3, 92);
            this.metroLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel5.Name = "metroLabel5";
            this.metroLabel5.Size = new System.Drawing.Size(57, 19);
            this.metroLabel5.TabIndex = 71;
            this.metroLabel5.Text = "Carteira";
            // 
            // cboCarteira
            // 
            this.cboCarteira.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboCarteira.FormattingEnabled = true;
            this.cboCarteira.ItemHeight = 23;
            this.cboCarteira.Location = new System.Drawing.Point(3, 119);
            this.cboCarteira.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.cboCarteira.Name = "cboCarteira";
            this.cboCarteira.Size = new System.Drawing.Size(480, 29);
            this.cboCarteira.TabIndex = 8;
            this.cboCarteira.UseSelectable = true;
            // 
            // metroLabel4
            // 
            this.metroLabel4.AutoSize = true;
            this.metroLabel4.Location = new System.Drawing.Point(524, 16);
            this.metroLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(118, 19);
            this.metroLabel4.TabIndex = 68;
            this.metroLabel4.Text = "Seq. Arq. Remessa";
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.Location = new System.Drawing.Point(352, 14);
            this.metroLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(91, 19);
            this.metroLabel3.TabIndex = 66;
            this.metroLabel3.Text = "Fim Nosso Nº";
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.Location = new System.Drawing.Point(180, 14);
            this.metroLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(85, 19);
            this.metroLabel2.TabIndex = 64;
            this.metroLabel2.Text = "Ini. Nosso Nº";
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.Location = new System.Drawing.Point(3, 14);
            this.metroLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(99, 19);
            this.metroLabel1.TabIndex = 62;
            this.metroLabel1.Text = "Prox. Nosso Nº";
            // 
            // txtProximoNossoNumero
            // 
            this.txtProximoNossoNumero.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProximoNossoNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtProximoNossoNumero.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProximoNossoNumero.Location = new System.Drawing.Point(3, 43);
            this.txtProximoNossoNumero.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtProximoNossoNumero.MaxLength = 16;
            this.txtProximoNossoNumero.Name = "txtProximoNossoNumero";
            this.txtProximoNossoNumero.Size = new System.Drawing.Size(137, 27);
            this.txtProximoNossoNumero.TabIndex = 3;
            this.txtProximoNossoNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtInicioNossoNumero
            // 
            this.txtInicioNossoNumero.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtInicioNossoNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtInicioNossoNumero.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInicioNossoNumero.Location = new System.Drawing.Point(180, 43);
            this.txtInicioNossoNumero.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtInicioNossoNumero.MaxLength = 16;
            this.txtInicioNossoNumero.Name = "txtInicioNossoNumero";
            this.txtInicioNossoNumero.Size = new System.Drawing.Size(131, 27);
            this.txtInicioNossoNumero.TabIndex = 4;
            this.txtInicioNossoNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtFimNossoNumero
            // 
            this.txtFimNossoNumero.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFimNossoNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFimNossoNumero.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFimNossoNumero.Location = new System.Drawing.Point(352, 43);
            this.txtFimNossoNumero.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtFimNossoNumero.MaxLength = 16;
            this.txtFimNossoNumero.Name = "txtFimNossoNumero";
            this.txtFimNossoNumero.Size = new System.Drawing.Size(131, 27);
            this.txtFimNossoNumero.TabIndex = 5;
            this.txtFimNossoNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSequenciaArquivoRemessa
            // 
            this.txtSequenciaArquivoRemessa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSequenciaArquivoRemessa.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSequenciaArquivoRemessa.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSequenciaArquivoRemessa.Location = new System.Drawing.Point(524, 43);
            this.txtSequenciaArquivoRemessa.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtSequenciaArquivoRemessa.MaxLength = 16;
            this.txtSequenciaArquivoRemessa.Name = "txtSequenciaArquivoRemessa";
            this.txtSequenciaArquivoRemessa.Size = new System.Drawing.Size(157, 27);
            this.txtSequenciaArquivoRemessa.TabIndex = 6;
            this.txtSequenciaArquivoRemessa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtLocalPagamento
            // 
            this.txtLocalPagamento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLocalPagamento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLocalPagamento.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLocalPagamento.Location = new System.Drawing.Point(3, 268);
            this.txtLocalPagamento.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtLocalPagamento.Multiline = true;
            this.txtLocalPagamento.Name = "txtLocalPagamento";
            this.txtLocalPagamento.Size = new System.Drawing.Size(1079, 33);
            this.txtLocalPagamento.TabIndex = 10;
            // 
            // tabConfiguracaoDiretorios
            // 
            this.tabConfiguracaoDiretorios.Controls.Add(this.bEscolherDiretorioBoleto);
            this.tabConfiguracaoDiretorios.Controls.Add(this.bEscolherDiretorioRetorno);
            this.tabConfiguracaoDiretorios.Controls.Add(this.bEscolherDiretorioRemessa);
            this.tabConfiguracaoDiretorios.Controls.Add(this.metroLabel14);
            this.tabConfiguracaoDiretorios.Controls.Add(this.metroLabel10);
            this.tabConfiguracaoDiretorios.Controls.Add(this.metroLabel9);
            this.tabConfiguracaoDiretorios.Controls.Add(this.txtDiretorioArquivoRemessa);
            this.tabConfiguracaoDiretorios.Controls.Add(this.txtDiretorioArquivoRetorno);
            this.tabConfiguracaoDiretorios.Controls.Add(this.txtDiretorioArquivoBoleto);
            this.tabConfiguracaoDiretorios.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.tabConfiguracaoDiretorios.HorizontalScrollbarBarColor = true;
            this.tabConfiguracaoDiretorios.HorizontalScrollbarHighlightOnWheel = false;
            this.tabConfiguracaoDiretorios.HorizontalScrollbarSize = 12;
            this.tabConfiguracaoDiretorios.Location = new System.Drawing.Point(4, 38);
            this.tabConfiguracaoDiretorios.Margin = new System.Windows.Forms.Padding(4);
            this.tabConfiguracaoDiretorios.Name = "tabConfiguracaoDiretorios";
            this.tabConfiguracaoDiretorios.Size = new System.Drawing.Size(1091, 347);
            this.tabConfiguracaoDiretorios.TabIndex = 1;
            this.tabConfiguracaoDiretorios.Text = "Configuração de Diretórios";
            this.tabConfiguracaoDiretorios.VerticalScrollbarBarColor = true;
            this.tabConfiguracaoDiretorios.VerticalScrollbarHighlightOnWheel = false;
            this.tabConfiguracaoDiretorios.VerticalScrollbarSize = 13;
            this.tabConfiguracaoDiretorios.Visible = false;
            // 
            // bEscolherDiretorioBoleto
            // 
            this.bEscolherDiretorioBoleto.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            this.bEscolherDiretorioBoleto.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 174, 219);
            this.bEscolherDiretorioBoleto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bEscolherDiretorioBoleto.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bEscolherDiretorioBoleto.ForeColor = System.Drawing.Color.White;
            this.bEscolherDiretorioBoleto.Location = new System.Drawing.Point(1043, 198);
            this.bEscolherDiretorioBoleto.Margin = new System.Windows.Forms.Padding(4);
            this.bEscolherDiretorioBoleto.Name = "bEscolherDiretorioBoleto";
            this.bEscolherDiretorioBoleto.Size = new System.Drawing.Size(40, 33);
            this.bEscolherDiretorioBoleto.TabIndex = 72;
            this.bEscolherDiretorioBoleto.Text = "...";
            this.bEscolherDiretorioBoleto.UseVisualStyleBackColor = false;
            this.bEscolherDiretorioBoleto.Click += new System.EventHandler(this.bEscolherDiretorioBoleto_Click);
            // 
            // bEscolherDiretorioRetorno
            // 
            this.bEscolherDiretorioRetorno.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            this.bEscolherDiretorioRetorno.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 174, 219);
            this.bEscolherDiretorioRetorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bEscolherDiretorioRetorno.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bEscolherDiretorioRetorno.ForeColor = System.Drawing.Color.White;
            this.bEscolherDiretorioRetorno.Location = new System.Drawing.Point(1043, 119);
            this.bEscolherDiretorioRetorno.Margin = new System.Windows.Forms.Padding(4);
            this.bEscolherDiretorioRetorno.Name = "bEscolherDiretorioRetorno";
            this.bEscolherDiretorioRetorno.Size = new System.Drawing.Size(41, 33);
            this.bEscolherDiretorioRetorno.TabIndex = 69;
            this.bEscolherDiretorioRetorno.Text = "...";
            this.bEscolherDiretorioRetorno.UseVisualStyleBackColor = false;
            this.bEscolherDiretorioRetorno.Click += new System.EventHandler(this.bEscolherDiretorioRetorno_Click);
            // 
            // bEscolherDiretorioRemessa
            // 
            this.bEscolherDiretorioRemessa.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            this.bEscolherDiretorioRemessa.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 174, 219);
            this.bEscolherDiretorioRemessa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bEscolherDiretorioRemessa.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bEscolherDiretorioRemessa.ForeColor = System.Drawing.Color.White;
            this.bEscolherDiretorioRemessa.Location = new System.Drawing.Point(1043, 42);
            this.bEscolherDiretorioRemessa.Margin = new System.Windows.Forms.Padding(4);
            this.bEscolherDiretorioRemessa.Name = "bEscolherDiretorioRemessa";
            this.bEscolherDiretorioRemessa.Size = new System.Drawing.Size(40, 33);
            this.bEscolherDiretorioRemessa.TabIndex = 66;
            this.bEscolherDiretorioRemessa.Text = "...";
            this.bEscolherDiretorioRemessa.UseVisualStyleBackColor = false;
            this.bEscolherDiretorioRemessa.Click += new System.EventHandler(this.bEscolherDiretorioRemessa_Click);
            // 
            // metroLabel14
            // 
            this.metroLabel14.AutoSize = true;
            this.metroLabel14.Location = new System.Drawing.Point(0, 171);
            this.metroLabel14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel14.Name = "metroLabel14";
            this.metroLabel14.Size = new System.Drawing.Size(202, 19);
            this.metroLabel14.TabIndex = 70;
            this.metroLabel14.Text = "Diretório dos Arquivos de Boleto";
            // 
            // metroLabel10
            // 
            this.metroLabel10.AutoSize = true;
            this.metroLabel10.Location = new System.Drawing.Point(0, 92);
            this.metroLabel10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel10.Name = "metroLabel10";
            this.metroLabel10.Size = new System.Drawing.Size(211, 19);
            this.metroLabel10.TabIndex = 67;
            this.metroLabel10.Text = "Diretório dos Arquivos de Retorno";
            // 
            // metroLabel9
            // 
            this.metroLabel9.AutoSize = true;
            this.metroLabel9.Location = new System.Drawing.Point(4, 14);
            this.metroLabel9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel9.Name = "metroLabel9";
            this.metroLabel9.Size = new System.Drawing.Size(215, 19);
            this.metroLabel9.TabIndex = 64;
            this.metroLabel9.Text = "Diretório dos Arquivos de Remessa";
            // 
            // txtDiretorioArquivoRemessa
            // 
            this.txtDiretorioArquivoRemessa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDiretorioArquivoRemessa.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiretorioArquivoRemessa.Location = new System.Drawing.Point(4, 42);
            this.txtDiretorioArquivoRemessa.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtDiretorioArquivoRemessa.Name = "txtDiretorioArquivoRemessa";
            this.txtDiretorioArquivoRemessa.Size = new System.Drawing.Size(1078, 27);
            this.txtDiretorioArquivoRemessa.TabIndex = 14;
            // 
            // txtDiretorioArquivoRetorno
            // 
            this.txtDiretorioArquivoRetorno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDiretorioArquivoRetorno.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiretorioArquivoRetorno.Location = new System.Drawing.Point(4, 119);
            this.txtDiretorioArquivoRetorno.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtDiretorioArquivoRetorno.Name = "txtDiretorioArquivoRetorno";
            this.txtDiretorioArquivoRetorno.Size = new System.Drawing.Size(1078, 27);
            this.txtDiretorioArquivoRetorno.TabIndex = 15;
            // 
            // txtDiretorioArquivoBoleto
            // 
            this.txtDiretorioArquivoBoleto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDiretorioArquivoBoleto.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiretorioArquivoBoleto.Location = new System.Drawing.Point(4, 198);
            this.txtDiretorioArquivoBoleto.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtDiretorioArquivoBoleto.Name = "txtDiretorioArquivoBoleto";
            this.txtDiretorioArquivoBoleto.Size = new System.Drawing.Size(1078, 27);
            this.txtDiretorioArquivoBoleto.TabIndex = 16;
            this.txtDiretorioArquivoBoleto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDiretorioArquivoBoleto_KeyDown);
            // 
            // tabMensagens
            // 
            this.tabMensagens.Controls.Add(this.gridMensagens);
            this.tabMensagens.Controls.Add(this.bAdicionarMensagem);
            this.tabMensagens.Controls.Add(this.metroLabel15);
            this.tabMensagens.Controls.Add(this.txtMensagem);
            this.tabMensagens.HorizontalScrollbarBarColor = true;
            this.tabMensagens.HorizontalScrollbarHighlightOnWheel = false;
            this.tabMensagens.HorizontalScrollbarSize = 12;
            this.tabMensagens.Location = new System.Drawing.Point(4, 38);
            this.tabMensagens.Margin = new System.Windows.Forms.Padding(4);
            this.tabMensagens.Name = "tabMensagens";
            this.tabMensagens.Size = new System.Drawing.Size(1091, 347);
            this.tabMensagens.TabIndex = 2;
            this.tabMensagens.Text = "Mensagens";
            this.tabMensagens.VerticalScrollbarBarColor = true;
            this.tabMensagens.VerticalScrollbarHighlightOnWheel = false;
            this.tabMensagens.VerticalScrollbarSize = 13;
            this.tabMensagens.Visible = false;
            // 
            // gridMensagens
            // 
            this.gridMensagens.AllowUserToAddRows = false;
            this.gridMensagens.AllowUserToResizeRows = false;
            this.gridMensagens.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gridMensagens.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridMensagens.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridMensagens.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridMensagens.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridMensagens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMensagens.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Mensagem,
            this.Excluir});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(136, 136, 136);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridMensagens.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridMensagens.EnableHeadersVisualStyles = false;
            this.gridMensagens.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridMensagens.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gridMensagens.Location = new System.Drawing.Point(4, 96);
            this.gridMensagens.Margin = new System.Windows.Forms.Padding(4);
            this.gridMensagens.Name = "gridMensagens";
            this.gridMensagens.ReadOnly = true;
            this.gridMensagens.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridMensagens.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridMensagens.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridMensagens.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridMensagens.Size = new System.Drawing.Size(1079, 214);
            this.gridMensagens.TabIndex = 18;
            this.gridMensagens.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridMensagens_CellClick);
            // 
            // Mensagem
            // 
            this.Mensagem.HeaderText = "Mensagem";
            this.Mensagem.Name = "Mensagem";
            this.Mensagem.ReadOnly = true;
            this.Mensagem.Width = 740;
            // 
            // Excluir
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            this.Excluir.DefaultCellStyle = dataGridViewCellStyle4;
            this.Excluir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Excluir.HeaderText = "";
            this.Excluir.Name = "Excluir";
            this.Excluir.ReadOnly = true;
            this.Excluir.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Excluir.Text = "Excluir";
            this.Excluir.Width = 25;
            // 
            // bAdicionarMensagem
            // 
            this.bAdicionarMensagem.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            this.bAdicionarMensagem.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 174, 219);
            this.bAdicionarMensagem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bAdicionarMensagem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bAdicionarMensagem.ForeColor = System.Drawing.Color.White;
            this.bAdicionarMensagem.Location = new System.Drawing.Point(1047, 41);
            this.bAdicionarMensagem.Margin = new System.Windows.Forms.Padding(4);
            this.bAdicionarMensagem.Name = "bAdicionarMensagem";
            this.bAdicionarMensagem.Size = new System.Drawing.Size(36, 33);
            this.bAdicionarMensagem.TabIndex = 17;
            this.bAdicionarMensagem.Text = "+";
            this.bAdicionarMensagem.UseVisualStyleBackColor = false;
            this.bAdicionarMensagem.Click += new System.EventHandler(this.bAdicionarMensagem_Click);
            // 
            // metroLabel15
            // 
            this.metroLabel15.AutoSize = true;
            this.metroLabel15.Location = new System.Drawing.Point(4, 14);
            this.metroLabel15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel15.Name = "metroLabel15";
            this.metroLabel15.Size = new System.Drawing.Size(74, 19);
            this.metroLabel15.TabIndex = 64;
            this.metroLabel15.Text = "Mensagem";
            // 
            // txtMensagem
            // 
            this.txtMensagem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMensagem.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMensagem.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMensagem.Location = new System.Drawing.Point(4, 41);
            this.txtMensagem.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtMensagem.Name = "txtMensagem";
            this.txtMensagem.Size = new System.Drawing.Size(1078, 27);
            this.txtMensagem.TabIndex = 17;
            this.txtMensagem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMensagem_KeyDown);
            // 
            // tabDefinicoesImpressao
            // 
            this.tabDefinicoesImpressao.Controls.Add(this.chkProtestarDiasUteisComum);
            this.tabDefinicoesImpressao.Controls.Add(this.chkProtestarDiasUteisVenda);
            this.tabDefinicoesImpressao.Controls.Add(this.chkFormatoCarneComum);
            this.tabDefinicoesImpressao.Controls.Add(this.chkReciboPagadorComum);
            this.tabDefinicoesImpressao.Controls.Add(this.chkComprovanteEntregaComum);
            this.tabDefinicoesImpressao.Controls.Add(this.metroLabel19);
            this.tabDefinicoesImpressao.Controls.Add(this.chkFormatoCarneVenda);
            this.tabDefinicoesImpressao.Controls.Add(this.chkReciboPagadorVenda);
            this.tabDefinicoesImpressao.Controls.Add(this.chkComprovanteEntregaVenda);
            this.tabDefinicoesImpressao.Controls.Add(this.metroLabel18);
            this.tabDefinicoesImpressao.HorizontalScrollbarBarColor = true;
            this.tabDefinicoesImpressao.HorizontalScrollbarHighlightOnWheel = false;
            this.tabDefinicoesImpressao.HorizontalScrollbarSize = 12;
            this.tabDefinicoesImpressao.Location = new System.Drawing.Point(4, 38);
            this.tabDefinicoesImpressao.Margin = new System.Windows.Forms.Padding(4);
            this.tabDefinicoesImpressao.Name = "tabDefinicoesImpressao";
            this.tabDefinicoesImpressao.Size = new System.Drawing.Size(1091, 347);
            this.tabDefinicoesImpressao.TabIndex = 3;
            this.tabDefinicoesImpressao.Text = "Definições de Impressão";
            this.tabDefinicoesImpressao.VerticalScrollbarBarColor = true;
            this.tabDefinicoesImpressao.VerticalScrollbarHighlightOnWheel = false;
            this.tabDefinicoesImpressao.VerticalScrollbarSize = 13;
            // 
            // chkProtestarDiasUteisComum
            // 
            this.chkProtestarDiasUteisComum.AutoSize = true;
            this.chkProtestarDiasUteisComum.Checked = true;
            this.chkProtestarDiasUteisComum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProtestarDiasUteisComum.Location = new System.Drawing.Point(551, 102);
            this.chkProtestarDiasUteisComum.Margin = new System.Windows.Forms.Padding(20, 4, 20, 4);
            this.chkProtestarDiasUteisComum.Name = "chkProtestarDiasUteisComum";
            this.chkProtestarDiasUteisComum.Size = new System.Drawing.Size(122, 15);
            this.chkProtestarDiasUteisComum.TabIndex = 109;
            this.chkProtestarDiasUteisComum.Text = "Protestar dias úteis";
            this.chkProtestarDiasUteisComum.UseSelectable = true;
            // 
            // chkProtestarDiasUteisVenda
            // 
            this.chkProtestarDiasUteisVenda.AutoSize = true;
            this.chkProtestarDiasUteisVenda.Checked = true;
            this.chkProtestarDiasUteisVenda.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProtestarDiasUteisVenda.Location = new System.Drawing.Point(551, 41);
            this.chkProtestarDiasUteisVenda.Margin = new System.Windows.Forms.Padding(20, 4, 20, 4);
            this.chkProtestarDiasUteisVenda.Name = "chkProtestarDiasUteisVenda";
            this.chkProtestarDiasUteisVenda.Size = new System.Drawing.Size(122, 15);
            this.chkProtestarDiasUteisVenda.TabIndex = 108;
            this.chkProtestarDiasUteisVenda.Text = "Protestar dias úteis";
            this.chkProtestarDiasUteisVenda.UseSelectable = true;
            // 
            // chkFormatoCarneComum
            // 
            this.chkFormatoCarneComum.AutoSize = true;
            this.chkFormatoCarneComum.Location = new System.Drawing.Point(391, 102);
            this.chkFormatoCarneComum.Margin = new System.Windows.Forms.Padding(4);
            this.chkFormatoCarneComum.Name = "chkFormatoCarneComum";
            this.chkFormatoCarneComum.Size = new System.Drawing.Size(102, 15);
            this.chkFormatoCarneComum.TabIndex = 23;
            this.chkFormatoCarneComum.Text = "Formato Carnê";
            this.chkFormatoCarneComum.UseSelectable = true;
            // 
            // chkReciboPagadorComum
            // 
            this.chkReciboPagadorComum.AutoSize = true;
            this.chkReciboPagadorComum.Location = new System.Drawing.Point(219, 102);
            this.chkReciboPagadorComum.Margin = new System.Windows.Forms.Padding(4);
            this.chkReciboPagadorComum.Name = "chkReciboPagadorComum";
            this.chkReciboPagadorComum.Size = new System.Drawing.Size(123, 15);
            this.chkReciboPagadorComum.TabIndex = 22;
            this.chkReciboPagadorComum.Text = "Recibo do Pagador";
            this.chkReciboPagadorComum.UseSelectable = true;
            // 
            // chkComprovanteEntregaComum
            // 
            this.chkComprovanteEntregaComum.AutoSize = true;
            this.chkComprovanteEntregaComum.Location = new System.Drawing.Point(4, 102);
            this.chkComprovanteEntregaComum.Margin = new System.Windows.Forms.Padding(4);
            this.chkComprovanteEntregaComum.Name = "chkComprovanteEntregaComum";
            this.chkComprovanteEntregaComum.Size = new System.Drawing.Size(155, 15);
            this.chkComprovanteEntregaComum.TabIndex = 21;
            this.chkComprovanteEntregaComum.Text = "Comprovante de Entrega";
            this.chkComprovanteEntregaComum.UseSelectable = true;
            // 
            // metroLabel19
            // 
            this.metroLabel19.AutoSize = true;
            this.metroLabel19.Location = new System.Drawing.Point(4, 75);
            this.metroLabel19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel19.Name = "metroLabel19";
            this.metroLabel19.Size = new System.Drawing.Size(171, 19);
            this.metroLabel19.TabIndex = 70;
            this.metroLabel19.Text = "Boletos na geração comum";
            // 
            // chkFormatoCarneVenda
            // 
            this.chkFormatoCarneVenda.AutoSize = true;
            this.chkFormatoCarneVenda.Location = new System.Drawing.Point(391, 41);
            this.chkFormatoCarneVenda.Margin = new System.Windows.Forms.Padding(4);
            this.chkFormatoCarneVenda.Name = "chkFormatoCarneVenda";
            this.chkFormatoCarneVenda.Size = new System.Drawing.Size(102, 15);
            this.chkFormatoCarneVenda.TabIndex = 20;
            this.chkFormatoCarneVenda.Text = "Formato Carnê";
            this.chkFormatoCarneVenda.UseSelectable = true;
            // 
            // chkReciboPagadorVenda
            // 
            this.chkReciboPagadorVenda.AutoSize = true;
            this.chkReciboPagadorVenda.Location = new System.Drawing.Point(219, 41);
            this.chkReciboPagadorVenda.Margin = new System.Windows.Forms.Padding(4);
            this.chkReciboPagadorVenda.Name = "chkReciboPagadorVenda";
            this.chkReciboPagadorVenda.Size = new System.Drawing.Size(123, 15);
            this.chkReciboPagadorVenda.TabIndex = 19;
            this.chkReciboPagadorVenda.Text = "Recibo do Pagador";
            this.chkReciboPagadorVenda.UseSelectable = true;
            // 
            // chkComprovanteEntregaVenda
            // 
            this.chkComprovanteEntregaVenda.AutoSize = true;
            this.chkComprovanteEntregaVenda.Location = new System.Drawing.Point(4, 41);
            this.chkComprovanteEntregaVenda.Margin = new System.Windows.Forms.Padding(4);
            this.chkComprovanteEntregaVenda.Name = "chkComprovanteEntregaVenda";
            this.chkComprovanteEntregaVenda.Size = new System.Drawing.Size(155, 15);
            this.chkComprovanteEntregaVenda.TabIndex = 18;
            this.chkComprovanteEntregaVenda.Text = "Comprovante de Entrega";
            this.chkComprovanteEntregaVenda.UseSelectable = true;
            // 
            // metroLabel18
            // 
            this.metroLabel18.AutoSize = true;
            this.metroLabel18.Location = new System.Drawing.Point(4, 14);
            this.metroLabel18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel18.Name = "metroLabel18";
            this.metroLabel18.Size = new System.Drawing.Size(110, 19);
            this.metroLabel18.TabIndex = 63;
            this.metroLabel18.Text = "Boletos na Venda";
            // 
            // tabRegistroOnline
            // 
            this.tabRegistroOnline.Controls.Add(this.lblSecretPass);
            this.tabRegistroOnline.Controls.Add(this.txtSecretPass);
            this.tabRegistroOnline.Controls.Add(this.lblClienteID);
            this.tabRegistroOnline.Controls.Add(this.txtClienteID);
            this.tabRegistroOnline.Controls.Add(this.cboStatusRegistroOnline);
            this.tabRegistroOnline.Controls.Add(this.lblStatusBoletoOnline);
            this.tabRegistroOnline.Controls.Add(this.lblCertificado);
            this.tabRegistroOnline.Controls.Add(this.bBuscarCertificado);
            this.tabRegistroOnline.Controls.Add(this.txtCertificado);
            this.tabRegistroOnline.Controls.Add(this.cboAmbiente);
            this.tabRegistroOnline.Controls.Add(this.lblAmibenteRegistro);
            this.tabRegistroOnline.HorizontalScrollbarBarColor = true;
            this.tabRegistroOnline.HorizontalScrollbarHighlightOnWheel = false;
            this.tabRegistroOnline.HorizontalScrollbarSize = 12;
            this.tabRegistroOnline.Location = new System.Drawing.Point(4, 38);
            this.tabRegistroOnline.Margin = new System.Windows.Forms.Padding(4);
            this.tabRegistroOnline.Name = "tabRegistroOnline";
            this.tabRegistroOnline.Size = new System.Drawing.Size(1091, 347);
            this.tabRegistroOnline.TabIndex = 4;
            this.tabRegistroOnline.Text = "Registro Online";
            this.tabRegistroOnline.VerticalScrollbarBarColor = true;
            this.tabRegistroOnline.VerticalScrollbarHighlightOnWheel = false;
            this.tabRegistroOnline.VerticalScrollbarSize = 13;
            // 
            // lblSecretPass
            // 
            this.lblSecretPass.AutoSize = true;
            this.lblSecretPass.Location = new System.Drawing.Point(3, 158);
            this.lblSecretPass.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSecretPass.Name = "lblSecretPass";
            this.lblSecretPass.Size = new System.Drawing.Size(73, 19);
            this.lblSecretPass.TabIndex = 102;
            this.lblSecretPass.Text = "Secret Pass";
            // 
            // txtSecretPass
            // 
            this.txtSecretPass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSecretPass.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSecretPass.Location = new System.Drawing.Point(0, 185);
            this.txtSecretPass.Margin = new System.Windows.Forms.Padding(20, 4, 0, 18);
            this.txtSecretPass.Name = "txtSecretPass";
            this.txtSecretPass.Size = new System.Drawing.Size(1061, 27);
            this.txtSecretPass.TabIndex = 101;
            // 
            // lblClienteID
            // 
            this.lblClienteID.AutoSize = true;
            this.lblClienteID.Location = new System.Drawing.Point(3, 85);
            this.lblClienteID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblClienteID.Name = "lblClienteID";
            this.lblClienteID.Size = new System.Drawing.Size(65, 19);
            this.lblClienteID.TabIndex = 100;
            this.lblClienteID.Text = "Cliente ID";
            // 
            // txtClienteID
            // 
            this.txtClienteID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtClienteID.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtClienteID.Location = new System.Drawing.Point(0, 112);
            this.txtClienteID.Margin = new System.Windows.Forms.Padding(20, 4, 0, 18);
            this.txtClienteID.Name = "txtClienteID";
            this.txtClienteID.Size = new System.Drawing.Size(1061, 27);
            this.txtClienteID.TabIndex = 99;
            // 
            // cboStatusRegistroOnline
            // 
            this.cboStatusRegistroOnline.DropDownWidth = 146;
            this.cboStatusRegistroOnline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboStatusRegistroOnline.FormattingEnabled = true;
            this.cboStatusRegistroOnline.ItemHeight = 23;
            this.cboStatusRegistroOnline.Items.AddRange(new object[] {
            "Inativo",
            "Ativo"});
            this.cboStatusRegistroOnline.Location = new System.Drawing.Point(3, 41);
            this.cboStatusRegistroOnline.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.cboStatusRegistroOnline.Name = "cboStatusRegistroOnline";
            this.cboStatusRegistroOnline.Size = new System.Drawing.Size(220, 29);
            this.cboStatusRegistroOnline.TabIndex = 98;
            this.cboStatusRegistroOnline.UseSelectable = true;
            this.cboStatusRegistroOnline.SelectedIndex = 0;
            // 
            // lblStatusBoletoOnline
            // 
            this.lblStatusBoletoOnline.AutoSize = true;
            this.lblStatusBoletoOnline.Location = new System.Drawing.Point(3, 14);
            this.lblStatusBoletoOnline.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStatusBoletoOnline.Name = "lblStatusBoletoOnline";
            this.lblStatusBoletoOnline.Size = new System.Drawing.Size(137, 19);
            this.lblStatusBoletoOnline.TabIndex = 97;
            this.lblStatusBoletoOnline.Text = "Status Registro Online";
            // 
            // lblCertificado
            // 
            this.lblCertificado.AutoSize = true;
            this.lblCertificado.Location = new System.Drawing.Point(3, 235);
            this.lblCertificado.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCertificado.Name = "lblCertificado";
            this.lblCertificado.Size = new System.Drawing.Size(74, 19);
            this.lblCertificado.TabIndex = 96;
            this.lblCertificado.Text = "Certificado";
            // 
            // bBuscarCertificado
            // 
            this.bBuscarCertificado.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            this.bBuscarCertificado.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 174, 219);
            this.bBuscarCertificado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bBuscarCertificado.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bBuscarCertificado.ForeColor = System.Drawing.Color.White;
            this.bBuscarCertificado.Location = new System.Drawing.Point(1025, 262);
            this.bBuscarCertificado.Margin = new System.Windows.Forms.Padding(0, 4, 4, 4);
            this.bBuscarCertificado.Name = "bBuscarCertificado";
            this.bBuscarCertificado.Size = new System.Drawing.Size(36, 33);
            this.bBuscarCertificado.TabIndex = 97;
            this.bBuscarCertificado.Text = "+";
            this.bBuscarCertificado.UseVisualStyleBackColor = false;
            this.bBuscarCertificado.Click += new System.EventHandler(this.bBuscarCertificado_Click);
            // 
            // txtCertificado
            // 
            this.txtCertificado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCertificado.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCertificado.Location = new System.Drawing.Point(0, 262);
            this.txtCertificado.Margin = new System.Windows.Forms.Padding(20, 4, 0, 18);
            this.txtCertificado.Name = "txtCertificado";
            this.txtCertificado.Size = new System.Drawing.Size(1025, 27);
            this.txtCertificado.TabIndex = 96;
            // 
            // cboAmbiente
            // 
            this.cboAmbiente.DropDownWidth = 146;
            this.cboAmbiente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboAmbiente.FormattingEnabled = true;
            this.cboAmbiente.ItemHeight = 23;
            this.cboAmbiente.Items.AddRange(new object[] {
            "Homologação",
            "Produção"});
            this.cboAmbiente.Location = new System.Drawing.Point(264, 41);
            this.cboAmbiente.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.cboAmbiente.Name = "cboAmbiente";
            this.cboAmbiente.Size = new System.Drawing.Size(220, 29);
            this.cboAmbiente.TabIndex = 64;
            this.cboAmbiente.UseSelectable = true;
            // 
            // lblAmibenteRegistro
            // 
            this.lblAmibenteRegistro.AutoSize = true;
            this.lblAmibenteRegistro.Location = new System.Drawing.Point(264, 14);
            this.lblAmibenteRegistro.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAmibenteRegistro.Name = "lblAmibenteRegistro";
            this.lblAmibenteRegistro.Size = new System.Drawing.Size(66, 19);
            this.lblAmibenteRegistro.TabIndex = 63;
            this.lblAmibenteRegistro.Text = "Ambiente";
            // 
            // lblCodigo
            // 
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Location = new System.Drawing.Point(9, 74);
            this.lblCodigo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(53, 19);
            this.lblCodigo.TabIndex = 72;
            this.lblCodigo.Text = "Código";
            // 
            // txtCodigo
            // 
            this.txtCodigo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCodigo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodigo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodigo.Location = new System.Drawing.Point(9, 101);
            this.txtCodigo.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.ReadOnly = true;
            this.txtCodigo.Size = new System.Drawing.Size(131, 27);
            this.txtCodigo.TabIndex = 80;
            this.txtCodigo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCodigoBeneficiario
            // 
            this.txtCodigoBeneficiario.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCodigoBeneficiario.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodigoBeneficiario.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodigoBeneficiario.Location = new System.Drawing.Point(9, 180);
            this.txtCodigoBeneficiario.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtCodigoBeneficiario.Name = "txtCodigoBeneficiario";
            this.txtCodigoBeneficiario.Size = new System.Drawing.Size(131, 27);
            this.txtCodigoBeneficiario.TabIndex = 1;
            this.txtCodigoBeneficiario.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodigoBeneficiario.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigoBeneficiario_KeyDown);
            // 
            // txtNomeBeneficiario
            // 
            this.txtNomeBeneficiario.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNomeBeneficiario.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNomeBeneficiario.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNomeBeneficiario.Location = new System.Drawing.Point(181, 180);
            this.txtNomeBeneficiario.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtNomeBeneficiario.Name = "txtNomeBeneficiario";
            this.txtNomeBeneficiario.ReadOnly = true;
            this.txtNomeBeneficiario.Size = new System.Drawing.Size(347, 27);
            this.txtNomeBeneficiario.TabIndex = 82;
            // 
            // bCadastroBeneficiario
            // 
            this.bCadastroBeneficiario.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            this.bCadastroBeneficiario.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 174, 219);
            this.bCadastroBeneficiario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bCadastroBeneficiario.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCadastroBeneficiario.ForeColor = System.Drawing.Color.White;
            this.bCadastroBeneficiario.Location = new System.Drawing.Point(493, 180);
            this.bCadastroBeneficiario.Margin = new System.Windows.Forms.Padding(4);
            this.bCadastroBeneficiario.Name = "bCadastroBeneficiario";
            this.bCadastroBeneficiario.Size = new System.Drawing.Size(36, 33);
            this.bCadastroBeneficiario.TabIndex = 93;
            this.bCadastroBeneficiario.Text = "+";
            this.bCadastroBeneficiario.UseVisualStyleBackColor = false;
            this.bCadastroBeneficiario.Click += new System.EventHandler(this.bCadastroBeneficiario_Click);
            // 
            // txtDescricao
            // 
            this.txtDescricao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescricao.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescricao.Location = new System.Drawing.Point(181, 101);
            this.txtDescricao.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.Size = new System.Drawing.Size(907, 27);
            this.txtDescricao.TabIndex = 0;
            // 
            // metroLabel16
            // 
            this.metroLabel16.AutoSize = true;
            this.metroLabel16.Location = new System.Drawing.Point(181, 74);
            this.metroLabel16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel16.Name = "metroLabel16";
            this.metroLabel16.Size = new System.Drawing.Size(65, 19);
            this.metroLabel16.TabIndex = 95;
            this.metroLabel16.Text = "Descrição";
            // 
            // metroLabel17
            // 
            this.metroLabel17.AutoSize = true;
            this.metroLabel17.Location = new System.Drawing.Point(569, 153);
            this.metroLabel17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.metroLabel17.Name = "metroLabel17";
            this.metroLabel17.Size = new System.Drawing.Size(149, 19);
            this.metroLabel17.TabIndex = 97;
            this.metroLabel17.Text = "Configuração de E-mail";
            // 
            // txtCodigoConfiguracaoEmail
            // 
            this.txtCodigoConfiguracaoEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCodigoConfiguracaoEmail.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodigoConfiguracaoEmail.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodigoConfiguracaoEmail.Location = new System.Drawing.Point(569, 180);
            this.txtCodigoConfiguracaoEmail.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtCodigoConfiguracaoEmail.Name = "txtCodigoConfiguracaoEmail";
            this.txtCodigoConfiguracaoEmail.Size = new System.Drawing.Size(131, 27);
            this.txtCodigoConfiguracaoEmail.TabIndex = 2;
            this.txtCodigoConfiguracaoEmail.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCodigoConfiguracaoEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigoConfiguracaoEmail_KeyDown);
            // 
            // txtDescricaoConfiguracaoEmail
            // 
            this.txtDescricaoConfiguracaoEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescricaoConfiguracaoEmail.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescricaoConfiguracaoEmail.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescricaoConfiguracaoEmail.Location = new System.Drawing.Point(741, 180);
            this.txtDescricaoConfiguracaoEmail.Margin = new System.Windows.Forms.Padding(20, 4, 20, 18);
            this.txtDescricaoConfiguracaoEmail.Name = "txtDescricaoConfiguracaoEmail";
            this.txtDescricaoConfiguracaoEmail.ReadOnly = true;
            this.txtDescricaoConfiguracaoEmail.Size = new System.Drawing.Size(347, 27);
            this.txtDescricaoConfiguracaoEmail.TabIndex = 98;
            // 
            // FormConfiguracaoBoleto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(1099, 692);
            this.ControlBox = false;
            this.Controls.Add(this.metroLabel17);
            this.Controls.Add(this.txtCodigoConfiguracaoEmail);
            this.Controls.Add(this.metroLabel16);
            this.Controls.Add(this.txtDescricao);
            this.Controls.Add(this.bCadastroBeneficiario);
            this.Controls.Add(this.lblCodigo);
            this.Controls.Add(this.painelAbado);
            this.Controls.Add(this.lblBeneficiario);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtCodigo);
            this.Controls.Add(this.txtCodigoBeneficiario);
            this.Controls.Add(this.txtNomeBeneficiario);
            this.Controls.Add(this.txtDescricaoConfiguracaoEmail);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.Name = "FormConfiguracaoBoleto";
            this.Padding = new System.Windows.Forms.Padding(36, 91, 36, 31);
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Cadastro de Configurações de Boleto";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.painelAbado.ResumeLayout(false);
            this.tabConfiguracoesGerais.ResumeLayout(false);
            this.tabConfiguracoesGerais.PerformLayout();
            this.tabConfiguracaoDiretorios.ResumeLayout(false);
            this.tabConfiguracaoDiretorios.PerformLayout();
            this.tabMensagens.ResumeLayout(false);
            this.tabMensagens.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMensagens)).EndInit();
            this.tabDefinicoesImpressao.ResumeLayout(false);
            this.tabDefinicoesImpressao.PerformLayout();
            this.tabRegistroOnline.ResumeLayout(false);
            this.tabRegistroOnline.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion

}
