/*
 * Handles the login-side database work on top of the PostgreSQL base mapper: opening and reopening
 * the session connection, checking user name, password and permissions, reading license state, and
 * logging. ObterLicencasAtualizadasServidor synchronizes licenses. It opens a connection to the
 * license server, starts a transaction there and one on the session connection, and reads the
 * client's license by company tax number. It then rewrites the local sysinfo and cadastro_modulos
 * data, replaces the server's machine registrations, and commits or rolls back both transactions
 * together. License values are stored encrypted with Kriptografiar and read back with
 * Deskriptografar.
 */
#region USING'S
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ZennoVio.DominioProblema.Entidades;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.Utilitarios;
using System.Data.Common;
using System.Security.Cryptography;
#endregion

namespace ZennoVio.FachadaPersistencia.Mapeadores.Configuração
{
    public class MapeadorLogin : MapeadorPostgreSQL
    {
        #region MÉTODOS ESPECÍFICOS
        /// <summary>
        /// Tenta a conexão com o banco de dados
        /// </summary>
        /// <param name="definicao">Representa a definição de conexão</param>
        /// <returns></returns>
        public Retorno ConectarBancoDados(DefinicaoConexao definicao)
        {
            return this.AbrirConexao(definicao);
        }
        /// <summary>
        /// The current session connection is closed before a new one is opened with the database
        /// definition saved in the session login. Any failure is returned as a failed Retorno.
        /// </summary>
        public Retorno ReconectarBancoDados()
        {
            try
            {
                ContextoSessao.Conexao.Close();
                Retorno ret = this.AbrirConexao(ContextoSessao.Login.BancoDados);
                return ret;
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can be placed inside a quoted SQL literal: O'Neil
        /// becomes O''Neil. Null stays null, and concatenating it produces an empty literal ''.
        /// </summary>
        private static String EscaparTexto(String valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public Retorno VerificarLogin(Login login)
        {
            DataRowCollection retSql;
            try
            {
                retSql = ExecutarConsulta("SELECT * FROM usuario WHERE nome = '" + EscaparTexto(login.Usuario) + "'");

                Retorno ret;
                if (retSql.Count > 0)
                {
                    // Only the first matching row is checked. Users whose inativo value is not 0
                    // are rejected before the password is compared.
                    if (Int32.Parse(retSql[0]["inativo"].ToString()) == 0) // Usuário não for inativos
                    {
                        // The stored password is decrypted and compared with the plain password
                        // that was typed, as an exact string comparison. On success the user's
                        // codigo is returned in CodigoRegistro.
                        if (login.Senha == UtilitarioCriptografia.Deskriptografar(retSql[0]["senha"].ToString())) // Valida a senha do usuário
                        {
                            ret = new Retorno(true);
                            ret.CodigoRegistro = Int64.Parse(retSql[0]["codigo"].ToString());
                        }
                        else
                        {
                            ret = new Retorno(false, "Senha incorreta!");
                        }
                    }
                    else
                    {
                        ret = new Retorno(false, "Usuário informado esta inativo!");
                    }
                }
                else
                {
                    ret = new Retorno(false, "Usuário informado não existe!");
                }
                return ret;
            }
            catch (Exception ex)
            {
                // Unexpected errors, such as a non-numeric inativo or codigo, are returned with a
                // "Verificar Login: " prefix instead of being thrown.
                return new Retorno(false, "Verificar Login: " + ex.Message);
            }
        }

        /// <summary>
        /// Metodo responsavel por retornar os usuario ativos do sistema
        /// </summary>
        /// <returns></returns>
        public List<Login> ObterUsuarios()
        {
            List<Login> lstLogins = new List<Login>();

            // There is no try here, so query errors and a non-numeric tipo_de_acesso throw to the
            // caller.
            DataRowCollection dado = ExecutarConsulta("SELECT codigo, nome, tipo_de_acesso FROM usuario WHERE inativo = 0");

            foreach (DataRow dr in dado)
            {
                Login login = new Login();
                login.CodigoUsuario = dr["codigo"].ToString();
                login.Usuario = dr["nome"].ToString();
                login.NivelUsuario = Int64.Parse(dr["tipo_de_acesso"].ToString());

                lstLogins.Add(login);
            }

            return lstLogins;
        }

        /// <summary>
        /// Verifica se dentro do período da licença com base na data atual
        /// </summary>
        /// <returns></returns>
        public bool VerificarValidadeLicenca()
        {
            Boolean ret = false;
            DataRowCollection dado = ExecutarConsulta("SELECT sysdate2 FROM sysinfo");
            if (dado.Count > 0)
            {
                // sysdate2 holds an encrypted date string. It is parsed with the current culture,
                // the same culture that ToShortDateString uses when AtualizarLicencasMaquinas
                // writes it. The license is valid up to and including that moment. An empty
                // sysinfo table counts as invalid.
                DateTime dtIni = DateTime.Parse(UtilitarioCriptografia.Deskriptografar(dado[0]["sysdate2"].ToString()));
                ret = DateTime.Now <= dtIni;
            }

            return ret;
        }

        /// <summary>
        /// Retona as licenças dos módulos cadastrados numa lista de entidades LicencaModulo
        /// </summary>
        /// <returns></returns>
        public List<LicencaModulo> ObterLicencas()
        {
            List<LicencaModulo> lstLicencas = new List<LicencaModulo>();

            // When the license is invalid the list is empty. When it is valid the list always has
            // at least one entry.
            if (this.VerificarValidadeLicenca())
            {
                DataRowCollection dado = ExecutarConsulta("SELECT * FROM cadastro_modulos WHERE id_cliente <> 0");

                foreach (DataRow dr in dado)
                {
                    LicencaModulo lic = new LicencaModulo();
                    lic.IdCliente = Int64.Parse(dr["id_cliente"].ToString());
                    // codigo_modulo is stored encrypted and decrypts to the numeric value of
                    // EModulo.
                    lic.Modulo = (EModulo)Int32.Parse(UtilitarioCriptografia.Deskriptografar(dr["codigo_modulo"].ToString()));
                    lic.Quantidade = Int64.Parse(dr["quantidade_licencas"].ToString());

                    lstLicencas.Add(lic);
                }


                // A valid license with no module rows yields one placeholder entry with client,
                // module and quantity all 0.
                if (lstLicencas.Count == 0)
                {
                    LicencaModulo l = new LicencaModulo();
                    l.IdCliente = 0;
                    l.Modulo = 0;
                    l.Quantidade = 0;

                    lstLicencas.Add(l);
                }

            }

            return lstLicencas;
        }
        public Boolean VerificarPermissaoDefinicoes(String usuario)
        {
            // Access is granted only if this user has a menu row named exactly 'Definições de
            // Atualização'.
            DataRowCollection dado = ExecutarConsulta("SELECT * FROM menu AS m INNER JOIN usuario AS u ON m.usuario = u.codigo WHERE u.nome = '" + EscaparTexto(usuario) + "' AND m.nome = 'Definições de Atualização'");
            if (dado.Count > 0)
                return true;
            else
                return false;
        }
        public Boolean VerificarPermissaoLembrarSenha(String usuario)
        {
            DataRowCollection dado = ExecutarConsulta("SELECT tipo_de_acesso FROM usuario WHERE nome = '" + EscaparTexto(usuario) + "'");
            if (dado.Count > 0)
            {
                // os níveis que acessam os menus são: 1, 2, 3, 4 e 5.
                return Int32.Parse(dado[0]["tipo_de_acesso"].ToString()) < 6 ? true : false;
            }
            else
                return false;
        }

        /// <summary>
        /// Verifica se a conexão atual com o banco de dados está funcionando
        /// </summary>
        /// <returns></returns>
        public Boolean VerificarConexao()
        {
            try
            {
                // Any exception from the trivial query is taken to mean the connection is not
                // working.
                DataRowCollection dado = ExecutarConsulta("SELECT 1");
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a definition from the license server settings stored through
        /// MapeadorServidorLicencas and obtains a connection to it from the base mapper. Only the
        /// five connection fields are filled.
        /// </summary>
        private DbConnection ObterConexaoSabre()
        {
            ServidorLicencas srv = new MapeadorServidorLicencas().ObterServidorLicencas();
            DefinicaoConexao conex = new DefinicaoConexao();
            conex.BaseDados = srv.BaseDados;
            conex.Porta = srv.Porta;
            conex.Servidor = srv.Servidor;
            conex.Usuario = srv.Usuario;
            conex.Senha = srv.Senha;
            return base.ObterConexao(conex);
        }
        /// <summary>
        /// recupera os dados relacionados as licenças para atualizar os dados na MDB
        /// </summary>
        /// <returns></returns>
        private LicencaEmpresa ObterLicencaServidor(DbConnection conexaoSabre)
        {
            try
            {
                LicencaEmpresa ret = new LicencaEmpresa();
                // busca o cnpj do cliente
                DataRowCollection rSql, rSqlServ;
                // The local company row whose codigo equals the session's database identifier
                // supplies the tax number (cgc). The license server is searched by that number.
                rSql = ExecutarConsulta("SELECT cgc FROM empresas WHERE codigo = '" + ContextoSessao.Login.BancoDados.Identificador + "'");
                String cnpj = rSql[0]["cgc"].ToString();

                // busca os dados da licença no servidor sabre
                rSqlServ = ExecutarConsulta("SELECT * FROM cadastro_licencas WHERE cgc = '" + cnpj + "'", conexaoSabre);
                // If the server has no row, the object is returned with its fields unset. Any
                // exception, for example no local company row or a value that cannot be parsed,
                // makes the method return null.
                if (rSqlServ.Count > 0) // caso exista licença(s) do cliente no servidor sabre
                {

                    ret.IdEmpresa = Int64.Parse(rSqlServ[0]["Id_cliente"].ToString());
                    ret.NumeroLicencas = Int64.Parse(rSqlServ[0]["Numero_Licencas"].ToString());
                    ret.AcessosExternos = Int64.Parse(rSqlServ[0]["numero_acessos_externos"].ToString());
                    ret.DataInicio = DateTime.Parse(rSqlServ[0]["data_inicio"].ToString());
                    ret.DataFim = DateTime.Parse(rSqlServ[0]["data_bloqueio"].ToString());
                    // The license is released when the block date has not yet passed, counting the
                    // current moment.
                    ret.Liberado = ret.DataFim >= DateTime.Now;
                    // fim do IF
                }
                return ret;
            }
            catch
            {

                return null;
            }
        }

        ///Metodo responsavel por atualizar as licenças das máquinas
        private Retorno AtualizarLicencasMaquinas(LicencaEmpresa licenca)
        {
            try
            {
                StringBuilder comando = new StringBuilder();
                // The UPDATE has no WHERE clause, so every sysinfo row receives the same license
                // values. syslib is set to L when released and M otherwise.
                comando.Append("UPDATE sysinfo SET ");
                comando.Append("sysdate = '" + UtilitarioCriptografia.Kriptografiar(licenca.DataInicio.ToShortDateString()) + "',");
                comando.Append("syslib = '" + (licenca.Liberado ? "L" : "M") + "',");
                comando.Append("sysdate2 = '" + UtilitarioCriptografia.Kriptografiar(licenca.DataFim.ToShortDateString()) + "',");
                comando.Append("numero_licencas = '" + UtilitarioCriptografia.Kriptografiar(licenca.NumeroLicencas.ToString()) + "',");
                comando.Append("numero_acessosexternos = '" + UtilitarioCriptografia.Kriptografiar(licenca.AcessosExternos.ToString()) + "'");

                return ExecutarComando(comando.ToString());
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }


        }

        /// Metodo responsavel por atualizar a licença das máquinas do cliente log
        private Retorno AtualizarLicencasMaquinaServidor(DbConnection conexaoSabre, Int64 idEmpresa)
        {
            try
            {
                //DELETA TODOS OS ACESSOS ANTIGOS...
                Retorno ret = ExecutarComando("DELETE FROM cadastro_registro_licencas WHERE id_cliente = '" + idEmpresa.ToString() + "'", conexaoSabre);
                if (!ret.Status)
                    return ret;
                //ADICIONA OS ACESSOS NOVOS..
                String basecp = "INSERT INTO cadastro_registro_licencas(id_cliente, registro_licenca, tipo_estacao, tipo_acesso) VALUES('"
                                + idEmpresa.ToString() + "','";

                DataRowCollection dado = ExecutarConsulta("SELECT * FROM sysinfo");
                foreach (DataRow r in dado)
                {
                    // Each local machine is registered by its mac_address with station type '1'
                    // and its own access type.
                    ret = ExecutarComando(basecp + r["mac_address"].ToString() + "','1','" + r["tipo_acesso"].ToString() + "')", conexaoSabre);
                    if (!ret.Status)
                        return ret;
                }
                return new Retorno(true);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        /// <summary>
        /// Método responsavel por atualizar as licenças dos módulos
        /// </summary>
        /// <param name="licenca"></param>
        /// <returns></returns>
        private Retorno AtualizarLicencasModulos(DbConnection conexaoSabre, LicencaEmpresa licenca)
        {
            try
            {
                //DELETA OS MÓDULOS JÁ EXISTENTES...
                String basecp = "INSERT INTO cadastro_modulos(id_cliente,codigo_modulo,nome_modulo,quantidade_licencas) VALUES(" + licenca.IdEmpresa.ToString() + ",";

                // The module rows are read from the license server before the local rows are
                // deleted, so the copy is built from the server's data. The pocket license count
                // comes from a LEFT JOIN and can be DBNull.
                DataRowCollection dado = ExecutarConsulta("SELECT CM.*,CL.numero_licenca_pocket FROM cadastro_modulos CM LEFT JOIN cadastro_licencas CL ON CL.id_cliente = CM.id_cliente WHERE CM.id_cliente = " + licenca.IdEmpresa.ToString(), conexaoSabre);

                Retorno ret = ExecutarComando("DELETE FROM cadastro_modulos WHERE id_cliente = " + licenca.IdEmpresa.ToString());
                if (!ret.Status)
                    return ret;

                foreach (DataRow r in dado)
                {
                    StringBuilder scmd = new StringBuilder();
                    Int32 pocket = 0;
                    // The code comparison uses the server's plain codigo_modulo, before it is
                    // encrypted for the local table. Only code "8" carries a pocket count; every
                    // other module writes 0 as the fourth value.
                    if (r["codigo_modulo"].ToString() == "8")
                    {
                        if (r["numero_licenca_pocket"] != null && r["numero_licenca_pocket"] != DBNull.Value)
                            pocket = Int32.Parse(r["numero_licenca_pocket"].ToString());
                    }
                    scmd.Append(basecp);
                    scmd.Append("'" + UtilitarioCriptografia.Kriptografiar(r["codigo_modulo"].ToString()) + "',");
                    scmd.Append("'" + UtilitarioCriptografia.Kriptografiar(r["nome_modulo"].ToString()) + "',");
                    scmd.Append(pocket.ToString() + ")");
                    ret = ExecutarComando(scmd.ToString());
                    if (!ret.Status)
                        return ret;
                }

                return new Retorno(true);
            }
            catch (Exception e)
            {
                return new Retorno(false, e.Message);
            }

        }

        public Retorno ObterLicencasAtualizadasServidor()
        {
            //cria a conexão com o servidor de licenças
            DbConnection conexaoSabre = this.ObterConexaoSabre();
            // Both transactions start before any reads or writes. Each exit path below either
            // commits both or rolls back both, and the local transaction is always handled first.
            DbTransaction tsLocal = ContextoSessao.Conexao.BeginTransaction();
            DbTransaction tsServidor = conexaoSabre.BeginTransaction();

            LicencaEmpresa licenca = this.ObterLicencaServidor(conexaoSabre);

            // Caso não exista licença no servidor atualiza 'verifica_bd' na tabela 'empresa' e retorna o Retorno(true)
            if (licenca == null || licenca.IdEmpresa == 0)
            {
                this.ExecutarComando("UPDATE empresas SET verifica_bd = '" + DateTime.Now.ToString("yyyy-MM-dd") + "' WHERE codigo = " + ContextoSessao.Login.BancoDados.Identificador);
                tsLocal.Commit();
                tsServidor.Commit();
                return new Retorno(true);
            }

            // The three updates run in order: local sysinfo, then server machine registrations,
            // then local modules. The first failure rolls back both transactions and returns its
            // Retorno.
            Retorno ret = this.AtualizarLicencasMaquinas(licenca);
            if (!ret.Status)
            {
                tsLocal.Rollback();
                tsServidor.Rollback();
                return ret;
            }

            ret = this.AtualizarLicencasMaquinaServidor(conexaoSabre, licenca.IdEmpresa);
            if (!ret.Status)
            {
                tsLocal.Rollback();
                tsServidor.Rollback();
                return ret;
            }

            ret = this.AtualizarLicencasModulos(conexaoSabre, licenca);
            if (!ret.Status)
            {
                tsLocal.Rollback();
                tsServidor.Rollback();
            }
            else
            {
                // verifica_bd is set to today only after all three steps have succeeded, just
                // before both commits.
                this.ExecutarComando("UPDATE empresas SET verifica_bd = '" + DateTime.Now.ToString("yyyy-MM-dd") + "' WHERE codigo = " + ContextoSessao.Login.BancoDados.Identificador);
                tsLocal.Commit();
                tsServidor.Commit();
            }

            return ret;
        }

        public DateTime ObterDataVerificacaoLicenca()
        {
            try
            {
                DataRowCollection dado = ExecutarConsulta("SELECT verifica_bd FROM empresas WHERE codigo = " + ContextoSessao.Login.BancoDados.Identificador);
                // A DBNull value turns into an empty string, which makes DateTime.Parse throw.
                // That case, no row, and the text "0" all return DateTime.MinValue, the default
                // DateTime.
                if (dado.Count > 0 && dado[0]["verifica_bd"] != null && dado[0]["verifica_bd"].ToString() != "0")
                {
                    return DateTime.Parse(dado[0]["verifica_bd"].ToString());
                }
                return new DateTime();
            }
            catch
            {
                return new DateTime();
            }
        }

        public void PreencherVersaoBancoDados()
        {
            DataRowCollection dado = this.ExecutarConsulta("SELECT version();");
            if (dado.Count > 0)
            {
                // PostgreSQL 9.2b2, compiled by Visual C++ version 1600, 32-bit 
                ContextoSessao.VersaoBancoDados = (double)Int32.Parse(dado[0]["version"].ToString().Replace("PostgreSQL ", "").Split('.')[0]);
            }
        }

        public Retorno LancarLogSenhas(String mensagem)
        {


            String fields = "data,hora,codigo_usuario,nome_usuario,historico,tela,observacoes,outros";
            StringBuilder values = new StringBuilder();
            values.Append("'" + DateTime.Now.ToString("yyyy-MM-dd") + "',");
            values.Append("'" + DateTime.Now.ToString("yyyy-MM-dd") + "',");
            // The user's codigo is looked up by name in a subquery within the same INSERT. The
            // fixed values fill the screen, notes and other columns.
            values.Append("(select codigo from usuario where nome = '" + EscaparTexto(ContextoSessao.Login.Usuario) + "'),");
            values.Append("'" + EscaparTexto(ContextoSessao.Login.Usuario) + "',");
            values.Append("'" + EscaparTexto(mensagem) + "','SLauncher','SLauncher','NF'");

            return this.ExecutarComando("INSERT INTO log_senhas(" + fields + ") VALUES(" + values.ToString() + ")");
        }
        #endregion
    }
}
