/*
 * Keeps a licence-server record (address, database, port, user, password) in the pozwolenie table
 * of Config.db. Each field passes through encryptText before it is stored and through decryptText
 * after it is read. CriarTabela creates the table and seeds it with default values.
 * AtualizarServidorLicencas inserts the record or overwrites it, depending on whether the table
 * already has rows, and ObterServidorLicencas reads the first row back.
 */
namespace ZennoVio.FachadaPersistencia.Mapeadores.Configuração
{
    using System.Data;
    using System.Text;
    using SabreFramework.DominioProblema;
    using ZennoVio.DominioProblema.Entidades;
    using ZennoVio.Utilitarios;

    public class MapeadorServidorLicencas : MapeadorSQLite
    {
        public void CriarTabela()
        {
            try
            {
                StringBuilder strB = new StringBuilder();
                strB.Append("CREATE TABLE pozwolenie ( ");
                strB.Append(" pk_pozwolenie INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,");
                strB.Append(" lokalizacja TEXT NOT NULL,");
                strB.Append(" danych TEXT NOT NULL,");
                strB.Append(" drzwi TEXT NOT NULL,");
                strB.Append(" uzytkownik TEXT NOT NULL,");
                strB.Append(" haslo TEXT NOT NULL);");

                // CREATE TABLE fails when the table already exists, so Status is false and the
                // defaults are seeded only when the table is first created.
                Retorno ret = ExecutarComando(strB.ToString());

                if (ret.Status)
                {
                    ServidorLicencas servidor = new ServidorLicencas();
                    servidor.BaseDados = "sabre_001";
                    // The licence server is a setting (ServidorLicencas), this machine by default.
                    servidor.Servidor = System.Configuration.ConfigurationManager.AppSettings["ServidorLicencas"] ?? "127.0.0.1";
                    servidor.Porta = "9058";
                    servidor.Usuario = "ADMIN";
                    servidor.Senha = "<SENHA_SERVIDOR_LICENCAS>";
                    this.InserirServidorLicencas(servidor);
                }
            }
            catch { }
        }
        private Retorno InserirServidorLicencas(ServidorLicencas servidor)
        {
            // The values below must follow this column order.
            string campos = "lokalizacja,danych,drzwi,uzytkownik,haslo";
            StringBuilder strB = new StringBuilder();
            // Each value is encrypted and then wrapped in single quotes directly in the SQL text.
            strB.Append("'" + UtilitarioCriptografia.encryptText(servidor.Servidor) + "',");
            strB.Append("'" + UtilitarioCriptografia.encryptText(servidor.BaseDados) + "',");
            strB.Append("'" + UtilitarioCriptografia.encryptText(servidor.Porta) + "',");
            strB.Append("'" + UtilitarioCriptografia.encryptText(servidor.Usuario) + "',");
            strB.Append("'" + UtilitarioCriptografia.encryptText(servidor.Senha) + "'");
            return ExecutarComando("INSERT INTO pozwolenie(" + campos + ") VALUES(" + strB.ToString() + ")");
        }
        private Retorno AlterarServidorLicencas(ServidorLicencas servidor)
        {
            StringBuilder strB = new StringBuilder();
            strB.Append("lokalizacja = '" + UtilitarioCriptografia.encryptText(servidor.Servidor) + "',");
            strB.Append("danych = '" + UtilitarioCriptografia.encryptText(servidor.BaseDados) + "',");
            strB.Append("drzwi = '" + UtilitarioCriptografia.encryptText(servidor.Porta) + "',");
            strB.Append("uzytkownik = '" + UtilitarioCriptografia.encryptText(servidor.Usuario) + "',");
            strB.Append("haslo = '" + UtilitarioCriptografia.encryptText(servidor.Senha) + "'");
            // With no WHERE clause, every row of pozwolenie gets these values, which keeps the
            // table to one logical record.
            return ExecutarComando("UPDATE pozwolenie SET " + strB.ToString());
        }
        public Retorno AtualizarServidorLicencas(ServidorLicencas servidor)
        {
            // The table must already exist. ExecutarConsulta returns null when the query fails,
            // and Count is read here without a null check.
            DataRowCollection rows = ExecutarConsulta("SELECT * FROM pozwolenie");
            if (rows.Count > 0)
            {
                return this.AlterarServidorLicencas(servidor);
            }
            else
            {
                return this.InserirServidorLicencas(servidor);
            }
        }
        public ServidorLicencas ObterServidorLicencas()
        {
            ServidorLicencas servidor = new ServidorLicencas();
            DataRowCollection rows = ExecutarConsulta("SELECT * FROM pozwolenie");
            // With no rows, a fresh ServidorLicencas is returned with its properties left unset.
            // If there are several rows, only the first is read.
            if (rows.Count > 0)
            {
                // Stored values are read back through decryptText, so they must be in the form
                // that encryptText writes.
                servidor.Servidor = UtilitarioCriptografia.decryptText(rows[0]["lokalizacja"].ToString());
                servidor.BaseDados = UtilitarioCriptografia.decryptText(rows[0]["danych"].ToString());
                servidor.Porta = UtilitarioCriptografia.decryptText(rows[0]["drzwi"].ToString());
                servidor.Usuario = UtilitarioCriptografia.decryptText(rows[0]["uzytkownik"].ToString());
                servidor.Senha = UtilitarioCriptografia.decryptText(rows[0]["haslo"].ToString());
            }
            return servidor;
        }
    }
}
