/*
 * Drives the login controller as a caller would: connect, check a user's password, and check
 * licences on a database that has none. The constructor prepares the session through Ambiente and
 * connects to a local PostgreSQL server. It uses the database named in SABRE_TEST_DB, or
 * "enterprise" when that variable is unset or empty, and a failed connection fails every test.
 */
using System;
using ZennoVio.Controladores;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.Utilitarios;
using Xunit;

namespace ZennoVio.Tests
{
    /// <summary>The caller's first steps: connect, log in, check the licence (there is none here).</summary>
    public class LoginTests
    {
        /// <summary>
        /// A new controller for each test, because xUnit builds this class once per test.
        /// </summary>
        private readonly ControladorLogin controlador = new ControladorLogin();

        public LoginTests()
        {
            Ambiente.Prepare();
            var banco = Environment.GetEnvironmentVariable("SABRE_TEST_DB");
            Assert.True(controlador.ConectarBancoDados(new DefinicaoConexao
            {
                Servidor = "127.0.0.1", Porta = "5432", BaseDados = string.IsNullOrEmpty(banco) ? "enterprise" : banco,
                Usuario = "postgres", Senha = "postgres"
            }).Status);
        }

        [Fact]
        public void LoginAceitaASenhaCertaERecusaAErrada()
        {
            // The same upper-cased unique name is used for the insert, the logins and the user
            // listing.
            var nome = Ambiente.Nome("OPERADOR").ToUpperInvariant();
            // The password is stored in its Kriptografiar form, and the test expects
            // VerificarLogin to accept the plain "SEGREDO" against it.
            var codigo = Convert.ToInt64(Ambiente.Valor("INSERT INTO usuario (nome, senha, inativo, tipo_de_acesso) VALUES (@p0, @p1, 0, 1) RETURNING codigo",
                                                         nome, UtilitarioCriptografia.Kriptografiar("SEGREDO")));

            var certo = controlador.VerificarLogin(new Login { Usuario = nome, Senha = "SEGREDO" });
            Assert.True(certo.Status, certo.Mensagem);
            // A successful login returns the user's code, the one produced by RETURNING at the
            // insert.
            Assert.Equal(codigo, certo.CodigoRegistro);

            var errado = controlador.VerificarLogin(new Login { Usuario = nome, Senha = "OUTRA" });
            Assert.False(errado.Status);
            // A wrong password gives this exact message, not a generic failure.
            Assert.Equal("Senha incorreta!", errado.Mensagem);
            Assert.Contains(controlador.ObterUsuarios(), u => u.Usuario == nome);
        }

        [Fact]
        public void SemLicencaAVerificacaoRecusaENenhumModuloELiberado()
        {
            // The connection made in the constructor is reported as open.
            Assert.True(controlador.VerificarConexao());
            // With no licence rows, validity is false and the licence list is empty.
            Assert.False(controlador.VerificarValidadeLicenca());
            Assert.Empty(controlador.ObterLicencas());

            // The refresh from the licence server gets nothing: its address is this machine, where
            // no licence server answers, so no licence row is written.
            Assert.ThrowsAny<Exception>(() => new ZennoVio.FachadaPersistencia.Fachadas.FachadaLogin().ObterLicencasAtualizadasServidor());
            // Validity stays false after the failed refresh.
            Assert.False(controlador.VerificarValidadeLicenca());
        }
    }
}
