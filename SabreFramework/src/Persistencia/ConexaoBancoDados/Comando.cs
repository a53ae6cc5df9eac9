/*
 * Runs SQL through an Npgsql command that is bound again before each run. Prepare fetches the
 * connection from GerenteConexao and, unless ignorarTransacao is set, its current transaction. The
 * command then runs as a reader, a non-query or a scalar. Parameters are chained on, with null
 * sent as DBNull, and Dispose frees only the command.
 */
using System.Data;
using Npgsql;
using SabreFramework.Persistencia.Interfaces;

namespace SabreFramework.Persistencia.ConexaoBancoDados
{
    /// <summary>
    /// A SQL command run by Npgsql on the thread's connection to the active database, inside the
    /// open transaction where there is one.
    /// </summary>
    public class Comando : IComando
    {
        private readonly NpgsqlCommand comando;

        public Comando(string sql)
        {
            comando = new NpgsqlCommand(sql);
        }

        public string ComandoSQL
        {
            get { return comando.CommandText; }
            set { comando.CommandText = value; }
        }

        public IComando AdicioneParametro(string nome, object valor)
        {
            // Returning this lets a call chain straight into Execute, as the tests do with
            // AdicioneParametro(...).Execute().
            comando.Parameters.AddWithValue(nome, valor ?? System.DBNull.Value);
            return this;
        }

        public IComando AdicioneParametroSemTipo(string nome, string valor)
        {
            comando.Parameters.AddWithValue(nome, NpgsqlTypes.NpgsqlDbType.Unknown, (object)valor ?? System.DBNull.Value);
            return this;
        }

        public ICursor ObtenhaCursor()
        {
            return ObtenhaCursor(0);
        }

        public ICursor ObtenhaCursor(int tamanhoPagina)
        {
            Prepare(false);
            // The reader is closed as soon as this method returns, so the cursor holds only what
            // its constructor took from it.
            using (var leitor = comando.ExecuteReader())
                return new Cursor(leitor);
        }

        public ICursor ObtenhaCursorDesconectado()
        {
            return ObtenhaCursor(0);
        }

        public ICursor ObtenhaCursorDesconectado(int tamanhoPagina)
        {
            return ObtenhaCursor(tamanhoPagina);
        }

        public int Execute()
        {
            return Execute(false);
        }

        public int Execute(bool ignorarTransacao)
        {
            Prepare(ignorarTransacao);
            return comando.ExecuteNonQuery();
        }

        public object ObtenhaValorUnico()
        {
            Prepare(false);
            return comando.ExecuteScalar();
        }

        private void Prepare(bool ignorarTransacao)
        {
            comando.Connection = GerenteConexao.ObtenhaConexao();
            // With ignorarTransacao the command uses the same connection but runs outside the open
            // transaction.
            comando.Transaction = ignorarTransacao ? null : GerenteConexao.TransacaoAtual;
        }

        public void Dispose()
        {
            comando.Dispose();
        }
    }
}
