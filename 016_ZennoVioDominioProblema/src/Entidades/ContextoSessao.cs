/*
 * Keeps the current login, a license flag, the database connection and the database version in
 * static properties, so a single value is shared by the whole process. Two helpers work on that
 * state: one resets the session and one tests whether the connection is open.
 */
using System.Data;
using System.Data.Common;

namespace ZennoVio.DominioProblema.Entidades
{
    public abstract class ContextoSessao
    {
        public static Login Login { get; set; }
        public static bool LicencaValida { get; set; }
        public static DbConnection Conexao { get; set; }
        public static double VersaoBancoDados { get; set; }

        /// <summary>
        /// Clears the login, sets LicencaValida to true and closes an open connection before
        /// dropping it. If Close throws, the method returns false with Login already null but
        /// Conexao still set.
        /// </summary>
        public static bool LimparSessao()
        {
            try
            {
                Login = null;
                LicencaValida = true;
                if (Conexao != null && Conexao.State == ConnectionState.Open)
                {
                    Conexao.Close();
                }
                Conexao = null;
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// True only when a connection exists and its state is Open; a Broken, Closed or Connecting
        /// connection counts as inactive.
        /// </summary>
        public static bool VerificarConexaoAtiva()
        {
            if (Conexao == null)
                return false;
            else
                return Conexao.State == ConnectionState.Open;
        }
    }
}
