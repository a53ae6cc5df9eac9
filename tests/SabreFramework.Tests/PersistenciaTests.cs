/*
 * Runs the framework's mapper against the test database set up by BancoDeTeste. It reads rows
 * through a cursor by column name, commits and rolls back transactions, and refuses an unknown
 * connection id. Each test builds its own mapper, which has run its iniciar hook by the time the
 * constructor returns, and reads results back through commands from that same mapper.
 */
using System;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia;
using SabreFramework.Persistencia.ConexaoBancoDados;
using Testes.Comum;
using Xunit;

namespace SabreFramework.Tests
{
    public class PersistenciaTests
    {
        /// <summary>
        /// Records whether the base class ran the iniciar hook while the mapper was being
        /// constructed.
        /// </summary>
        private class MapeadorDeTeste : MapeadorAbstrato
        {
            public bool Iniciado;

            protected override void iniciar()
            {
                Iniciado = true;
            }
        }

        /// <summary>
        /// xUnit builds a new instance of this class for each test, so the database is prepared
        /// again before every test.
        /// </summary>
        public PersistenciaTests()
        {
            BancoDeTeste.Prepare();
        }

        [Fact]
        public void MapeadorLeLinhasPeloNomeDaColunaENuloViraValorVazio()
        {
            var mapeador = new MapeadorDeTeste();
            Assert.True(mapeador.Iniciado);

            // Returns two rows, sorted by the first column. Row 7 has nulls in data and valor, and
            // row 8 has a null nome. The names are read below in a different letter case from the
            // one the query gives them.
            using (var cursor = mapeador.ObtenhaComando(
                "SELECT 7::bigint AS Codigo, 'abc' AS nome, NULL::timestamp AS data, NULL::numeric AS valor, 'S' AS ativo " +
                "UNION ALL SELECT 8, NULL, '2026-01-02', 1.5, 'N' ORDER BY 1").ObtenhaCursor())
            {
                // ExisteProximo answers true twice in a row before Proximo is called, so it looks
                // ahead without moving the cursor.
                Assert.True(cursor.ExisteProximo());
                Assert.True(cursor.ExisteProximo());
                Assert.True(cursor.Proximo());
                // Column lookup ignores letter case: "codigo" finds Codigo and "NOME" finds nome.
                Assert.Equal(7L, cursor.ObtenhaLongo("codigo"));
                Assert.Equal("abc", cursor.ObtenhaString("NOME"));
                // Null values come back as empty values, DateTime.MinValue for the timestamp and 0
                // for the numeric, while EhNulo still reports the column as null.
                Assert.Equal(DateTime.MinValue, cursor.ObtenhaData("data"));
                Assert.Equal(0m, cursor.ObtenhaDecimal("valor"));
                // The text 'S' reads as true.
                Assert.True(cursor.ObtenhaBoleano("ativo"));
                Assert.True(cursor.EhNulo("data"));

                Assert.True(cursor.Proximo());
                Assert.Equal(new DateTime(2026, 1, 2), cursor.ObtenhaData("data"));
                Assert.Equal(1.5, cursor.ObtenhaDouble("valor"));
                // A null text column reads as string.Empty, and 'N' reads as false.
                Assert.Equal(string.Empty, cursor.ObtenhaString("nome"));
                Assert.False(cursor.ObtenhaBoleano("ativo"));
                // After the last row, both the look-ahead and the advance report false.
                Assert.False(cursor.ExisteProximo());
                Assert.False(cursor.Proximo());
            }
        }

        [Fact]
        public void TransacaoRejeitadaDesfazEAceitaGrava()
        {
            var mapeador = new MapeadorDeTeste();
            // A unique historico per run means the counts see only this test's rows, not rows left
            // by earlier runs.
            var historico = "teste-" + Guid.NewGuid().ToString("N");

            mapeador.InicieTransacao();
            Assert.True(mapeador.GravarLogSenha(new LogSenha(DateTime.Now, historico, "Testes")).Status);
            // Rolling back removes the row written inside the transaction, so the count is 0.
            mapeador.RejeiteTransacao();
            Assert.Equal(0L, Conte(mapeador, historico));

            mapeador.InicieTransacao();
            mapeador.GravarLogSenha(new LogSenha(DateTime.Now, historico, "Testes"));
            // Committing keeps the row. A count of exactly 1 also shows that the rolled-back
            // insert did not come back.
            mapeador.AceiteTransacao();
            Assert.Equal(1L, Conte(mapeador, historico));
        }

        [Fact]
        public void ConexaoDesconhecidaNoCatalogoEhRecusada()
        {
            // "999" is not in the connection catalogue, so making it the active connection throws.
            Assert.Throws<InvalidOperationException>(() => GerenteConexao.DefinaConexaoAtiva("999"));
        }

        /// <summary>
        /// Counts the log_senhas rows with the given historico through a parameterised command.
        /// Convert.ToInt64 accepts whatever numeric type the scalar result comes back as.
        /// </summary>
        private static long Conte(MapeadorAbstrato mapeador, string historico)
        {
            using (var comando = mapeador.ObtenhaComando("SELECT count(*) FROM log_senhas WHERE historico = @historico"))
                return Convert.ToInt64(comando.AdicioneParametro("historico", historico).ObtenhaValorUnico());
        }
    }
}
