/*
 * Form for editing a bank record. The constructor builds the screen, adds two fields, wires
 * ControladorCadBanco, and calls IniciarTela last, after TipoChamada and Entidade are set. The
 * overrides copy between the Banco entity and the text boxes, and VerificarCampos rejects the
 * empty or non-numeric input that the parses in ObterObjetoTela cannot take.
 */
using GalraRex.CIH_WinForms.Cadastros;
using GalraRex.DominioProblema.Consultas;
using MivoZa.Controle.Cadastros;
using MivoZa.DominioProblema.Entidades;
using SabreFramework.DominioProblema;
using SabreFramework.Utilitarios;
using System.Windows.Forms;

namespace MivoZa.CIH_WinForms.Cadastros
{
    /// <summary>
    /// Cadastro de bancos.
    /// </summary>
    public class FormCadBanco : FormCadastroCobranca
    {
        private readonly TextBox txtCodigoBanco;
        private readonly TextBox txtNome;

        public FormCadBanco(ETipoChamadaCadastro tipoChamada = ETipoChamadaCadastro.Nenhuma, Banco entidade = null)
        {
            CriarTela("Cadastro de Bancos");
            txtCodigoBanco = AdicionarCampo("Código do Banco", new TextBox { Name = "txtCodigoBanco" }, 100);
            txtNome = AdicionarCampo("Nome", new TextBox { Name = "txtNome" });

            TipoCadastro = ETipoCadastro.Banco;
            Controlador = new ControladorCadBanco();
            TipoChamada = tipoChamada;
            Entidade = entidade;
            IniciarTela();
        }

        protected override void AtivarEdicaoCampos(bool ativar)
        {
            txtCodigoBanco.Enabled = ativar;
            txtNome.Enabled = ativar;
            // Focus moves to the bank code only when editing is enabled; txtCodigo, which comes
            // from the base form, is not toggled here.
            if (ativar)
                txtCodigoBanco.Focus();
        }

        protected override void LimparCampos()
        {
            txtCodigo.Text = "";
            txtCodigoBanco.Text = "";
            txtNome.Text = "";
        }

        /// <summary>
        /// Checks run in order and return at the first failure, so a form with both the bank code
        /// and the name blank reports only the bank code message.
        /// </summary>
        protected override Retorno VerificarCampos()
        {
            if (txtCodigoBanco.Text == "")
                return new Retorno(false, "Código do banco deve ser informado!");
            else if (!UtilitarioNumerico.IsNumeric(txtCodigoBanco.Text))
                return new Retorno(false, "O código do banco deve ser numérico!");
            else if (txtNome.Text == "")
                return new Retorno(false, "Nome do banco deve ser informado!");
            return new Retorno(true);
        }

        protected override object ObterObjetoTela()
        {
            Banco entidade = new Banco();
            // An empty txtCodigo leaves Codigo at its default; int.Parse below throws on empty or
            // non-numeric text, which are the cases VerificarCampos rejects.
            if (txtCodigo.Text != "")
                entidade.Codigo = long.Parse(txtCodigo.Text);
            entidade.CodigoBanco = int.Parse(txtCodigoBanco.Text);
            entidade.Nome = txtNome.Text;
            return entidade;
        }

        protected override void PreencherTela(object entidade)
        {
            Banco objeto = (Banco)entidade;
            // Codigo is written into txtCodigo so a later ObterObjetoTela reads it back onto the
            // new Banco.
            txtCodigo.Text = objeto.Codigo.ToString();
            txtCodigoBanco.Text = objeto.CodigoBanco.ToString();
            txtNome.Text = objeto.Nome;
        }
    }
}
