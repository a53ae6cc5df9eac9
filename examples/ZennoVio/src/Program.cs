/*
 * Runs the ZennoVio start-up sequence from the command line, stopping at the first refusal.
 * ControladorLogin first connects to a database built from the optional arguments, then checks the
 * user and password on that connection, then checks the licence. The exit code tells which step
 * stopped it: 2 for too few arguments, 1 for a refused connection or login, 3 for an invalid
 * licence and 0 when all pass.
 */
using System;
using ZennoVio.Controladores;
using ZennoVio.DominioProblema.Entidades;

namespace ZennoVio.Exemplo
{
    /// <summary>
    /// What a program using ZennoVio does first: connects to the company's database, logs the user
    /// in and checks the licence; without a valid licence it stops there.
    /// Usage: mono ZennoVio.Exemplo.exe USUARIO SENHA [servidor] [porta] [banco] [usuario-bd] [senha-bd]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Uso: ZennoVio.Exemplo USUARIO SENHA [servidor] [porta] [banco] [usuario-bd] [senha-bd]");
                return 2;
            }
            var controlador = new ControladorLogin();
            // Missing database arguments fall back one by one, so "ana x db1" gives server db1,
            // port 5432, database enterprise, and user and password postgres.
            var retorno = controlador.ConectarBancoDados(new DefinicaoConexao
            {
                Servidor = Argumento(args, 2, "127.0.0.1"), Porta = Argumento(args, 3, "5432"), BaseDados = Argumento(args, 4, "enterprise"),
                Usuario = Argumento(args, 5, "postgres"), Senha = Argumento(args, 6, "postgres")
            });
            if (!retorno.Status)
            {
                Console.WriteLine("Conexão recusada: " + retorno.Mensagem);
                return 1;
            }
            retorno = controlador.VerificarLogin(new Login { Usuario = args[0], Senha = args[1] });
            if (!retorno.Status)
            {
                Console.WriteLine("Login recusado: " + retorno.Mensagem);
                return 1;
            }
            // CodigoRegistro comes from the login's result, since retorno was replaced by the call
            // above.
            Console.WriteLine("Usuário " + args[0] + " conectado (código " + retorno.CodigoRegistro + ").");
            if (!controlador.VerificarValidadeLicenca())
            {
                Console.WriteLine("Licença inválida ou expirada: o ZennoVio não pode ser usado.");
                return 3;
            }
            Console.WriteLine("Licença válida; módulos licenciados: " + controlador.ObterLicencas().Count);
            return 0;
        }

        /// <summary>
        /// Returns args[indice] when the array reaches that index, else padrao.
        /// </summary>
        private static string Argumento(string[] args, int indice, string padrao)
        {
            return args.Length > indice ? args[indice] : padrao;
        }
    }
}
