/*
 * Prepare creates a temporary configuration folder and points SABRE_CONFIG at it. It then writes a
 * one-entry catalogue whose fields go through UtilitarioDeCriptografia.Cifrar. A lock and a flag
 * keep this set-up to the first call in the process. Making entry "1" the active connection
 * happens on every call.
 */
using System;
using System.IO;
using SabreFramework.Persistencia;
using SabreFramework.Persistencia.Entidades;
using SabreFramework.Utilitarios;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Testes.Comum
{
    /// <summary>
    /// Points the framework at the test database: a configuration folder of its own whose
    /// catalogue names company "1" (PostgreSQL on loopback; SABRE_TEST_DB, SABRE_TEST_PORT,
    /// SABRE_TEST_USER and SABRE_TEST_PASSWORD override the defaults), made the active connection.
    /// </summary>
    public static class BancoDeTeste
    {
        private static readonly object trava = new object();
        private static bool preparado;

        public static string DiretorioConfiguracao { get; private set; }

        public static void Prepare()
        {
            lock (trava)
            {
                if (!preparado)
                {
                    // A new GUID-named folder under the temp directory keeps this process's
                    // catalogue apart from any other configuration folder.
                    DiretorioConfiguracao = Path.Combine(Path.GetTempPath(), "sabre-testes-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(DiretorioConfiguracao);
                    Environment.SetEnvironmentVariable("SABRE_CONFIG", DiretorioConfiguracao);

                    CatalogoBancoDados.SalvarCatalogoBancoDados(new[]
                    {
                        new BancoDados
                        {
                            Identificador = "1",
                            Descricao = "Empresa de teste",
                            Servidor = UtilitarioDeCriptografia.Cifrar("127.0.0.1"),
                            Porta = UtilitarioDeCriptografia.Cifrar(Variavel("SABRE_TEST_PORT", "5432")),
                            NomeBaseDados = UtilitarioDeCriptografia.Cifrar(Variavel("SABRE_TEST_DB", "enterprise")),
                            Usuario = UtilitarioDeCriptografia.Cifrar(Variavel("SABRE_TEST_USER", "postgres")),
                            Senha = UtilitarioDeCriptografia.Cifrar(Variavel("SABRE_TEST_PASSWORD", "postgres"))
                        }
                    });
                    preparado = true;
                }
                // This sits outside the flag check, so every call makes entry "1" active again,
                // even after a test has switched to another connection.
                GerenteConexao.DefinaConexaoAtiva("1");
            }
        }

        private static string Variavel(string nome, string padrao)
        {
            var valor = Environment.GetEnvironmentVariable(nome);
            // An unset or empty variable falls back to the default. SABRE_TEST_DB set to "" still
            // yields "enterprise".
            return string.IsNullOrEmpty(valor) ? padrao : valor;
        }
    }
}
