/*
 * Reads and writes per-user permission grants, stored as rows in tb_permissao_usuario that each
 * link a user, a functionality and a release. Reading builds a tree. ObterDefinicaoUsuario loads
 * an active user, ObtenhaGrupoPermissoesUsuario lists every group, and each group gets its
 * functionalities from ObterPermissoesFuncionalidadesUsuario. Each functionality then gets the
 * full list of releases, with a Status flag saying whether the user holds that grant.
 * SalvarDefinicao walks the same tree back and inserts or deletes rows to match each Status, so it
 * expects a tree shaped like the one the readers produce. Query errors are caught and turned into
 * false, default or partial results.
 */
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Seguranca.Autenticacao;
using ZennoVio.DominioProblema.Configurações;
using ZennoVio.DominioProblema.Enumeradores;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Configurações
{
    /// <summary>
    /// Builds each SQL statement as text and runs it through the inherited ObtenhaComando, either
    /// reading rows with ObtenhaCursor or writing with Execute.
    /// </summary>
    public class MapeadorPermissoesUsuario : MapeadorAbstrato
    {
        /// <summary>
        /// Brings stored grants in line with the Status flags in the tree. A release with Status
        /// true and no stored grant gets an INSERT. A release with Status false gets a DELETE,
        /// which removes nothing if no row was stored. A release already granted and still true is
        /// skipped. Returns false at the first statement that throws, and statements run before it
        /// stay applied; returns true once every release has been visited.
        /// </summary>
        public bool SalvarDefinicao(DefinicaoUsuario usuario)
        {
            foreach (GrupoPermissoes grupo in usuario.GrupoPermissoes)
            {
                foreach (PermissaoFuncionalidades permissaoFuncionalidades in grupo.PermissaoFuncionalidades)
                {
                    foreach (PermissaoLiberacoes permissaoLiberacoes in permissaoFuncionalidades.PermissaoLiberacoes)
                    {
                        var Campos = new StringBuilder();
                        var Valores = new StringBuilder();
                        var Cmd = new StringBuilder();

                        // The existence check goes by enum values (eFuncionalidade, eLiberacao)
                        // through ObterPermissaoUsuario, while the row written uses the database
                        // codes; a lookup error counts as not granted.
                        bool Inserir = !ObterPermissaoUsuario(usuario.Codigo, permissaoFuncionalidades.eFuncionalidade, permissaoLiberacoes.eLiberacao) && permissaoLiberacoes.Status;

                        if (Inserir)
                        {
                            Campos.Append("pk_codigo, fk_usuario, fk_funcionalidade, fk_liberacao");
                            // The key is max(pk_codigo)+1, read again before each insert, so each
                            // insert in the loop sees the row written by the previous one: with a
                            // max of 41 the first insert uses 42 and the next uses 43.
                            Valores.Append(ProximoIdPermissaoUsuario().ToString() + ", ");
                            Valores.Append(usuario.Codigo.ToString() + ", ");
                            Valores.Append(permissaoFuncionalidades.Codigo.ToString() + ", ");
                            Valores.Append(permissaoLiberacoes.Codigo);

                            Cmd.Append("INSERT INTO tb_permissao_usuario (");
                            Cmd.Append(Campos + ")VALUES(");
                            Cmd.Append(Valores + ");");
                        }
                        else if (!permissaoLiberacoes.Status)
                        {
                            Cmd.Append("DELETE FROM tb_permissao_usuario WHERE fk_usuario = " + usuario.Codigo.ToString() + " ");
                            Cmd.Append("AND fk_funcionalidade = " + permissaoFuncionalidades.Codigo.ToString() + " ");
                            Cmd.Append("AND fk_liberacao = " + permissaoLiberacoes.Codigo.ToString() + " ");
                        }
                        // Empty when the grant is already stored and Status is true, so there is
                        // nothing to run.
                        if (Cmd.Length == 0)
                            continue;
                        try
                        {
                            var ret = ObtenhaComando(Cmd.ToString()).Execute();
                        }
                        catch
                        {
                            return false;
                        }

                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Returns one more than the largest pk_codigo; coalesce makes an empty table give 0+1 = 1,
        /// and a missing row or any query error also yields 1.
        /// </summary>
        private long ProximoIdPermissaoUsuario()
        {
            var Cmd = new StringBuilder();
            Cmd.Append("select coalesce(max(pk_codigo),0) as codigo from tb_permissao_usuario ");
            try
            {
                var Cursor = ObtenhaComando(Cmd.ToString()).ObtenhaCursor();
                if (Cursor.Proximo())
                    return Cursor.ObtenhaLongo("codigo") + 1;
                return 1;
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// Loads an active user (inativo = 0) by code together with its full permission tree. When
        /// no such user exists or the query fails, the returned object keeps its constructor
        /// defaults and GrupoPermissoes is not assigned here.
        /// </summary>
        public DefinicaoUsuario ObterDefinicaoUsuario(long Codigo)
        {
            DefinicaoUsuario Ret = new DefinicaoUsuario();

            var Cmd = new StringBuilder();
            Cmd.Append("select codigo, nome from usuario ");
            Cmd.Append("where codigo = " + Codigo.ToString() + " ");
            Cmd.Append(" and inativo = 0");

            try
            {
                var Cursor = ObtenhaComando(Cmd.ToString()).ObtenhaCursor();

                if (Cursor.Proximo())
                {
                    Ret.Codigo = Cursor.ObtenhaLongo("codigo");
                    Ret.Nome = Cursor.ObtenhaString("nome");
                    Ret.GrupoPermissoes = ObtenhaGrupoPermissoesUsuario(Codigo);
                }
            }
            catch
            {
                return Ret;
            }


            return Ret;
        }

        /// <summary>
        /// True only when a row matches the code and the password text, with inativo = 0; no match
        /// and any query error both give false. Single quotes in the password are doubled so they
        /// stay inside the SQL literal, and a null password is replaced by an empty string before
        /// comparison.
        /// </summary>
        public bool ValidarAutenticacaoUsuario(DefinicaoUsuario usuario)
        {
            DefinicaoUsuario Ret = new DefinicaoUsuario();

            var Cmd = new StringBuilder();
            Cmd.Append("select codigo, nome from usuario ");
            Cmd.Append("where codigo = " + usuario.Codigo.ToString() + " ");
            Cmd.Append("and senha = '" + (usuario.Senha ?? string.Empty).Replace("'", "''") + "' ");
            Cmd.Append(" and inativo = 0");

            try
            {
                var Cursor = ObtenhaComando(Cmd.ToString()).ObtenhaCursor();
                if (Cursor.Proximo())
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Lists every row of tb_permissao_grupo in code order regardless of user, filling each
        /// group's functionalities for that user, so groups appear even when the user holds no
        /// grants. If reading fails midway, the groups read so far are returned.
        /// </summary>
        public List<GrupoPermissoes> ObtenhaGrupoPermissoesUsuario(long CodigoUsuario)
        {
            List<GrupoPermissoes> Ret = new List<GrupoPermissoes>();

            var Cmd = new StringBuilder();
            Cmd.Append("select pk_codigo, nome_permissao_grupo as nome from tb_permissao_grupo ");
            Cmd.Append("order by pk_codigo asc");

            try
            {
                var Cursor = ObtenhaComando(Cmd.ToString()).ObtenhaCursor();

                while (Cursor.Proximo())
                {
                    GrupoPermissoes objGrupoPermissao = new GrupoPermissoes();
                    objGrupoPermissao.Codigo = Cursor.ObtenhaLongo("pk_codigo");
                    objGrupoPermissao.Nome = Cursor.ObtenhaString("nome");
                    objGrupoPermissao.PermissaoFuncionalidades = ObterPermissoesFuncionalidadesUsuario(CodigoUsuario, objGrupoPermissao.Codigo);
                    Ret.Add(objGrupoPermissao);
                }
            }
            catch
            {
                return Ret;
            }

            return Ret;
        }

        /// <summary>
        /// Returns the functionalities of one group in code order, casting id_permissao to
        /// EPermissaoFuncionalidade and attaching the per-user release list for each.
        /// </summary>
        public List<PermissaoFuncionalidades> ObterPermissoesFuncionalidadesUsuario(long CodigoUsuario, long CodigoGrupo)
        {
            List<PermissaoFuncionalidades> Ret = new List<PermissaoFuncionalidades>();

            var Cmd = new StringBuilder();
            Cmd.Append("select pk_codigo, id_permissao, nome_funcionalidade as nome from tb_permissao_funcionalidade ");
            Cmd.Append("where fk_permissao_grupo = " + CodigoGrupo.ToString() + " ");
            Cmd.Append("order by pk_codigo asc");

            try
            {
                var Cursor = ObtenhaComando(Cmd.ToString()).ObtenhaCursor();

                while (Cursor.Proximo())
                {
                    PermissaoFuncionalidades objPermissaoFuncionalidades = new PermissaoFuncionalidades();
                    objPermissaoFuncionalidades.Codigo = Cursor.ObtenhaLongo("pk_codigo");
                    objPermissaoFuncionalidades.Nome = Cursor.ObtenhaString("nome");
                    objPermissaoFuncionalidades.eFuncionalidade = (EPermissaoFuncionalidade)Cursor.ObtenhaInteiro("id_permissao");
                    objPermissaoFuncionalidades.PermissaoLiberacoes = ObterPermissoesLiberacaoUsuario(CodigoUsuario, objPermissaoFuncionalidades.Codigo);
                    Ret.Add(objPermissaoFuncionalidades);

                }
            }
            catch
            {
                return Ret;
            }

            return Ret;
        }

        /// <summary>
        /// Returns every release in tb_permissao_liberacao, not only the granted ones; the CASE
        /// sets status true when a tb_permissao_usuario row links this user, this functionality and
        /// that release. Example: releases 1, 2 and 3 with a stored grant only for 2 give statuses
        /// false, true, false.
        /// </summary>
        public List<PermissaoLiberacoes> ObterPermissoesLiberacaoUsuario(long CodigoUsuario, long CodigoFuncionalidade)
        {
            List<PermissaoLiberacoes> Ret = new List<PermissaoLiberacoes>();

            var Cmd = new StringBuilder();
            Cmd.Append("select pk_codigo, id_liberacao, nome_liberacao as nome,  ");
            Cmd.Append("case when pk_codigo in ");
            Cmd.Append("(select fk_liberacao from tb_permissao_usuario ");
            Cmd.Append("where fk_funcionalidade = " + CodigoFuncionalidade.ToString() + " and fk_usuario = " + CodigoUsuario.ToString() + ") ");
            Cmd.Append("then true else false end as status ");
            Cmd.Append("from tb_permissao_liberacao tpl ");
            Cmd.Append("order by pk_codigo asc");

            try
            {
                var Cursor = ObtenhaComando(Cmd.ToString()).ObtenhaCursor();

                while (Cursor.Proximo())
                {
                    PermissaoLiberacoes objPermissaoLiberacao = new PermissaoLiberacoes();
                    objPermissaoLiberacao.Codigo = Cursor.ObtenhaLongo("pk_codigo");
                    objPermissaoLiberacao.Nome = Cursor.ObtenhaString("nome");
                    objPermissaoLiberacao.eLiberacao = (EPermissaoLiberacao)Cursor.ObtenhaInteiro("id_liberacao");
                    objPermissaoLiberacao.Status = Cursor.ObtenhaBoleano("status");
                    Ret.Add(objPermissaoLiberacao);
                }
            }
            catch
            {
                return Ret;
            }

            return Ret;
        }

        /// <summary>
        /// Tells whether the user holds the release with enum value eLiberacao on the functionality
        /// with enum value ePermissao, translating both enum values to codes inside the SQL. Only
        /// the first row is read; no row or any error gives false.
        /// </summary>
        public bool ObterPermissaoUsuario(long CodigoUsuario, EPermissaoFuncionalidade ePermissao, EPermissaoLiberacao eLiberacao)
        {
            var Cmd = new StringBuilder();
            Cmd.Append("select case when tpl.pk_codigo in ");
            Cmd.Append("(select fk_liberacao from tb_permissao_usuario ");
            // The subquery is compared with =, so id_permissao must match at most one
            // functionality; more matches make the query throw, and the method returns false.
            Cmd.Append("where fk_funcionalidade = (select pk_codigo from tb_permissao_funcionalidade where id_permissao = " + ((int)ePermissao).ToString() + ") ");
            Cmd.Append(" and fk_usuario = " + CodigoUsuario.ToString() + ") ");
            Cmd.Append("then true else false end as status ");
            Cmd.Append("from tb_permissao_liberacao tpl ");
            Cmd.Append("inner join tb_permissao_funcionalidade tpf on tpf.id_permissao = " + ((int)ePermissao).ToString() + " ");
            Cmd.Append("where id_liberacao = " + ((int)eLiberacao).ToString() + " ");
            Cmd.Append("order by tpl.pk_codigo asc");

            try
            {
                var Cursor = ObtenhaComando(Cmd.ToString()).ObtenhaCursor();

                if (Cursor.Proximo())
                    return Cursor.ObtenhaBoleano("status");
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Fills a LogSenha stamped with the local time, the credential's code and login, and Tela
        /// as the process, then passes on the Retorno from the inherited GravarLogSenha.
        /// </summary>
        public Retorno GravarLogSenhas(string historico, Credencial credencial, string observacao, string Tela)
        {
            var LgSenha = new LogSenha();

            LgSenha.DataHora = DateTime.Now;
            LgSenha.Historico = historico;
            LgSenha.CodigoUsuario = credencial.Codigo;
            LgSenha.NomeUsuario = credencial.Login;
            LgSenha.Processo = Tela;
            LgSenha.Observacoes = observacao;

            return GravarLogSenha(LgSenha);
        }
        #region Heranca
        /// <summary>
        /// Left empty: this mapper needs no setup.
        /// </summary>
        protected override void iniciar()
        {
        }
        #endregion
    }
}
