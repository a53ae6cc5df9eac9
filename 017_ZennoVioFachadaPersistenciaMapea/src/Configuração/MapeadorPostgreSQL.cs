/*
 * Base class for mappers that talk to PostgreSQL through Npgsql, connecting with a
 * DefinicaoConexao's server, port, database, user and password. AbrirConexao replaces the
 * connection shared through ContextoSessao, while ObterConexao hands back a separate open
 * connection that the caller owns. ExecutarComando and ExecutarConsulta each come in two forms:
 * one runs on the shared connection and one on a given connection. The shared forms depend on
 * AbrirConexao having succeeded first.
 */
namespace ZennoVio.FachadaPersistencia.Mapeadores.Configuração
{
    using System.Data;
    using System.Data.Common;
    using Npgsql;
    using SabreFramework.DominioProblema;
    using ZennoVio.DominioProblema.Entidades;

    public abstract class MapeadorPostgreSQL
    {
        /// <summary>
        /// Returns an open connection, or null on any failure, including a Porta that int.Parse
        /// rejects. The caller must check for null and close the connection.
        /// </summary>
        protected DbConnection ObterConexao(DefinicaoConexao definicao)
        {
            try
            {
                DbConnection Conexao = new NpgsqlConnection();
                NpgsqlConnectionStringBuilder connectionString = new NpgsqlConnectionStringBuilder();
                connectionString.Host = definicao.Servidor;
                connectionString.Port = int.Parse(definicao.Porta);
                connectionString.Database = definicao.BaseDados;
                connectionString.Username = definicao.Usuario;
                connectionString.Password = definicao.Senha;
                // A 15-second timeout and a 300-second idle lifetime match AbrirConexao; keep the
                // two builders in step.
                connectionString.Timeout = 15;
                connectionString.ConnectionIdleLifetime = 300;
                Conexao.ConnectionString = connectionString.ToString();
                Conexao.Open();

                return Conexao;
            }
            catch
            {
                return null;
            }
        }
        protected Retorno AbrirConexao(DefinicaoConexao definicao)
        {
            try
            {
                // The previous shared connection is closed before it is replaced, so any code
                // still holding it will find it closed.
                if (ContextoSessao.Conexao != null && ContextoSessao.Conexao.State == ConnectionState.Open)
                    ContextoSessao.Conexao.Close();

                ContextoSessao.Conexao = new NpgsqlConnection();
                NpgsqlConnectionStringBuilder connectionString = new NpgsqlConnectionStringBuilder();
                connectionString.Host = definicao.Servidor;
                connectionString.Port = int.Parse(definicao.Porta);
                connectionString.Database = definicao.BaseDados;
                connectionString.Username = definicao.Usuario;
                connectionString.Password = definicao.Senha;
                connectionString.Timeout = 15;
                connectionString.ConnectionIdleLifetime = 300;
                ContextoSessao.Conexao.ConnectionString = connectionString.ToString();
                ContextoSessao.Conexao.Open();

                return new Retorno(true);
            }
            catch (System.Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }
        /// <summary>
        /// Closes only the shared connection and leaves connections from ObterConexao untouched.
        /// </summary>
        protected void FecharConexao()
        {
            if (ContextoSessao.Conexao != null && ContextoSessao.Conexao.State == ConnectionState.Open)
                ContextoSessao.Conexao.Close();
        }
        protected Retorno ExecutarComando(string sql)
        {
            try
            {
                // The cast requires the shared connection to be an NpgsqlConnection, which
                // AbrirConexao ensures. Errors from a closed or missing connection come back as a
                // failed Retorno.
                NpgsqlCommand myCommand = new NpgsqlCommand(sql, (NpgsqlConnection)ContextoSessao.Conexao);
                myCommand.ExecuteNonQuery();
                return new Retorno(true);
            }
            catch (System.Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }
        protected Retorno ExecutarComando(string sql, DbConnection conexao)
        {
            try
            {
                NpgsqlCommand myCommand = new NpgsqlCommand(sql, (NpgsqlConnection)conexao);
                myCommand.ExecuteNonQuery();
                return new Retorno(true);
            }
            catch (System.Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }
        /// <summary>
        /// Unlike ExecutarComando, this method rethrows errors to the caller instead of wrapping
        /// them in a Retorno.
        /// </summary>
        protected DataRowCollection ExecutarConsulta(string sql)
        {
            try
            {
                NpgsqlCommand myCommand = new NpgsqlCommand(sql, (NpgsqlConnection)ContextoSessao.Conexao);
                NpgsqlDataAdapter myAdapter = new NpgsqlDataAdapter(myCommand);
                DataSet myDataSet = new DataSet();
                myAdapter.Fill(myDataSet);
                myAdapter.Dispose();
                // Only the first result table is returned. If the SQL yields no result set,
                // indexing Tables[0] throws.
                return myDataSet.Tables[0].Rows;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Does the same on a caller-supplied connection, such as one from ObterConexao.
        /// </summary>
        protected DataRowCollection ExecutarConsulta(string sql, DbConnection conexao)
        {
            try
            {
                NpgsqlCommand myCommand = new NpgsqlCommand(sql, (NpgsqlConnection)conexao);
                NpgsqlDataAdapter myAdapter = new NpgsqlDataAdapter(myCommand);
                DataSet myDataSet = new DataSet();
                myAdapter.Fill(myDataSet);
                myAdapter.Dispose();
                return myDataSet.Tables[0].Rows;
            }
            catch
            {
                throw;
            }
        }
    }
}
