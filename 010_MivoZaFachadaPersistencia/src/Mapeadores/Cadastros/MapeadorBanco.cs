/*
 * Maps Banco to tb_banco for the CRUD base class. The key is pk_banco, and the compensation code
 * and name are the stored columns. Each successful create, edit and delete is followed by a
 * password-log entry. The result returned is that log write's, so a failed log makes the call
 * report failure after the row has changed. ObterRegistro(int) looks a bank up by its compensation
 * code instead of its key.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using MivoZa.DominioProblema.Entidades;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using System;
using System.Collections.Generic;

namespace MivoZa.FachadaPersistencia.Mapeadores.Cadastros
{
    /// <summary>
    /// Representa um mapeador de bancos (tabela tb_banco).
    /// </summary>
    public class MapeadorBanco : MapeadorCRUD<Banco>
    {
        #region Métodos

        public MapeadorBanco()
        {
            // The base class builds its SQL from these two names, so they must match the table and
            // key column.
            this.Tabela = "tb_banco";
            this.CampoIdentificador = "pk_banco";
        }

        /// <summary>
        /// Inclui o banco e grava o log da inclusão.
        /// </summary>
        public override Retorno Criar(Banco objeto)
        {
            // CodigoRegistro of a successful insert carries the generated key, which the log line
            // quotes.
            Retorno retornoExecucao = this.CriarRegistro(Campos(objeto));

            if (!retornoExecucao.Status)
                return retornoExecucao;

            string descricao = "Inclusão do banco: " + retornoExecucao.CodigoRegistro.ToString() + " -  " + objeto.Nome;
            return this.GravarLogSenha(new LogSenha(DateTime.Now, descricao, "Cadastro de banco"));
        }

        /// <summary>
        /// Altera o banco de código objeto.Codigo e grava o log da alteração.
        /// </summary>
        public override Retorno Editar(Banco objeto)
        {
            // The key comes from objeto.Codigo, since Campos does not include it.
            Retorno retornoExecucao = this.EditarRegistro(Campos(objeto), objeto.Codigo);

            if (!retornoExecucao.Status)
                return retornoExecucao;

            string descricao = "Alteração do banco: " + objeto.Codigo.ToString() + " -  " + objeto.Nome;
            return this.GravarLogSenha(new LogSenha(DateTime.Now, descricao, "Cadastro de banco"));
        }

        /// <summary>
        /// Exclui o banco e grava o log da exclusão.
        /// </summary>
        public override Retorno Destruir(long codigo)
        {
            Retorno retornoExecucao = this.DestruirRegistro(codigo);

            if (!retornoExecucao.Status)
                return retornoExecucao;

            return this.GravarLogSenha(new LogSenha(DateTime.Now, "Exclusão do banco: " + codigo.ToString(), "Cadastro de banco"));
        }

        /// <summary>
        /// Obtém o banco pelo seu código na compensação (001, 237...); null quando não há.
        /// </summary>
        public Banco ObterRegistro(int codigoBanco)
        {
            // A parameterized filter on the codigo column; only the first matching row is read.
            using (IComando comando = this.ComandoParametrizado("SELECT * FROM tb_banco WHERE codigo = @codigo", "codigo", codigoBanco))
            {
                ICursor cursor = comando.ObtenhaCursor();
                return cursor.Proximo() ? this.PreencherDominioProblema(cursor) : null;
            }
        }

        protected override Banco PreencherDominioProblema(ICursor cursor)
        {
            Banco objeto = new Banco();
            objeto.Codigo = cursor.ObtenhaLongo("pk_banco");
            objeto.CodigoBanco = cursor.ObtenhaInteiro("codigo");
            objeto.Nome = cursor.ObtenhaString("nome");
            return objeto;
        }

        private static Dictionary<string, object> Campos(Banco objeto)
        {
            // Only codigo and nome are written; pk_banco is generated on insert and given
            // separately on edit.
            return new Dictionary<string, object> { { "codigo", objeto.CodigoBanco }, { "nome", objeto.Nome } };
        }

        #endregion Métodos
    }
}
