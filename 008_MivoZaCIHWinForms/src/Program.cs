/*
 * Starts the application. It builds a credential and a company, registers both in the principal
 * context through the interop preparer, and activates the connection keyed by the company's code.
 * It then prepares the application context and runs the main menu form.
 */
using SabreFramework.DominioProblema.Constantes;
using System;
using System.Windows.Forms;

namespace MivoZa.CIH_WinForms
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var interop = new SabreFramework.Integracao.PreparadorContextoPrincipalInterop();

            SabreFramework.Seguranca.Interfaces.ICredencial credencial = new SabreFramework.Seguranca.Autenticacao.Credencial("OPERADOR", "1");
            credencial.Codigo = 1;
            interop.Credencial = credencial;

            DradaRix.PrototipoCriador.Interfaces.DominioProblema.IEmpresa empresa = DradaRix.PrototipoCriador.Criadores.DominioProblema.CriadorConceitosEmpresa.CrieEmpresa();
            empresa.CodigoVb6 = "1";

            interop.AdicioneItemContextoPrincipal(ConstantesSabre.ObtenhaInstancia().EmpresaLogada, empresa);
            interop.AdicioneItemContextoPrincipal("Credencial", credencial);

            var principal = SabreFramework.Seguranca.Contexto.ContextoPrincipal.Principal;

            
            // The connection is chosen by empresa.CodigoVb6, so the value set above decides which
            // connection becomes active.
            interop.DefinaConexaoAtiva(empresa.CodigoVb6);


            var servicoPreparacaoContextoInicial = DradaRix.PrototipoCriador.Criadores.Fachada.CriadorServicoPreparacaoContextoInicial.CrieServico();
            servicoPreparacaoContextoInicial.InicieContextoAplicacao();

            // Both calls must come before any window is created; Run then blocks until
            // TelaPrincipal closes.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new TelaPrincipal());
        }
    }
}
