/*
 * Form for editing an automatic payment configuration used for supplier payment remittances. The
 * constructor sets ControladorCadConfiguracaoPagamento before adding fields and calls IniciarTela
 * last, after TipoCadastro, TipoChamada and Entidade are set. The layouts are stored as the combo
 * text, and PreencherTela maps that text back to an index. VerificarCampos checks presence, number
 * format and directory existence before ObterObjetoTela parses the sequence.
 */
using GalraRex.CIH_WinForms.Cadastros;
using GalraRex.DominioProblema.Consultas;
using MivoZa.Controle.Cadastros;
using MivoZa.Controle.Utilitarios;
using MivoZa.DominioProblema.Entidades;
using SabreFramework.DominioProblema;
using SabreFramework.Utilitarios;
using System.Windows.Forms;

namespace MivoZa.CIH_WinForms.Cadastros
{
    /// <summary>
    /// Cadastro das configurações de pagamento automático (remessa de pagamentos a fornecedores).
    /// </summary>
    public class FormCadConfiguracaoPagamentos : FormCadastroCobranca
    {
        private readonly TextBox txtDescricao;
        private readonly CampoCodigo campoBeneficiario;
        private readonly TextBox txtSequenciaArquivoRemessa;
        private readonly ComboBox cboLeiauteRemessa;
        private readonly ComboBox cboLeiauteRetorno;
        private readonly TextBox txtDiretorioArquivoRemessa;
        private readonly TextBox txtDiretorioArquivoRetorno;
        private readonly CheckBox chkInativar;

        public FormCadConfiguracaoPagamentos(ETipoChamadaCadastro tipoChamada = ETipoChamadaCadastro.Nenhuma, ConfiguracaoPagamento entidade = null)
        {
            CriarTela("Cadastro de Configuração de Pagamento Automático");
            Controlador = new ControladorCadConfiguracaoPagamento();
            txtDescricao = AdicionarCampo("Descrição", new TextBox { Name = "txtDescricao" });
            // The lambda reads the Controlador property each time it runs and casts it, then
            // returns the beneficiary's Nome, or null when ObterBeneficiario finds nothing.
            campoBeneficiario = AdicionarCampoCodigo("Beneficiário", ETipoCadastro.Beneficiario, codigo =>
            {
                Beneficiario beneficiario = ((ControladorCadConfiguracaoPagamento)Controlador).ObterBeneficiario(codigo);
                return beneficiario == null ? null : beneficiario.Nome;
            });
            txtSequenciaArquivoRemessa = AdicionarCampo("Sequência Arquivo Remessa", new TextBox { Name = "txtSequenciaArquivoRemessa" }, 100);
            cboLeiauteRemessa = AdicionarCampo("Leiaute Remessa", new ComboBox { Name = "cboLeiauteRemessa", DropDownStyle = ComboBoxStyle.DropDownList }, 120);
            cboLeiauteRetorno = AdicionarCampo("Leiaute Retorno", new ComboBox { Name = "cboLeiauteRetorno", DropDownStyle = ComboBoxStyle.DropDownList }, 120);
            // Both combos hold the same two layouts in the same order, so index 0 is "CNAB240" in
            // each of them.
            cboLeiauteRemessa.Items.AddRange(new object[] { "CNAB240", "CNAB400" });
            cboLeiauteRetorno.Items.AddRange(new object[] { "CNAB240", "CNAB400" });
            txtDiretorioArquivoRemessa = AdicionarCampo("Diretório Arquivo Remessa", new TextBox { Name = "txtDiretorioArquivoRemessa" }, 400);
            txtDiretorioArquivoRetorno = AdicionarCampo("Diretório Arquivo Retorno", new TextBox { Name = "txtDiretorioArquivoRetorno" }, 400);
            chkInativar = AdicionarCampo("Inativar", new CheckBox { Name = "chkInativar" }, 30);

            TipoCadastro = ETipoCadastro.ConfiguraçãoPagamento;
            TipoChamada = tipoChamada;
            Entidade = entidade;
            IniciarTela();
        }

        protected override void AtivarEdicaoCampos(bool ativar)
        {
            // txtCodigo is not toggled here; the beneficiary lookup field is enabled separately
            // below.
            foreach (Control campo in new Control[] { txtDescricao, txtSequenciaArquivoRemessa, cboLeiauteRemessa, cboLeiauteRetorno,
                                                      txtDiretorioArquivoRemessa, txtDiretorioArquivoRetorno, chkInativar })
                campo.Enabled = ativar;
            campoBeneficiario.Enabled = ativar;
            if (ativar)
                txtDescricao.Focus();
        }

        protected override void LimparCampos()
        {
            txtCodigo.Text = "";
            txtDescricao.Text = "";
            campoBeneficiario.Limpar();
            txtSequenciaArquivoRemessa.Text = "";
            // Clearing selects "CNAB240" in both combos and unchecks Inativar, so a cleared form
            // carries those defaults.
            cboLeiauteRemessa.SelectedIndex = 0;
            cboLeiauteRetorno.SelectedIndex = 0;
            txtDiretorioArquivoRemessa.Text = "";
            txtDiretorioArquivoRetorno.Text = "";
            chkInativar.Checked = false;
        }

        /// <summary>
        /// Returns at the first failure in this order: description, beneficiary, sequence present,
        /// sequence numeric, both directories present, then both directories existing. A sequence
        /// of "12a" with blank directories therefore reports only the numeric message. Because
        /// emptiness is tested first, a blank path gets the "deve ser informado" message rather
        /// than "não existe". Directory.Exists also returns false for an invalid path or one the
        /// process lacks permission to read, and it looks at the file system only at the moment of
        /// validation.
        /// </summary>
        protected override Retorno VerificarCampos()
        {
            if (txtDescricao.Text == "")
                return new Retorno(false, "Descrição deve ser informada!");
            else if (campoBeneficiario.Descricao.Text == "")
                return new Retorno(false, "Beneficiário deve ser informado!");
            else if (txtSequenciaArquivoRemessa.Text == "")
                return new Retorno(false, "A Sequencia do arquivo de remessa deve ser informada!");
            else if (!UtilitarioNumerico.IsNumeric(txtSequenciaArquivoRemessa.Text))
                return new Retorno(false, "A Sequencia do arquivo de remessa deve ser numérica!");
            else if (txtDiretorioArquivoRemessa.Text == "")
                return new Retorno(false, "Diretório do arquivo de remessa deve ser informado!");
            else if (txtDiretorioArquivoRetorno.Text == "")
                return new Retorno(false, "Diretório do arquivo de retorno deve ser informado!");
            else if (!System.IO.Directory.Exists(txtDiretorioArquivoRemessa.Text))
                return new Retorno(false, "Diretório do arquivo de remessa informado não existe!");
            else if (!System.IO.Directory.Exists(txtDiretorioArquivoRetorno.Text))
                return new Retorno(false, "Diretório do arquivo de retorno informado não existe!");
            return new Retorno(true);
        }

        protected override object ObterObjetoTela()
        {
            ConfiguracaoPagamento entidade = new ConfiguracaoPagamento();
            // An empty txtCodigo leaves Codigo at its default.
            if (txtCodigo.Text != "")
                entidade.Codigo = long.Parse(txtCodigo.Text);
            entidade.Descricao = txtDescricao.Text;
            entidade.Beneficiario.Codigo = campoBeneficiario.Valor;
            // long.Parse throws on empty or non-numeric text; VerificarCampos rejects those cases.
            entidade.SequenciaArquivoRemessa = long.Parse(txtSequenciaArquivoRemessa.Text);
            // The layout is saved as the selected item text, so changing the item strings changes
            // what gets stored and what PreencherTela can match.
            entidade.LeiauteRemessa = cboLeiauteRemessa.Text;
            entidade.LeiauteRetorno = cboLeiauteRetorno.Text;
            entidade.DiretorioArquivoRemessa = txtDiretorioArquivoRemessa.Text;
            entidade.DiretorioArquivoRetorno = txtDiretorioArquivoRetorno.Text;
            // Inativar is taken straight from the checkbox; nothing else in this form depends on
            // it.
            entidade.Inativar = chkInativar.Checked;
            return entidade;
        }

        protected override void PreencherTela(object entidade)
        {
            ConfiguracaoPagamento objeto = (ConfiguracaoPagamento)entidade;
            // Codigo goes into txtCodigo so ObterObjetoTela can read it back.
            txtCodigo.Text = objeto.Codigo.ToString();
            txtDescricao.Text = objeto.Descricao;
            // A null Beneficiario leaves the beneficiary field with its previous contents.
            if (objeto.Beneficiario != null)
                campoBeneficiario.Preencher(objeto.Beneficiario.Codigo, objeto.Beneficiario.Nome);
            txtSequenciaArquivoRemessa.Text = objeto.SequenciaArquivoRemessa.ToString();
            // UtilitarioTela.ObterIndiceComboBox turns the stored layout text back into a combo
            // index.
            cboLeiauteRemessa.SelectedIndex = UtilitarioTela.ObterIndiceComboBox(cboLeiauteRemessa, objeto.LeiauteRemessa);
            cboLeiauteRetorno.SelectedIndex = UtilitarioTela.ObterIndiceComboBox(cboLeiauteRetorno, objeto.LeiauteRetorno);
            txtDiretorioArquivoRemessa.Text = objeto.DiretorioArquivoRemessa;
            txtDiretorioArquivoRetorno.Text = objeto.DiretorioArquivoRetorno;
            chkInativar.Checked = objeto.Inativar;
        }
    }
}
