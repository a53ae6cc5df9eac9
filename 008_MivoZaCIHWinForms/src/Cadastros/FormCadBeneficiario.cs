/*
 * Form for editing a beneficiary together with its current account and address. The constructor
 * keeps ControladorCadBeneficiario in a local before adding fields, and the lookup lambdas for
 * account and city capture that local to turn a typed code into the text shown beside it.
 * PreencherTela spreads a Beneficiario over the controls, and ObterObjetoTela builds a fresh
 * Beneficiario from them, reusing only the address code of the entity being shown. VerificarCampos
 * checks the name, CPF/CNPJ, beneficiary code and account, and leaves the address and person type
 * unchecked.
 */
using GalraRex.CIH_WinForms.Cadastros;
using GalraRex.DominioProblema.Cadastros;
using GalraRex.DominioProblema.Consultas;
using MivoZa.Controle.Cadastros;
using MivoZa.DominioProblema.Entidades;
using SabreFramework.DominioProblema;
using System.Windows.Forms;

namespace MivoZa.CIH_WinForms.Cadastros
{
    /// <summary>
    /// Cadastro de beneficiários (cedentes), com a conta corrente e o endereço.
    /// </summary>
    public class FormCadBeneficiario : FormCadastroCobranca
    {
        private readonly TextBox txtNome;
        private readonly TextBox txtCpfCnpj;
        private readonly ComboBox cboTipoPessoa;
        private readonly TextBox txtCodigoBeneficiario;
        private readonly TextBox txtDvBeneficiario;
        private readonly TextBox txtCodigoTransmissaoCNAB400;
        private readonly TextBox txtCodigoTransmissaoCNAB240;
        private readonly CampoCodigo campoContaCorrente;
        private readonly TextBox txtCep;
        private readonly TextBox txtLogradouro;
        private readonly TextBox txtNumero;
        private readonly TextBox txtBairro;
        private readonly TextBox txtComplemento;
        private readonly CampoCodigo campoCidade;

        public FormCadBeneficiario(ETipoChamadaCadastro tipoChamada = ETipoChamadaCadastro.Nenhuma, Beneficiario entidade = null)
        {
            CriarTela("Cadastro de Beneficiários");
            Controlador = new ControladorCadBeneficiario();
            ControladorCadBeneficiario controlador = (ControladorCadBeneficiario)Controlador;
            txtNome = AdicionarCampo("Nome", new TextBox { Name = "txtNome" });
            txtCpfCnpj = AdicionarCampo("CPF/CNPJ", new TextBox { Name = "txtCpfCnpj" }, 160);
            cboTipoPessoa = AdicionarCampo("Tipo de Pessoa", new ComboBox { Name = "cboTipoPessoa", DropDownStyle = ComboBoxStyle.DropDownList }, 160);
            cboTipoPessoa.Items.AddRange(new object[] { "Física", "Jurídica" });
            txtCodigoBeneficiario = AdicionarCampo("Código do Beneficiário", new TextBox { Name = "txtCodigoBeneficiario" }, 160);
            // MaxLength keeps the check digit to at most two characters at entry.
            txtDvBeneficiario = AdicionarCampo("Dígito do Beneficiário", new TextBox { Name = "txtDvBeneficiario", MaxLength = 2 }, 40);
            txtCodigoTransmissaoCNAB400 = AdicionarCampo("Código Transmissão CNAB400", new TextBox { Name = "txtCodigoTransmissaoCNAB400" }, 200);
            txtCodigoTransmissaoCNAB240 = AdicionarCampo("Código Transmissão CNAB240", new TextBox { Name = "txtCodigoTransmissaoCNAB240" }, 200);
            // The account lookup returns null when ObterContaCorrente finds nothing for the code;
            // otherwise it returns the account's Descricao.
            campoContaCorrente = AdicionarCampoCodigo("Conta Corrente", ETipoCadastro.ContaCorrente, codigo =>
            {
                ContaCorrente conta = controlador.ObterContaCorrente(codigo);
                return conta == null ? null : conta.Descricao;
            });
            txtCep = AdicionarCampo("CEP", new TextBox { Name = "txtCep" }, 100);
            txtLogradouro = AdicionarCampo("Logradouro", new TextBox { Name = "txtLogradouro" });
            txtNumero = AdicionarCampo("Número", new TextBox { Name = "txtNumero" }, 100);
            txtBairro = AdicionarCampo("Bairro", new TextBox { Name = "txtBairro" });
            txtComplemento = AdicionarCampo("Complemento", new TextBox { Name = "txtComplemento" });
            // The city field passes null as its registration type; the lookup joins name and state
            // with " - ", so Nome "Goiânia" and Uf "GO" show as "Goiânia - GO".
            campoCidade = AdicionarCampoCodigo("Cidade", null, codigo =>
            {
                Cidade cidade = controlador.ObterCidade(codigo);
                return cidade == null ? null : cidade.Nome + " - " + cidade.Uf;
            });

            // IniciarTela runs last, after TipoCadastro, TipoChamada and Entidade have been set.
            TipoCadastro = ETipoCadastro.Beneficiario;
            TipoChamada = tipoChamada;
            Entidade = entidade;
            IniciarTela();
        }

        protected override void AtivarEdicaoCampos(bool ativar)
        {
            // txtCodigo is not in this list, so the record code keeps whatever state the base form
            // gives it; the two lookup fields are toggled separately below.
            foreach (Control campo in new Control[] { txtNome, txtCpfCnpj, cboTipoPessoa, txtCodigoBeneficiario, txtDvBeneficiario, txtCodigoTransmissaoCNAB400,
                                                      txtCodigoTransmissaoCNAB240, txtCep, txtLogradouro, txtNumero, txtBairro, txtComplemento })
                campo.Enabled = ativar;
            campoContaCorrente.Enabled = ativar;
            campoCidade.Enabled = ativar;
            if (ativar)
                txtNome.Focus();
        }

        protected override void LimparCampos()
        {
            // txtCodigo is cleared as well, so a following ObterObjetoTela leaves Codigo at its
            // default.
            foreach (TextBox campo in new[] { txtCodigo, txtNome, txtCpfCnpj, txtCodigoBeneficiario, txtDvBeneficiario, txtCodigoTransmissaoCNAB400,
                                              txtCodigoTransmissaoCNAB240, txtCep, txtLogradouro, txtNumero, txtBairro, txtComplemento })
                campo.Text = "";
            // After clearing, the person type defaults to index 1, "Jurídica", which
            // ObterObjetoTela saves as TipoPessoa 2.
            cboTipoPessoa.SelectedIndex = 1;
            campoContaCorrente.Limpar();
            campoCidade.Limpar();
        }

        /// <summary>
        /// Returns at the first empty field in the order name, CPF/CNPJ, beneficiary code, account;
        /// the account check reads the description shown by the lookup field, not its Valor.
        /// </summary>
        protected override Retorno VerificarCampos()
        {
            if (txtNome.Text == "")
                return new Retorno(false, "Nome do Beneficiário deve ser informado!");
            else if (txtCpfCnpj.Text == "")
                return new Retorno(false, "CPF/CNPJ do Beneficiário deve ser informado!");
            else if (txtCodigoBeneficiario.Text == "")
                return new Retorno(false, "Código do Beneficiário deve ser informado!");
            else if (campoContaCorrente.Descricao.Text == "")
                return new Retorno(false, "A Conta corrente deve ser informada!");
            return new Retorno(true);
        }

        protected override object ObterObjetoTela()
        {
            Beneficiario entidade = new Beneficiario();
            // An empty txtCodigo leaves Codigo at its default.
            if (txtCodigo.Text != "")
                entidade.Codigo = long.Parse(txtCodigo.Text);
            entidade.Nome = txtNome.Text;
            entidade.CpfCnpj = txtCpfCnpj.Text;
            // Index 0, "Física", maps to 1 and index 1, "Jurídica", maps to 2; with nothing
            // selected SelectedIndex is -1, which gives 0.
            entidade.TipoPessoa = cboTipoPessoa.SelectedIndex + 1;
            entidade.CodigoBeneficiario = txtCodigoBeneficiario.Text;
            entidade.DvBeneficiario = txtDvBeneficiario.Text;
            entidade.CodigoTransmissaoCNAB400 = txtCodigoTransmissaoCNAB400.Text;
            entidade.CodigoTransmissaoCNAB240 = txtCodigoTransmissaoCNAB240.Text;
            // Only the codes of the account and city are set on the nested objects; the
            // descriptions shown on screen are not copied into them.
            entidade.ContaCorrente.Codigo = campoContaCorrente.Valor;
            // The address keeps the code of the one shown, so an edit updates the same row.
            if (Entidade != null)
                entidade.Endereco.Codigo = ((Beneficiario)Entidade).Endereco.Codigo;
            entidade.Endereco.Cep = txtCep.Text;
            entidade.Endereco.Logradouro = txtLogradouro.Text;
            entidade.Endereco.Numero = txtNumero.Text;
            entidade.Endereco.Bairro = txtBairro.Text;
            entidade.Endereco.Complemento = txtComplemento.Text;
            entidade.Endereco.Cidade.Codigo = campoCidade.Valor;
            return entidade;
        }

        protected override void PreencherTela(object entidade)
        {
            Beneficiario objeto = (Beneficiario)entidade;
            // Codigo goes into txtCodigo so ObterObjetoTela can send it back with the edited data.
            txtCodigo.Text = objeto.Codigo.ToString();
            txtNome.Text = objeto.Nome;
            txtCpfCnpj.Text = objeto.CpfCnpj;
            // Only TipoPessoa 1 selects "Física"; any other value, including 0, selects
            // "Jurídica".
            cboTipoPessoa.SelectedIndex = objeto.TipoPessoa == 1 ? 0 : 1;
            txtCodigoBeneficiario.Text = objeto.CodigoBeneficiario;
            txtDvBeneficiario.Text = objeto.DvBeneficiario;
            txtCodigoTransmissaoCNAB400.Text = objeto.CodigoTransmissaoCNAB400;
            txtCodigoTransmissaoCNAB240.Text = objeto.CodigoTransmissaoCNAB240;
            // A null account or a null address leaves the matching controls untouched, so they
            // keep their previous contents.
            if (objeto.ContaCorrente != null)
                campoContaCorrente.Preencher(objeto.ContaCorrente.Codigo, objeto.ContaCorrente.Descricao);
            if (objeto.Endereco != null)
            {
                txtCep.Text = objeto.Endereco.Cep;
                txtLogradouro.Text = objeto.Endereco.Logradouro;
                txtNumero.Text = objeto.Endereco.Numero;
                txtBairro.Text = objeto.Endereco.Bairro;
                txtComplemento.Text = objeto.Endereco.Complemento;
                // The city text is rebuilt in the same "Nome - Uf" form that the lookup lambda
                // produces.
                if (objeto.Endereco.Cidade != null)
                    campoCidade.Preencher(objeto.Endereco.Cidade.Codigo, objeto.Endereco.Cidade.Nome + " - " + objeto.Endereco.Cidade.Uf);
            }
        }
    }
}
