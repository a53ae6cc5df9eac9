/*
 * Persists automatic-payment configurations in tb_configuracao_pagamento_automatico on top of
 * MapeadorCRUD. Each write builds its column list and value list as SQL text and passes them to
 * CriarRegistro or EditarRegistro. Each successful create, edit or delete is followed by a
 * GravarLogSenha entry, and the Retorno of that log call is what the caller receives. Reading a
 * row also loads the linked beneficiary through a separate MapeadorBeneficiario query. Text values
 * pass through TextoSQL before they are placed between quotes.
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
    /// Representa um mapeador de pagamentos
    /// </summary>
    class MapeadorConfiguracaoPagamento : MapeadorCRUD<ConfiguracaoPagamento>
    {
        #region Métodos

        public MapeadorConfiguracaoPagamento()
        {
            // Names the table and its key column for the inherited record operations called below,
            // so they are set before any of them can run.
            this.Tabela = "tb_configuracao_pagamento_automatico";
            this.CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ConfiguracaoPagamento objeto)
        {
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // The eight column names must stay in the same order as the eight values appended
            // below, because CriarRegistro receives them as two separate comma-separated lists.
            campos.Append("fk_beneficiario,descricao,sequencia_arquivo_remessa,");
            campos.Append("leiaute_remessa,leiaute_retorno,diretorio_arquivo_remessa,");
            campos.Append("diretorio_arquivo_retorno,ativo");

            // Beneficiario must be non-null here; its Codigo is written unquoted as a number.
            valores.Append(objeto.Beneficiario.Codigo.ToString() + ",");
            valores.Append("'" + TextoSQL(objeto.Descricao) + "'" + ",");
            valores.Append(objeto.SequenciaArquivoRemessa.ToString() + ",");            
            valores.Append("'" + TextoSQL(objeto.LeiauteRemessa) + "'" + ",");
            valores.Append("'" + TextoSQL(objeto.LeiauteRetorno) + "'" + ",");
            valores.Append("'" + TextoSQL(objeto.DiretorioArquivoRemessa) + "'" + ",");
            valores.Append("'" + TextoSQL(objeto.DiretorioArquivoRetorno) + "'" + ",");
            // The stored flag is the inverse of Inativar: Inativar = true writes false, and
            // Inativar = false writes true. No comma follows because this is the last value.
            valores.Append(objeto.Inativar ? "false" : "true");

            Retorno retornoExecucao = this.CriarRegistro(campos.ToString(), valores.ToString());

            // On a failed insert the original Retorno is returned and no log entry is written.
            if (retornoExecucao.Status)
            {
                // Uses the key assigned by the insert, taken from CodigoRegistro. For example, key
                // 12 gives "...automático: 12 -  " followed by the description.
                string descricao = "Inclusão da configuração de pagamento automático: " + retornoExecucao.CodigoRegistro.ToString() + " -  " + objeto.Descricao;
                return this.GravarLogSenha(new LogSenha(DateTime.Now, descricao, "Cadastro de configuração de pagamento automático"));
            }
            else return retornoExecucao;
        }

        public override Retorno Editar(ConfiguracaoPagamento objeto)
        {
            StringBuilder campos = new StringBuilder();


            campos.Append("fk_beneficiario = " + objeto.Beneficiario.Codigo.ToString() + ", ");
            campos.Append("descricao = '" + TextoSQL(objeto.Descricao) + "', ");
            campos.Append("sequencia_arquivo_remessa = " + objeto.SequenciaArquivoRemessa.ToString() + ", ");            
            campos.Append("leiaute_remessa = '" + TextoSQL(objeto.LeiauteRemessa) + "', ");
            campos.Append("leiaute_retorno = '" + TextoSQL(objeto.LeiauteRetorno) + "', ");
            campos.Append("diretorio_arquivo_remessa = '" + TextoSQL(objeto.DiretorioArquivoRemessa) + "', ");
            campos.Append("diretorio_arquivo_retorno = '" + TextoSQL(objeto.DiretorioArquivoRetorno) + "', ");
            // Applies the same inversion as in Criar. The last assignment has no trailing comma,
            // so the SET list ends cleanly.
            campos.Append("ativo = " + (objeto.Inativar ? "false" : "true"));


            Retorno retornoExecucao = this.EditarRegistro(campos.ToString(), objeto.Codigo);

            if (retornoExecucao.Status)
            {
                string descricao = "Alteração da configuração de pagamento automático: " + objeto.Codigo.ToString() + " -  " + objeto.Descricao;
                return this.GravarLogSenha(new LogSenha(DateTime.Now, descricao, "Cadastro de configuração pagamento automático"));
            }
            else return retornoExecucao;
        }

        /// <summary>
        /// Preenche o objeto de um registro.
        /// </summary>
        /// <param name="cursor">Instância do cursor.</param>
        /// <returns>Instância do objeto preenchida.</returns>
        protected override ConfiguracaoPagamento PreencherDominioProblema(ICursor cursor)
        {
           
            // A new MapeadorBeneficiario is created for each row, so each filled configuration
            // runs one extra query to load its beneficiary.
            MapeadorBeneficiario mapeadorBeneficiario = new MapeadorBeneficiario();
            ConfiguracaoPagamento objeto = new ConfiguracaoPagamento();
            objeto.Codigo = cursor.ObtenhaLongo("pk_id");
            objeto.Descricao = cursor.ObtenhaString("descricao");
            objeto.Beneficiario = mapeadorBeneficiario.ObterRegistro(cursor.ObtenhaLongo("fk_beneficiario"));                        
            objeto.SequenciaArquivoRemessa = cursor.ObtenhaLongo("sequencia_arquivo_remessa");            
            objeto.LeiauteRemessa = cursor.ObtenhaString("leiaute_remessa");
            objeto.LeiauteRetorno = cursor.ObtenhaString("leiaute_retorno");
            objeto.DiretorioArquivoRemessa = cursor.ObtenhaString("diretorio_arquivo_remessa");
            objeto.DiretorioArquivoRetorno = cursor.ObtenhaString("diretorio_arquivo_retorno");
            // Reads the flag back as an integer: 1 gives Inativar = false, and any other value,
            // including 0, gives true.
            objeto.Inativar = (cursor.ObtenhaInteiro("ativo") == 1 ? false : true);
           

            return objeto;
        }

        public Retorno Destruir(long codigo)
        {
            // Exceptions thrown by the delete or by the log call become a failed Retorno that
            // carries the exception message.
            try
            {
                Retorno retornoExecucao = this.DestruirRegistro(codigo);

                if (!retornoExecucao.Status)
                    return retornoExecucao;

                string descricao = "Exclusão da configuração pagamento: " + codigo.ToString();
                return this.GravarLogSenha(new LogSenha(DateTime.Now, descricao, "Cadastro de configuração pagamento"));
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        /// <summary>
        /// Prepara um texto para uso entre aspas em comando SQL.
        /// </summary>
        /// <param name="valor">Valor do texto.</param>
        /// <returns>Texto com aspas duplicadas.</returns>
        private static string TextoSQL(object valor)
        {
            // Convert.ToString turns null into an empty string, and each single quote is doubled,
            // so "it's" becomes "it''s" inside the quoted SQL literal.
            return Convert.ToString(valor).Replace("'", "''");
        }

        #endregion Métodos
    }
}
