/*
 * Persists bank current accounts in tb_conta_corrente through MapeadorCRUD. Fields are written as
 * SQL text built from the ContaCorrente object, and each successful create or edit is logged with
 * GravarLogSenha. Reading goes through PreencherDominioProblema, which also loads the related bank
 * with MapeadorBanco. ObterRegistro(agencia, conta) adds a lookup by branch and account number
 * strings and reuses the same row-to-object filling.
 */
using MivoZa.DominioProblema.Entidades;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using GalraRex.FachadaPersistencia.Mapeadores;
using System;
using System.Linq;
using System.Text;

namespace MivoZa.FachadaPersistencia.Mapeadores.Cadastros
{   
    /// <summary>
    /// Representa um mapeador de contas correntes
    /// </summary>
    class MapeadorContaCorrente : MapeadorCRUD<ContaCorrente>
    {
        #region Métodos

        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public MapeadorContaCorrente()
        {
            // Names the table and key column used by the inherited create, edit and lookup
            // operations.
            this.Tabela = "tb_conta_corrente";
            this.CampoIdentificador = "pk_conta_corrente";
        }

        public override Retorno Criar(ContaCorrente objeto)
        {
           

            // These eight columns are matched one-to-one, in order, by the eight values appended
            // below; the last value has no trailing comma.
            string campos = "fk_banco,descricao,numero_agencia,dv_agencia,nome_agencia,conta_corrente,dv_conta_corrente,operacao_conta";
            
            StringBuilder valores = new StringBuilder();
            // Banco must be non-null; its code is the only unquoted, numeric value in the list.
            valores.Append(objeto.Banco.Codigo.ToString() + ",");
            valores.Append("'" + TextoSQL(objeto.Descricao) + "'" + ",");
            // Agency, check digits, account and operation are all written as quoted text, each
            // escaped by TextoSQL.
            valores.Append("'" + TextoSQL(objeto.NumeroAgencia) + "'" + ",");
            valores.Append("'" + TextoSQL(objeto.DvAgencia) + "'" + ",");
            valores.Append("'" + TextoSQL(objeto.NomeAgencia) + "'" + ",");
            valores.Append("'" + TextoSQL(objeto.NumeroContaCorrente) + "'" + ",");
            valores.Append("'" + TextoSQL(objeto.DvContaCorrente) + "'" + ",");
            valores.Append("'" + TextoSQL(objeto.OperacaoConta) + "'");
            Retorno retornoExecucao = this.CriarRegistro(campos, valores.ToString());

            // A failed insert is returned as is, with no log entry.
            if (!retornoExecucao.Status)
                return retornoExecucao;

            // Uses the key assigned by the insert, read from CodigoRegistro.
            string descricao = "Inclusão da conta corrente: " + retornoExecucao.CodigoRegistro.ToString() + " -  " + objeto.Descricao;
            return this.GravarLogSenha(new LogSenha(DateTime.Now, descricao, "Cadastro de conta corrente"));
        }

        public override Retorno Editar(ContaCorrente objeto)
        {
            StringBuilder campos = new StringBuilder();
            campos.Append("fk_banco = " + objeto.Banco.Codigo.ToString() + ", ");
            campos.Append("descricao = '" + TextoSQL(objeto.Descricao) + "', ");
            campos.Append("numero_agencia = '" + TextoSQL(objeto.NumeroAgencia) + "', ");
            campos.Append("dv_agencia = '" + TextoSQL(objeto.DvAgencia) + "', ");
            campos.Append("nome_agencia = '" + TextoSQL(objeto.NomeAgencia) + "', ");
            campos.Append("conta_corrente = '" + TextoSQL(objeto.NumeroContaCorrente) + "',");
            campos.Append("dv_conta_corrente = '" + TextoSQL(objeto.DvContaCorrente) + "',");
            campos.Append("operacao_conta = '" + TextoSQL(objeto.OperacaoConta) + "' ");
            // Only the row whose key equals objeto.Codigo is updated; a failed update skips the
            // log.
            Retorno retornoExecucao = this.EditarRegistro(campos.ToString(), objeto.Codigo);

            if (!retornoExecucao.Status)
                return retornoExecucao;

            string descricao = "Alteração da conta corrente: " + objeto.Codigo.ToString() + " -  " + objeto.Descricao;
            return this.GravarLogSenha(new LogSenha(DateTime.Now, descricao, "Cadastro de conta corrente"));
        }

        /// <summary>
        /// Preenche o objeto de um registro.
        /// </summary>
        /// <param name="cursor">Instância do cursor.</param>
        /// <returns>Instância do objeto preenchida.</returns>
        protected override ContaCorrente PreencherDominioProblema(ICursor cursor)
        {
            // Each filled account triggers a separate lookup of its bank by fk_banco.
            MapeadorBanco mapeadorBanco = new MapeadorBanco();
            ContaCorrente objeto = new ContaCorrente();

            objeto.Codigo = cursor.ObtenhaLongo("pk_conta_corrente");
            objeto.Banco = mapeadorBanco.ObterRegistro(cursor.ObtenhaLongo("fk_banco"));
            objeto.Descricao = cursor.ObtenhaString("descricao");
            objeto.NumeroAgencia = cursor.ObtenhaString("numero_agencia");
            objeto.DvAgencia = cursor.ObtenhaString("dv_agencia");
            objeto.NomeAgencia = cursor.ObtenhaString("nome_agencia");
            // The column conta_corrente fills NumeroContaCorrente, mirroring the name used when
            // writing.
            objeto.NumeroContaCorrente = cursor.ObtenhaString("conta_corrente");
            objeto.DvContaCorrente = cursor.ObtenhaString("dv_conta_corrente");
            objeto.OperacaoConta = cursor.ObtenhaString("operacao_conta");

            return objeto;
        }

        /// <summary>
        /// Obtém registro
        /// </summary>
        /// <param name="agencia">Número da agência.</param>
        /// <param name="conta">Número da conta corrente.</param>
        /// <returns></returns>
        public ContaCorrente ObterRegistro(string agencia, string conta)
        {
            StringBuilder comandoSQL = new StringBuilder();

            comandoSQL.Append("SELECT * FROM tb_conta_corrente ");
            // Both filters compare text exactly, so "0012" and "12" count as different values.
            // Both arguments are escaped with TextoSQL.
            comandoSQL.Append("WHERE numero_agencia = '" + TextoSQL(agencia) + "'");
            comandoSQL.Append(" AND conta_corrente = '" + TextoSQL(conta) + "'");

            ICursor cursor = this.ObtenhaComando(comandoSQL.ToString()).ObtenhaCursor();

            // Only the first matching row is used; any further matches are ignored.
            if (cursor.Proximo())
            {
                ContaCorrente objeto = this.PreencherDominioProblema(cursor);

                // The cursor is disposed on both branches before returning, and no match yields
                // null rather than an exception.
                cursor.Dispose();
                return objeto;
            }
            else
            {
                cursor.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Prepara um texto para uso entre aspas em comando SQL.
        /// </summary>
        /// <param name="valor">Valor do texto.</param>
        /// <returns>Texto com aspas duplicadas.</returns>
        private static string TextoSQL(object valor)
        {
            // Null becomes an empty string and each single quote is doubled, so "a'b" becomes
            // "a''b".
            return Convert.ToString(valor).Replace("'", "''");
        }

        #endregion Métodos
    }
}
