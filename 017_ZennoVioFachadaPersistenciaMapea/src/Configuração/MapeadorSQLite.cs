/*
 * Base class for mappers that keep settings in a SQLite file named Config.db in the application's
 * base directory. Each ExecutarComando or ExecutarConsulta call opens its own connection through
 * ObterConexao and closes it before returning, so no connection stays open between calls. Failures
 * come back as values rather than exceptions: commands return a failed Retorno, and queries return
 * null.
 */
namespace ZennoVio.FachadaPersistencia.Mapeadores.Configuração
{
    using System;
    using System.Data;
    using System.Data.SQLite;
    using SabreFramework.DominioProblema;

    public abstract class MapeadorSQLite
    {
        protected SQLiteConnection Conexao;
        protected string LocalArquivo = AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\Config.db";
        /// <summary>
        /// Returns null when the file cannot be opened, and both callers below check for that.
        /// </summary>
        private SQLiteConnection ObterConexao()
        {
            try
            {
                SQLiteConnection conexao = new SQLiteConnection();
                conexao.ConnectionString = "Data Source = " + LocalArquivo + "; Version = 3; ";
                conexao.Open();
                return conexao;
            }
            catch
            {
                return null;
            }
        }
        protected Retorno ExecutarComando(string sql)
        {
            SQLiteConnection conexao = this.ObterConexao();
            if (conexao != null)
            {
                try
                {
                    SQLiteCommand myCommand = new SQLiteCommand(sql, conexao);
                    myCommand.ExecuteNonQuery();
                    conexao.Close();
                    return new Retorno(true);
                }
                catch (System.Exception ex)
                {
                    conexao.Close();
                    return new Retorno(false, ex.Message);
                }
            }
            return new Retorno(false, "Não foi possível conectar ao Config.db");
        }
        protected DataRowCollection ExecutarConsulta(string sql)
        {
            SQLiteConnection conexao = this.ObterConexao();
            if (conexao != null)
            {
                try
                {
                    SQLiteCommand myCommand = new SQLiteCommand(sql, conexao);
                    SQLiteDataAdapter myAdapter = new SQLiteDataAdapter(myCommand);
                    DataSet myDataSet = new DataSet();
                    myAdapter.Fill(myDataSet);
                    myAdapter.Dispose();
                    conexao.Close();
                    // Returns the rows of the first result table. They stay readable after the
                    // connection closes because Fill has already copied the data.
                    return myDataSet.Tables[0].Rows;
                }
                catch
                {
                    conexao.Close();
                    // Query errors and connection failures both give null, so callers must check
                    // for null before reading Count.
                    return null;
                }
            }
            return null;
        }
    }
}
