/*
 * Stores and reads connection definitions in the tab_config table of a fixed .mdb file, each row
 * keyed by codigo, which holds the definition's Identificador. CriarDefinicao first asks
 * VerificarConexaoMDB whether the key exists and hands over to AlterarDefinicao if it does, so
 * creating a definition can also update one. Every method opens its own OLE DB connection to the
 * same path and runs one command, keeping no state between calls. Write methods report failure as
 * a Retorno carrying the exception message, while the lookups return false or an empty string
 * instead.
 */
namespace ZennoVio.FachadaPersistencia.Mapeadores.Configuração
{
    using System;
    using System.Data.OleDb;
    using System.Text;
    using SabreFramework.DominioProblema;
    using ZennoVio.DominioProblema.Entidades;
    using ZennoVio.Utilitarios;
    
    public class MapeadorMBD
    {
        public Retorno CriarDefinicao(DefinicaoConexao definicao)
        {
            try
            {
                // If the key already exists, the row is updated instead, so this method never
                // inserts a second row for the same Identificador.
                if (VerificarConexaoMDB(definicao.Identificador))
                    return AlterarDefinicao(definicao);

                OleDbConnection myConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\Sabre\\configuração.mdb");

                StringBuilder strB = new StringBuilder();
                // OLE DB binds ? placeholders by position, not by name. The AddWithValue calls
                // below must follow the order of ? in the VALUES list, and the column list and
                // value list must stay the same length when a column is added.
                strB.Append("INSERT INTO tab_config(codigo,empresa,diretorio,usuario,senha,[Banco de Dados],Bd_Config,");
                strB.Append("impressora_pedido,impressora_notas,impressora_estoquista,impressora_fatura,impressora_orcamento,");
                strB.Append("impressora_boleto_venda,conexao_filial,tipo_bd,caixa,tipo_sabre,tinta_pedido,porta,master,imp_codigo_barra,");
                strB.Append("impressora_nota_servico,caixa_faturamento,fundo_personalizado,tipo_conexao,impressora_padrao,jato_tinta_padrao,");
                strB.Append("impressao_pdf,utiliza_frente_caixa,tinta_impressora_or,impressora_nfce_padrao,envia_direto_impressora_nfce)");
                strB.Append(" VALUES(");
                strB.Append("?,");
                strB.Append("?,");
                strB.Append("?,");
                strB.Append("?,");
                strB.Append("?,");
                strB.Append("?,");
                // Columns not taken from the definition get literal values: Bd_Config gets this
                // fixed text, and the six impressora_* columns after it get 0.
                strB.Append("'" + "configuração" + "',"); //é fixo
                strB.Append("0,0,0,0,0,0,");
                // This ? fills conexao_filial, which is bound below to Identificador a second
                // time.
                strB.Append("?,");
                strB.Append("3,1,1,0,");
                strB.Append("?,");
                // Master and TipoConexao are written into the SQL text through ToString rather
                // than bound as parameters, so their text must be a valid literal for those
                // columns.
                strB.Append(definicao.Master.ToString() + ",");
                strB.Append("0,0,0,0,");
                strB.Append(definicao.TipoConexao.ToString() + ",");
                // Seven zeros fill the remaining columns, from impressora_padrao to
                // envia_direto_impressora_nfce.
                strB.Append("0,0,0,0,0,0,0)");

                OleDbCommand myCommand = new OleDbCommand(strB.ToString(), myConnection);
                myCommand.Parameters.AddWithValue("?", definicao.Identificador ?? "");
                myCommand.Parameters.AddWithValue("?", definicao.Descricao ?? "");
                myCommand.Parameters.AddWithValue("?", definicao.Servidor ?? "");
                myCommand.Parameters.AddWithValue("?", definicao.Usuario ?? "");
                // The password is stored as Kriptografiar's output, not as typed, and a null
                // result is stored as empty text.
                myCommand.Parameters.AddWithValue("?", UtilitarioCriptografia.Kriptografiar(definicao.Senha) ?? "");
                // Drops the last four characters of BaseDados, so a 10-character value keeps its
                // first 6. A null value or one shorter than four characters throws, and the catch
                // turns that into a failed Retorno.
                myCommand.Parameters.AddWithValue("?", definicao.BaseDados.Substring(0, definicao.BaseDados.Length - 4));
                myCommand.Parameters.AddWithValue("?", definicao.Identificador ?? "");
                myCommand.Parameters.AddWithValue("?", definicao.Porta ?? "");
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                return new Retorno(true);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        public Retorno AlterarDefinicao(DefinicaoConexao definicao)
        {
            try
            {
                OleDbConnection myConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\Sabre\\configuração.mdb");
                StringBuilder strB = new StringBuilder();
                strB.Append("UPDATE tab_config SET ");
                strB.Append(" empresa = ?,");
                strB.Append(" diretorio = ?,");
                strB.Append(" usuario = ?,");
                strB.Append(" senha = ?,");
                strB.Append(" [Banco de Dados] = ?,");
                strB.Append(" porta = ?,");
                strB.Append(" master = " + definicao.Master.ToString() + ",");
                strB.Append(" tipo_conexao = " + definicao.TipoConexao.ToString());
                // WHERE codigo is the last ?, so Identificador is bound last below. If no row has
                // that code, the update changes nothing and still returns success.
                strB.Append(" WHERE codigo = ?");
                OleDbCommand myCommand = new OleDbCommand(strB.ToString(), myConnection);
                myCommand.Parameters.AddWithValue("?", definicao.Descricao ?? "");
                myCommand.Parameters.AddWithValue("?", definicao.Servidor ?? "");
                myCommand.Parameters.AddWithValue("?", definicao.Usuario ?? "");
                myCommand.Parameters.AddWithValue("?", UtilitarioCriptografia.Kriptografiar(definicao.Senha) ?? "");
                myCommand.Parameters.AddWithValue("?", definicao.BaseDados.Substring(0, definicao.BaseDados.Length - 4));
                myCommand.Parameters.AddWithValue("?", definicao.Porta ?? "");
                myCommand.Parameters.AddWithValue("?", definicao.Identificador ?? "");
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                return new Retorno(true);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        public Retorno ExcluirDefinicao(string identificador)
        {
            try
            {
                OleDbConnection myConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\Sabre\\configuração.mdb");
                // A null identificador becomes empty text. Deleting a code that does not exist
                // affects no rows and still reports success.
                OleDbCommand myCommand = new OleDbCommand("DELETE FROM tab_config WHERE codigo = ?", myConnection);
                myCommand.Parameters.AddWithValue("?", identificador ?? "");
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                return new Retorno(true);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        /// <summary>
        /// Returns true when at least one row has the code. Any failure, such as the file or table
        /// being unreachable, yields false, which CriarDefinicao then reads as a missing row and
        /// answers with an insert.
        /// </summary>
        public bool VerificarConexaoMDB(string identificador)
        {
            try
            {
                OleDbConnection myConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\Sabre\\configuração.mdb");
                OleDbCommand myCommand = new OleDbCommand("SELECT * FROM tab_config WHERE codigo = ?", myConnection);
                myCommand.Parameters.AddWithValue("?", identificador ?? "");
                myConnection.Open();
                OleDbDataReader myReader = myCommand.ExecuteReader();
                bool existe = myReader.Read();
                myConnection.Close();
                return existe;
            }
            catch
            {
                return false;
            }
        }

        public string ObterParametroMDB(string identificador, string parametro)
        {
            try
            {
                OleDbConnection myConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\Sabre\\configuração.mdb");
                // parametro is placed in the SQL text as the selected column expression, so it
                // must name a column of tab_config. The alias lets the value be read at index 0.
                OleDbCommand myCommand = new OleDbCommand("SELECT " + parametro + " AS parametro FROM tab_config WHERE codigo = ?", myConnection);
                myCommand.Parameters.AddWithValue("?", identificador ?? "");
                myConnection.Open();
                OleDbDataReader myReader = myCommand.ExecuteReader();

                if (myReader.Read())
                {
                    // ToString turns a database null into an empty string, so callers cannot tell
                    // a null column from an empty one.
                    string result = myReader.GetValue(0).ToString();
                    myReader.Close();
                    myConnection.Close();
                    return result;
                }
                // Both a missing row and any exception give an empty string.
                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Runs the same query as VerificarConexaoMDB, but this version closes the reader before
        /// the connection when a row is found.
        /// </summary>
        public bool VerificarExistenciaConexao(string identificador)
        {
            try
            {
                OleDbConnection myConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\Sabre\\configuração.mdb");
                OleDbCommand myCommand = new OleDbCommand("SELECT * FROM tab_config WHERE codigo = ?", myConnection);
                myCommand.Parameters.AddWithValue("?", identificador ?? "");
                myConnection.Open();
                OleDbDataReader myReader = myCommand.ExecuteReader();

                if (myReader.Read())
                {
                    myReader.Close();
                    myConnection.Close();
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
