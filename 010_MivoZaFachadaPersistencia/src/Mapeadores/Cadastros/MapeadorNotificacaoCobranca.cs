/*
 * Persists charge-notification setups in tb_notificacao_cobranca, their child items in
 * tb_notificacao_cobranca_item, and sent notices in tb_notificacao_cobranca_titulo. Creating or
 * editing a header writes the header row first, then replaces all its items through
 * CriarItensNotificacaoCobranca, then writes a GravarLogSenha entry. A failure at any step returns
 * that step's Retorno and skips the steps after it. Deleting removes the items before the header.
 * Filling an object from a row loads the boleto configuration, the SMTP configuration and the item
 * list through further queries, so each header read costs several extra queries.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using MivoZa.DominioProblema.Entidades;
using MivoZa.DominioProblema.Enumeradores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MivoZa.FachadaPersistencia.Mapeadores.Cadastros
{
    /// <summary>
    /// Representa um mapeador de notificações de cobrança.
    /// </summary>
    public class MapeadorNotificacaoCobranca : MapeadorCRUD<NotificacaoCobranca>
    {
        #region Metodos

        public MapeadorNotificacaoCobranca()
        {
            // Names the header table and key column used by the inherited create, edit, delete and
            // lookup operations.
            this.Tabela = "tb_notificacao_cobranca";
            this.CampoIdentificador = "pk_notificacao_cobranca";
        }

        /// <summary>
        /// Obtem notificações cobranca ativos.
        /// </summary>
        /// <param name="codigoEmpresa">Código empresa.</param>
        /// <returns>Lista notificação cobrança.</returns>
        public List<NotificacaoCobranca> ObtenhaNotificacoesCobrancaAtiva(long codigoEmpresa)
        {
            List<NotificacaoCobranca> lista = new List<NotificacaoCobranca>();

            // Returns only rows of the given company with inativo false, ordered by key ascending.
            // No match gives an empty list, never null.
            ICursor cursor = this.ObtenhaComando("SELECT * FROM tb_notificacao_cobranca WHERE fk_empresa = " + codigoEmpresa.ToString() + " AND inativo = FALSE ORDER BY pk_notificacao_cobranca ASC").ObtenhaCursor();
            while (cursor.Proximo())
            {
                NotificacaoCobranca notificacaoCobranca = new NotificacaoCobranca();

                // Each row is filled while this cursor is still open, and PreencherDominioProblema
                // issues its own queries for the boleto configuration, SMTP settings and items.
                notificacaoCobranca = this.PreencherDominioProblema(cursor);

                lista.Add(notificacaoCobranca);
            }
            cursor.Dispose();

            return lista;
        }

        /// <summary>
        /// Obtem itens da notificação de cobrança.
        /// </summary>
        /// <param name="codigo">Código.</param>
        /// <returns></returns>
        private List<NotificacaoCobrancaItem> ObterItensNotificacaoCobranca(long codigo)
        {
            List<NotificacaoCobrancaItem> lista = new List<NotificacaoCobrancaItem>();

            // This query has no ORDER BY, so item order follows whatever the database returns.
            ICursor cursor = this.ObtenhaComando("SELECT * FROM tb_notificacao_cobranca_item WHERE fk_notificacao_cobranca = " + codigo.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                NotificacaoCobrancaItem notificacaoCobrancaItem = new NotificacaoCobrancaItem();

                notificacaoCobrancaItem.Codigo = cursor.ObtenhaLongo("pk_notificacao_cobranca_item");
                // The three integer columns are cast straight to their enums; a C# enum cast does
                // not check that the number is a defined member.
                notificacaoCobrancaItem.TipoNotificacao = (ETipoNotificacao)cursor.ObtenhaInteiro("tipo_notificacao");
                notificacaoCobrancaItem.QuantidadeDias = cursor.ObtenhaInteiro("quantidade_dias");
                notificacaoCobrancaItem.CondicaoNotificacao = (ECondicaoNotificacao)cursor.ObtenhaInteiro("tipo_condicao");
                notificacaoCobrancaItem.TipoDataNotificacao = (ETipoDataNotificacao)cursor.ObtenhaInteiro("tipo_data");
                notificacaoCobrancaItem.TituloEmail = cursor.ObtenhaString("titulo_email");
                notificacaoCobrancaItem.CorpoEmail = cursor.ObtenhaString("corpo_email");

                lista.Add(notificacaoCobrancaItem);
            }
            cursor.Dispose();

            return lista;
        }

        /// <summary>
        /// Cria os itens da notificação de cobrança.
        /// </summary>
        /// <param name="listaNotificacaoCobrancaItem">Lista Notificação de cobrança.</param>
        /// <param name="codigo">Código notificação.</param>
        /// <returns>Retorno.</returns>
        private Retorno CriarItensNotificacaoCobranca(List<NotificacaoCobrancaItem> listaNotificacaoCobrancaItem, long codigo)
        {
            // Items are replaced, not merged: every existing item of the header is deleted first,
            // then each item in the list is inserted, so an empty list leaves the header with no
            // items.
            try
            {
                //Exclui itens existentes
                this.ObtenhaComando("DELETE FROM tb_notificacao_cobranca_item WHERE fk_notificacao_cobranca = " + codigo.ToString()).Execute();

                //Insere itens
                foreach (NotificacaoCobrancaItem notificacaoCobrancaItem in listaNotificacaoCobrancaItem)
                {
                    StringBuilder comandoSQL = new StringBuilder();
                    string codigoItem = "";
                    // An item with Codigo > 0 is reinserted under its old key, so its id survives
                    // the delete; an item with 0 or less leaves the key column out. For example,
                    // Codigo 7 puts pk_notificacao_cobranca_item first in the columns and 7 first
                    // in the values.
                    if (notificacaoCobrancaItem.Codigo > 0)
                        codigoItem = "pk_notificacao_cobranca_item,";

                    comandoSQL.Append("INSERT INTO tb_notificacao_cobranca_item(");
                    comandoSQL.Append(codigoItem + "fk_notificacao_cobranca,tipo_notificacao,quantidade_dias,tipo_condicao,tipo_data,titulo_email,corpo_email");
                    comandoSQL.Append(") ");
                    comandoSQL.Append("VALUES(");
                    // Tests the same condition as above so the column list and value list keep
                    // equal length.
                    if (notificacaoCobrancaItem.Codigo > 0)
                        comandoSQL.Append(notificacaoCobrancaItem.Codigo.ToString() + ",");
                    comandoSQL.Append(codigo.ToString() + ",");
                    // Enums are stored as their integer values, the same numbers
                    // ObterItensNotificacaoCobranca casts back.
                    comandoSQL.Append(((int)notificacaoCobrancaItem.TipoNotificacao).ToString() + ",");
                    comandoSQL.Append(notificacaoCobrancaItem.QuantidadeDias.ToString() + ",");
                    comandoSQL.Append(((int)notificacaoCobrancaItem.CondicaoNotificacao).ToString() + ",");
                    comandoSQL.Append(((int)notificacaoCobrancaItem.TipoDataNotificacao).ToString() + ",");
                    comandoSQL.Append("'" + TextoSQL(notificacaoCobrancaItem.TituloEmail) + "',");
                    comandoSQL.Append("'" + TextoSQL(notificacaoCobrancaItem.CorpoEmail) + "')");

                    this.ObtenhaComando(comandoSQL.ToString()).Execute();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null list, ends the loop and becomes a
                // failed Retorno with its message. Statements that ran before the exception have
                // already executed.
                return new Retorno(false, ex.Message);
            }

            return new Retorno(true);
        }

        /// <summary>
        /// Cria notificação cobrança titulo.
        /// </summary>
        /// <param name="objeto">Notificação cobrança titulo.</param>
        /// <returns>Retorno.</returns>
        public Retorno CriarNotificacaoCobrancaTitulo(NotificacaoCobrancaTitulo objeto)
        {
            try
            {
                StringBuilder comandoSQL = new StringBuilder();
                comandoSQL.Append("INSERT INTO tb_notificacao_cobranca_titulo(");
                comandoSQL.Append("fk_notificacao_cobranca_item,fk_titulo_receber,fk_titulo_pago,data_notificacao,enviada,mensagem");
                comandoSQL.Append(") ");
                comandoSQL.Append("VALUES(");
                comandoSQL.Append(objeto.CodigoNotificacaoItem.ToString() + ",");
                // Codes of zero or less are written as SQL null, so a notice can reference a
                // receivable title, a paid title or neither.
                if (objeto.CodigoTituloReceber > 0)
                {
                    comandoSQL.Append(objeto.CodigoTituloReceber.ToString() + ",");
                }
                else
                {
                    comandoSQL.Append("null,");
                }
                if (objeto.CodigoTituloPago > 0)
                {
                    comandoSQL.Append(objeto.CodigoTituloPago.ToString() + ",");
                }
                else
                {
                    comandoSQL.Append("null,");
                }
                // The date is written as quoted text in 24-hour "yyyy-MM-dd HH:mm:ss" form, so
                // hour 14 stays 14 rather than 2.
                comandoSQL.Append("'" + objeto.DataNotificacao.ToString("yyyy-MM-dd HH:mm:ss") + "',");
                // bool.ToString produces True or False, placed inside quotes for the database to
                // read.
                comandoSQL.Append("'" + objeto.Enviada.ToString() + "',");
                comandoSQL.Append("'" + TextoSQL(objeto.Mensagem) + "')");

                this.ObtenhaComando(comandoSQL.ToString()).Execute();
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }

            return new Retorno(true);
        }

        /// <summary>
        /// Cria uma nova notificacao Cobranca.
        /// </summary>
        /// <param name="objeto">Instância do objeto.</param>
        /// <returns>Retorno padrão.</returns>
        public override Retorno Criar(NotificacaoCobranca objeto)
        {
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // Boleto configuration and portador fill the two middle foreign keys; the branches
            // below store at most one of them and set the other to null.
            campos.Append("descricao,inativo,fk_empresa,fk_tipo_documento,fk_configuracao_boleto,fk_portador,fk_configuracao_smtp");

            valores.Append("'" + TextoSQL(objeto.Descricao) + "',");
            // Written as the same quoted True/False text as Enviada.
            valores.Append("'" + objeto.Inativo.ToString() + "',");
            valores.Append(objeto.CodigoEmpresa.ToString() + ",");
            valores.Append(objeto.CodigoTipoDocumento.ToString() + ",");
            // When both are set, the boleto configuration wins. Configuration 5 with portador 3
            // gives "5,null,", configuration 0 with portador 3 gives "null,3,", and both 0 give
            // "null,null,". ConfiguracaoBoleto must be non-null even when it is not used.
            if (objeto.ConfiguracaoBoleto.Codigo > 0)
            {
                valores.Append(objeto.ConfiguracaoBoleto.Codigo.ToString() + ",");
                valores.Append("null,");
            }
            else if (objeto.CodigoPortador > 0)
            {
                valores.Append("null,");
                valores.Append(objeto.CodigoPortador.ToString() + ",");
            }
            else
            {
                valores.Append("null,");
                valores.Append("null,");
            }

            // The SMTP code is the last value, so no comma follows. ConfiguracaoSMTP must be
            // non-null.
            valores.Append(objeto.ConfiguracaoSMTP.Codigo);

            Retorno retornoExecucao = this.CriarRegistro(campos.ToString(), valores.ToString());

            if (retornoExecucao.Status)
            {
                //Cria os itens da notificação
                Retorno retornoItens = this.CriarItensNotificacaoCobranca(objeto.ItensNotificacaoCobranca, retornoExecucao.CodigoRegistro);
                // If item creation fails, that failure is returned and no log is written; the
                // header row already inserted stays in place.
                if (!retornoItens.Status)
                    return retornoItens;

                string descricao = "Inclusão da Notificação de Cobrança: " + retornoExecucao.CodigoRegistro.ToString() + " -  " + objeto.Descricao;
                return this.GravarLogSenha(new LogSenha(DateTime.Now, descricao, "Cadastro - Notificação de Cobrança"));
            }
            else
                return retornoExecucao;
        }

        /// <summary>
        /// Edita o registro informado.
        /// </summary>
        /// <param name="objeto">Instância do objeto.</param>
        /// <returns>Retorno padrão.</returns>
        public override Retorno Editar(NotificacaoCobranca objeto)
        {
            StringBuilder campos = new StringBuilder();

            campos.Append("descricao = '" + TextoSQL(objeto.Descricao) + "', ");
            campos.Append("inativo = '" + objeto.Inativo.ToString() + "', ");
            campos.Append("fk_empresa = " + objeto.CodigoEmpresa.ToString() + ", ");
            campos.Append("fk_tipo_documento = " + objeto.CodigoTipoDocumento.ToString() + ", ");
            // Unlike Criar, this has no final else branch. When neither code is positive, neither
            // column is assigned, so both keep the values already stored.
            if (objeto.ConfiguracaoBoleto.Codigo > 0)
            {
                campos.Append("fk_configuracao_boleto = " + objeto.ConfiguracaoBoleto.Codigo.ToString() + ", ");               
                campos.Append("fk_portador = null, ");
            }
            else if (objeto.CodigoPortador > 0)
            { 
                campos.Append("fk_configuracao_boleto = null, ");
                campos.Append("fk_portador = " + objeto.CodigoPortador.ToString() + ", ");
            }
            // Comes last without a comma; each branch above ends its text with ", ", so the SET
            // list stays valid.
            campos.Append("fk_configuracao_smtp = " + objeto.ConfiguracaoSMTP.Codigo.ToString());

            Retorno retornoExecucao = this.EditarRegistro(campos.ToString(), objeto.Codigo);

            if (retornoExecucao.Status)
            {
                //Cria os itens da notificação
                Retorno retornoItens = this.CriarItensNotificacaoCobranca(objeto.ItensNotificacaoCobranca, objeto.Codigo);
                // Items are replaced under objeto.Codigo after the header update, and their
                // failure is returned without logging.
                if (!retornoItens.Status)
                    return retornoItens;

                string descricao = "Alteração notificação de cobrança: " + objeto.Codigo.ToString() + " -  " + objeto.Descricao;
                return this.GravarLogSenha(new LogSenha(DateTime.Now, descricao, "Cadastro - Notificação de Cobrança"));
            }
            else
                return retornoExecucao;
        }

        /// <summary>
        /// Exclui registro informado pelo Código.
        /// </summary>
        /// <param name="codigo">Código do registro.</param>
        /// <returns>RetornoPadrão.</returns>
        public  Retorno Destruir(long codigo)
        {
            // Item rows are deleted before the header, so none is left pointing at a removed
            // notification. Any exception from either delete or from the log becomes a failed
            // Retorno.
            try
            {
                //Exclui itens da notificação de cobrança
                this.ObtenhaComando("DELETE FROM tb_notificacao_cobranca_item WHERE fk_notificacao_cobranca = " + codigo.ToString()).Execute();

                Retorno retornoExecucao = this.DestruirRegistro(codigo);

                if (!retornoExecucao.Status)
                    return retornoExecucao;

                string descricao = "Exclusão da notificação de cobrança: " + codigo.ToString();
                return this.GravarLogSenha(new LogSenha(DateTime.Now, descricao, "Cadastro - Notificação de Cobrança"));
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        /// <summary>
        /// Preenche o objeto de um registro.
        /// </summary>
        /// <param name="cursor">Instância do cursor.</param>
        /// <returns>Instância do objeto preenchida.</returns>
        protected override NotificacaoCobranca PreencherDominioProblema(ICursor cursor)
        {
            GalraRex.FachadaPersistencia.Mapeadores.MapeadorConfiguracaoSMTP mapeadorConfiguracao = new GalraRex.FachadaPersistencia.Mapeadores.MapeadorConfiguracaoSMTP();
            NotificacaoCobranca objeto = new NotificacaoCobranca();

            objeto.Codigo = cursor.ObtenhaLongo("pk_notificacao_cobranca");
            objeto.Descricao = cursor.ObtenhaString("descricao");
            objeto.Inativo = cursor.ObtenhaBoleano("inativo");
            objeto.CodigoEmpresa = cursor.ObtenhaLongo("fk_empresa");
            objeto.CodigoTipoDocumento = cursor.ObtenhaLongo("fk_tipo_documento");
            // Relies on the new NotificacaoCobranca already holding a ConfiguracaoBoleto object,
            // since only its key is written here.
            objeto.ConfiguracaoBoleto.Codigo = cursor.ObtenhaLongo("fk_configuracao_boleto");
            // Only a positive key loads the full configuration. Otherwise the stub keeps the key
            // read from the row, which is the value Criar and Editar test with Codigo > 0.
            if(objeto.ConfiguracaoBoleto.Codigo > 0)
            {
                MapeadorConfiguracaoBoleto mapeador = new MapeadorConfiguracaoBoleto();
                objeto.ConfiguracaoBoleto = mapeador.ObterRegistro(objeto.ConfiguracaoBoleto.Codigo);
            }
            objeto.CodigoPortador = cursor.ObtenhaLongo("fk_portador");
            // The cast makes the call resolve ObterRegistro as declared on
            // MapeadorCRUD<ConfiguracaoSMTP>.
            objeto.ConfiguracaoSMTP = ((MapeadorCRUD<GalraRex.DominioProblema.Email.ConfiguracaoSMTP>)mapeadorConfiguracao).ObterRegistro(cursor.ObtenhaLongo("fk_configuracao_smtp"));
            // Items are loaded last, keyed by the code read at the top of this method.
            objeto.ItensNotificacaoCobranca = this.ObterItensNotificacaoCobranca(objeto.Codigo);

            return objeto;
        }

        /// <summary>
        /// Prepara um texto para uso entre aspas em comando SQL.
        /// </summary>
        /// <param name="valor">Valor do texto.</param>
        /// <returns>Texto com aspas duplicadas.</returns>
        private static string TextoSQL(object valor)
        {
            // Null becomes an empty string and each single quote is doubled, keeping titles and
            // e-mail bodies inside their SQL quotes.
            return Convert.ToString(valor).Replace("'", "''");
        }

        #endregion Métodos
    }
}
