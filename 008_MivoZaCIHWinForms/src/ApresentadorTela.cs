/*
 * Implements IApresentadorTela by opening each window as a modal dialog, so every method blocks
 * its caller until the user closes that window. Forms in the Cadastros group are built with
 * ETipoChamadaCadastro.Vazio, and the generator, return and report forms are built with no
 * arguments. The two lookup methods are the only ones that return data: after the dialog closes,
 * they read the form's CodigoSelecionado as a string, dispose the form and return that string. No
 * state is kept between calls, because each call builds a fresh form.
 */
using GalraRex.CIH_WinForms.Cadastros;
using MivoZa.CIH_WinForms.Cadastros;
using MivoZa.CIH_WinForms.Consultas;
using MivoZa.CIH_WinForms.Movimentações;

namespace MivoZa.CIH_WinForms
{
    public class ApresentadorTela : IApresentadorTela
    {  
        public void MostrarCadBanco()
        {
            // ShowDialog keeps control here until the form closes, unlike the menu handlers in
            // TelaPrincipal, which open the same forms modelessly.
            FormCadBanco tela = new FormCadBanco(ETipoChamadaCadastro.Vazio);
            tela.ShowDialog();
        }

        public void MostrarCadBeneficiario()
        {
            FormCadBeneficiario tela = new FormCadBeneficiario(ETipoChamadaCadastro.Vazio);
            tela.ShowDialog();
        }

        public void MostrarCadConfiguracaoBoleto()
        {
            FormConfiguracaoBoleto tela = new FormConfiguracaoBoleto(ETipoChamadaCadastro.Vazio);
            tela.ShowDialog();
        }


        public void MostrarCadContaCorrente()
        {
            FormCadContaCorrente tela = new FormCadContaCorrente(ETipoChamadaCadastro.Vazio);
            tela.ShowDialog();
        }

        public void MostrarGeracaoBoletos()
        {
            FormGeradorBoletos tela = new FormGeradorBoletos();
            tela.ShowDialog();
        }

        public void MostrarGeracaoRemessa()
        {
            FormGeradorRemessa tela = new FormGeradorRemessa();
            tela.ShowDialog();
        }

        public void MostrarBaixaRetorno()
        {
            FormBaixaRetorno tela = new FormBaixaRetorno();
            tela.ShowDialog();
        }

        public void MostrarReimpressaoBoletos()
        {
            FormReimpressaoBoletos tela = new FormReimpressaoBoletos();
            tela.ShowDialog();
        }

        /// <summary>
        /// The lookup form is told which record type to list through ETipoCadastro, and the caller
        /// gets the chosen code back as text.
        /// </summary>
        public string MostrarConsultaCadConfiguracaoBoleto()
        {
            FormConsultaCadastrosCobranca _consultaCadastrosCobranca = new FormConsultaCadastrosCobranca(GalraRex.DominioProblema.Consultas.ETipoCadastro.ConfiguracaoBoleto);
            _consultaCadastrosCobranca.ShowDialog();
            

            // Read after ShowDialog returns and before Dispose, so the value picked in the dialog
            // is captured from the still-live form object.
            string codigoSelecionado = _consultaCadastrosCobranca.CodigoSelecionado.ToString();
            _consultaCadastrosCobranca.Dispose();
            return codigoSelecionado;
        }

        public string MostrarConsultaContaCorrente()
        {
            // Same sequence as the configuration lookup, but it lists ContaCorrente records.
            FormConsultaCadastrosCobranca _consultaCadastrosCobranca = new FormConsultaCadastrosCobranca(GalraRex.DominioProblema.Consultas.ETipoCadastro.ContaCorrente);
            _consultaCadastrosCobranca.ShowDialog();

            string codigoSelecionado = _consultaCadastrosCobranca.CodigoSelecionado.ToString();
            _consultaCadastrosCobranca.Dispose();
            return codigoSelecionado;
        }

        public void MostrarRelatorioRemessa()
        {
            FormRelatorioRemessa tela = new FormRelatorioRemessa();
            tela.ShowDialog();
        }

        public void MostrarCadNotificacaoCobranca()
        {
            FormCadNotificacaoCobranca tela = new FormCadNotificacaoCobranca(ETipoChamadaCadastro.Vazio);
            tela.ShowDialog();
        }

        public void MostrarGeradorBoletosOnline()
        {
            FormGeradorBoletosOnline tela = new FormGeradorBoletosOnline();
            tela.ShowDialog();
        }

        public void MostrarCadConfiguracaoPagamento()
        {
            FormCadConfiguracaoPagamentos tela = new FormCadConfiguracaoPagamentos(ETipoChamadaCadastro.Vazio);
            tela.ShowDialog();
        }

        public void MostrarGeracaoRemessaPagamento()
        {
            FormGeradorRemessaPagamento tela = new FormGeradorRemessaPagamento();
            tela.ShowDialog();
        }

        public void MostrarBaixaRetornoPagamento()
        {
            FormBaixaRetornoPagamento tela = new FormBaixaRetornoPagamento();
            tela.ShowDialog();
        }

    }
}
