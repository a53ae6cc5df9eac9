/*
 * Runs the program's real entry point and walks its whole menu from inside the program's own
 * message loop. An Application.Idle handler, attached before Main is invoked, finds the main
 * window once the loop is idle. It clicks every item of every menu, records the name and
 * visibility of the newest open form, and disposes it. Then it closes the main window. After Main
 * returns, the test checks the logged-in company, the active database and the full list of screens
 * in menu order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using MivoZa.CIH_WinForms;
using SabreFramework.Persistencia;
using SabreFramework.Seguranca.Contexto;
using Testes.Comum;
using Xunit;

namespace MivoZa.Tests
{
    /// <summary>
    /// The program's start: Program.Main as written, against PostgreSQL (the test catalogue's
    /// company "1"), up to the main window, from which every menu item opens its screen.
    /// </summary>
    public class ProgramaTests
    {
        [Fact]
        public void ProgramaIniciaContraOBancoEAbreCadaTelaDoMenu()
        {
            BancoDeTeste.Prepare();
            var telas = new List<string>();
            EventHandler aoFicarOcioso = null;
            // The handler is declared as null first so the lambda can refer to itself and
            // unsubscribe.
            aoFicarOcioso = (s, e) =>
            {
                // Idle fires again and again while the loop runs, so removing the handler first
                // makes the menu walk run once.
                Application.Idle -= aoFicarOcioso;
                TelaPrincipal principal = Application.OpenForms.OfType<TelaPrincipal>().Single();
                foreach (ToolStripMenuItem menu in principal.Controls.OfType<MenuStrip>().Single().Items)
                    foreach (ToolStripMenuItem item in menu.DropDownItems)
                    {
                        item.PerformClick();
                        // The newest open form is taken to be the screen that the click just
                        // opened.
                        Form tela = Application.OpenForms.Cast<Form>().Last();
                        telas.Add(tela.GetType().Name + " " + tela.Visible);
                        tela.Dispose();
                    }
                // Because the handler runs inside Main's message loop, the Invoke below only
                // returns after Main does, so the walk ends by closing the main window.
                principal.Close();
            };
            Application.Idle += aoFicarOcioso;

            // Main is static and not public, so it is found by name and invoked with no arguments.
            typeof(TelaPrincipal).Assembly.GetType("MivoZa.CIH_WinForms.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

            Assert.Equal("1", ContextoPrincipal.Principal.Sessao.ObtenhaItem<IEmpresa>("EmpresaLogada").CodigoVb6);
            Assert.Equal("1", GerenteConexao.BancoAtivo.Identificador);
            // Each entry expects the screen's type name and True for being visible, in menu order.
            Assert.Equal(new[]
            {
                "FormCadBanco", "FormCadBeneficiario", "FormConfiguracaoBoleto", "FormCadContaCorrente", "FormCadConfiguracaoPagamentos", "FormCadNotificacaoCobranca",
                "FormGeradorBoletos", "FormGeradorRemessa", "FormBaixaRetorno", "FormReimpressaoBoletos", "FormRelatorioRemessa",
                "FormGeradorBoletosOnline", "FormGeradorRemessaPagamento", "FormBaixaRetornoPagamento"
            }.Select(t => t + " True"), telas);
        }
    }
}
