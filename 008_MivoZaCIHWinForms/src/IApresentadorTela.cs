/*
 * Declares a contract of sixteen screen-opening operations; fourteen return nothing, while the two
 * consultation members hand a string back to their caller.
 */
namespace MivoZa.CIH_WinForms
{
    public interface IApresentadorTela
    {
        void MostrarCadBanco();
        void MostrarCadBeneficiario();
        void MostrarCadConfiguracaoBoleto();
        void MostrarCadContaCorrente();
        void MostrarGeracaoBoletos();
        void MostrarGeracaoRemessa();
        void MostrarBaixaRetorno();
        void MostrarReimpressaoBoletos();
        /// <summary>
        /// Returns a string to the caller, as does the next member; its content is set by the
        /// implementing class.
        /// </summary>
        string MostrarConsultaCadConfiguracaoBoleto();
        string MostrarConsultaContaCorrente();
        void MostrarRelatorioRemessa();
        void MostrarCadNotificacaoCobranca();
        void MostrarGeradorBoletosOnline();
        void MostrarCadConfiguracaoPagamento();
        void MostrarGeracaoRemessaPagamento();
        void MostrarBaixaRetornoPagamento();
    }
}
