/*
 * Registration screen for bank current accounts, built on FormCadastroCobranca. The constructor
 * lays out the fields in row order, and the base class then drives the flow through the five
 * overrides below. PreencherTela copies a ContaCorrente into the boxes, VerificarCampos decides
 * whether saving may go on, and ObterObjetoTela builds a new ContaCorrente from the boxes for the
 * controller to create or edit. The bank is a CampoCodigo whose description comes from the
 * controller's ObterBanco, so the bank counts as chosen only once its name has been looked up.
 */
using GalraRex.CIH_WinForms.Cadastros;
using GalraRex.DominioProblema.Consultas;
using MivoZa.Controle.Cadastros;
using MivoZa.DominioProblema.Entidades;
using SabreFramework.DominioProblema;
using System.Windows.Forms;

namespace MivoZa.CIH_WinForms.Cadastros
{
    /// <summary>
    /// Cadastro de contas correntes.
    /// </summary>
    public class FormCadContaCorrente : FormCadastroCobranca
    {
        /// <summary>
        /// Bank code plus its read-only name; only the code box takes input.
        /// </summary>
        private readonly CampoCodigo campoBanco;
        private readonly TextBox txtDescricao;
        private readonly TextBox txtNumeroAgencia;
        private readonly TextBox txtDvAgencia;
        private readonly TextBox txtNomeAgencia;
        private readonly TextBox txtNumeroContaCorrente;
        private readonly TextBox txtDvContaCorrente;
        private readonly TextBox txtOperacaoConta;

        public FormCadContaCorrente(ETipoChamadaCadastro tipoChamada = ETipoChamadaCadastro.Nenhuma, ContaCorrente entidade = null)
        {
            // CriarTela must come first: it adds the Código row and the eight buttons, and each
            // later AdicionarCampo stacks its row below it.
            CriarTela("Cadastro de Contas Corrente");
            Controlador = new ControladorCadContaCorrente();
            // When ObterBanco finds no bank the lookup returns null, which makes CampoCodigo warn
            // and clear the field; otherwise the bank name fills the description box.
            campoBanco = AdicionarCampoCodigo("Banco", ETipoCadastro.Banco, codigo =>
            {
                Banco banco = ((ControladorCadContaCorrente)Controlador).ObterBanco(codigo);
                return banco == null ? null : banco.Nome;
            });
            txtDescricao = AdicionarCampo("Descrição", new TextBox { Name = "txtDescricao" });
            txtNumeroAgencia = AdicionarCampo("Agência", new TextBox { Name = "txtNumeroAgencia" }, 100);
            // Width 40 and MaxLength 2 hold the agency check digit; the account digit below uses
            // the same pair.
            txtDvAgencia = AdicionarCampo("Dígito da Agência", new TextBox { Name = "txtDvAgencia", MaxLength = 2 }, 40);
            txtNomeAgencia = AdicionarCampo("Nome da Agência", new TextBox { Name = "txtNomeAgencia" });
            txtNumeroContaCorrente = AdicionarCampo("Conta Corrente", new TextBox { Name = "txtNumeroContaCorrente" }, 150);
            txtDvContaCorrente = AdicionarCampo("Dígito da Conta", new TextBox { Name = "txtDvContaCorrente", MaxLength = 2 }, 40);
            txtOperacaoConta = AdicionarCampo("Operação", new TextBox { Name = "txtOperacaoConta" }, 100);

            // These are set before IniciarTela, which reads Entidade to fill the screen;
            // TipoCadastro is used later by the F1 search.
            TipoCadastro = ETipoCadastro.ContaCorrente;
            TipoChamada = tipoChamada;
            Entidade = entidade;
            IniciarTela();
        }

        protected override void AtivarEdicaoCampos(bool ativar)
        {
            // Enables only the code box of the bank field; its description box stays read-only.
            campoBanco.Enabled = ativar;
            txtDescricao.Enabled = ativar;
            txtNumeroAgencia.Enabled = ativar;
            txtDvAgencia.Enabled = ativar;
            txtNomeAgencia.Enabled = ativar;
            txtNumeroContaCorrente.Enabled = ativar;
            txtDvContaCorrente.Enabled = ativar;
            txtOperacaoConta.Enabled = ativar;
            // Focus goes to the bank code, the first editable field.
            if (ativar)
                campoBanco.Codigo.Focus();
        }

        protected override void LimparCampos()
        {
            // txtCodigo belongs to the base class, but each screen clears it; an empty code marks
            // a new record in ObterObjetoTela.
            txtCodigo.Text = "";
            campoBanco.Limpar();
            txtDescricao.Text = "";
            txtNumeroAgencia.Text = "";
            txtDvAgencia.Text = "";
            txtNomeAgencia.Text = "";
            txtNumeroContaCorrente.Text = "";
            txtDvContaCorrente.Text = "";
            txtOperacaoConta.Text = "";
        }

        protected override Retorno VerificarCampos()
        {
            // Tests the bank description, not the code: a code typed into an empty field without
            // pressing Enter has no name yet and is refused.
            if (campoBanco.Descricao.Text == "")
                return new Retorno(false, "O Banco deve ser informado!");
            else if (txtDescricao.Text == "")
                return new Retorno(false, "Descrição deve ser informada!");
            else if (txtNumeroAgencia.Text == "")
                return new Retorno(false, "A Agência deve ser informada!");
            else if (txtNumeroContaCorrente.Text == "")
                return new Retorno(false, "A Conta corrente deve ser informada!");
            // Agency digit, agency name, account digit and operation may stay empty.
            return new Retorno(true);
        }

        protected override object ObterObjetoTela()
        {
            ContaCorrente entidade = new ContaCorrente();
            // With an empty box the entity keeps its own default code, as for an insert; otherwise
            // the read-only box holds the code that PreencherTela wrote.
            if (txtCodigo.Text != "")
                entidade.Codigo = long.Parse(txtCodigo.Text);
            // Only the bank code is carried; Valor gives 0 when the box is empty or not numeric.
            entidade.Banco.Codigo = campoBanco.Valor;
            entidade.Descricao = txtDescricao.Text;
            entidade.NumeroAgencia = txtNumeroAgencia.Text;
            entidade.DvAgencia = txtDvAgencia.Text;
            entidade.NomeAgencia = txtNomeAgencia.Text;
            entidade.NumeroContaCorrente = txtNumeroContaCorrente.Text;
            entidade.DvContaCorrente = txtDvContaCorrente.Text;
            entidade.OperacaoConta = txtOperacaoConta.Text;
            return entidade;
        }

        protected override void PreencherTela(object entidade)
        {
            // Every caller clears the fields first, so a null Banco leaves the bank field empty.
            ContaCorrente objeto = (ContaCorrente)entidade;
            txtCodigo.Text = objeto.Codigo.ToString();
            if (objeto.Banco != null)
                campoBanco.Preencher(objeto.Banco.Codigo, objeto.Banco.Nome);
            txtDescricao.Text = objeto.Descricao;
            txtNumeroAgencia.Text = objeto.NumeroAgencia;
            txtDvAgencia.Text = objeto.DvAgencia;
            txtNomeAgencia.Text = objeto.NomeAgencia;
            txtNumeroContaCorrente.Text = objeto.NumeroContaCorrente;
            txtDvContaCorrente.Text = objeto.DvContaCorrente;
            txtOperacaoConta.Text = objeto.OperacaoConta;
        }
    }
}
