/*
 * Main window whose menu items are wired to these handlers in InitializeComponent, and each
 * handler opens one form. Every handler creates a new form instance and opens it with Show, which
 * returns at once. Several windows, including repeated copies of the same form, can therefore be
 * open together while the menu stays usable. These handlers build the forms directly rather than
 * through ApresentadorTela, with the same constructor arguments it uses.
 */
using GalraRex.CIH_WinForms.Cadastros;
using MivoZa.CIH_WinForms.Cadastros;
using MivoZa.CIH_WinForms.Consultas;
using MivoZa.CIH_WinForms.Movimentações;
using System;
using System.Windows.Forms;

namespace MivoZa.CIH_WinForms
{
    public partial class TelaPrincipal : Form
    {
        public TelaPrincipal()
        {
            // Builds the menu and attaches every Click handler below, so renaming a handler
            // requires the matching change in InitializeComponent.
            InitializeComponent();
        }
        /// <summary>
        /// Reached by the menu item or by its Ctrl+O shortcut.
        /// </summary>
        private void mCadBanco_Click(object sender, EventArgs e)
        {
            FormCadBanco tela = new FormCadBanco(ETipoChamadaCadastro.Vazio);
            tela.Show();
        }

        /// <summary>
        /// Also bound to the Ctrl+S shortcut.
        /// </summary>
        private void mCadBeneficiario_Click(object sender, EventArgs e)
        {
            FormCadBeneficiario tela = new FormCadBeneficiario(ETipoChamadaCadastro.Vazio);
            tela.Show();
        }

        private void mCadConfiguracaoBoleto_Click(object sender, EventArgs e)
        {
            FormConfiguracaoBoleto tela = new FormConfiguracaoBoleto(ETipoChamadaCadastro.Vazio);
            tela.Show();
        }

        /// <summary>
        /// Also bound to the Ctrl+P shortcut.
        /// </summary>
        private void mContaCorrente_Click(object sender, EventArgs e)
        {
            FormCadContaCorrente tela = new FormCadContaCorrente(ETipoChamadaCadastro.Vazio);
            tela.Show();
        }

        /// <summary>
        /// A new instance is created per click and nothing tracks an already open generator, so
        /// clicking twice opens two.
        /// </summary>
        private void mGeracaoBoletos_Click(object sender, EventArgs e)
        {
            FormGeradorBoletos tela = new FormGeradorBoletos();
            tela.Show();
        }

        private void mGeracaoRemessa_Click(object sender, EventArgs e)
        {
            FormGeradorRemessa tela = new FormGeradorRemessa();
            tela.Show();
        }

        private void mBaixaRetorno_Click(object sender, EventArgs e)
        {
            FormBaixaRetorno tela = new FormBaixaRetorno();
            tela.Show();
        }

        private void mReimpressaoBoletos_Click(object sender, EventArgs e)
        {
            FormReimpressaoBoletos tela = new FormReimpressaoBoletos();
            tela.Show();
        }

        private void mRelatorioRemessa_Click(object sender, EventArgs e)
        {
            FormRelatorioRemessa tela = new FormRelatorioRemessa();
            tela.Show();
        }

        private void geraçãoDeBoletosOnlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormGeradorBoletosOnline tela = new FormGeradorBoletosOnline();
            tela.Show();
        }

        private void configuraçãoPagamentoAutomáticoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormCadConfiguracaoPagamentos tela = new FormCadConfiguracaoPagamentos(ETipoChamadaCadastro.Vazio);
            tela.Show();
        }

        private void mCadNotificacaoCobranca_Click(object sender, EventArgs e)
        {
            FormCadNotificacaoCobranca tela = new FormCadNotificacaoCobranca(ETipoChamadaCadastro.Vazio);
            tela.Show();
        }

        private void geraçãoDeRemessaPagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormGeradorRemessaPagamento tela = new FormGeradorRemessaPagamento();
            tela.Show();
        }

        /// <summary>
        /// Last Movimentações entry; like the others, the form is held only in a local, so the main
        /// window keeps no reference to it after Show returns.
        /// </summary>
        private void baixaDeRetornoPagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormBaixaRetornoPagamento tela = new FormBaixaRetornoPagamento();
            tela.Show();
        }

    }
}
