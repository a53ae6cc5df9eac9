/*
 * Saves, changes, deletes and reads boleto configurations, keeping each configuration's list of
 * message texts in a child table keyed by the configuration code. Criar, Editar and Destruir each
 * open a transaction before writing anything. They write the main row through the inherited
 * register calls and rewrite or remove the child messages through GravarMensagens and
 * ExcluirMensagens. Each then records a LogSenha entry and hands the final Retorno, or the message
 * of any exception, to FinalizarTransacao. Campos turns an object into the column dictionary used
 * for inserts and updates. PreencherDominioProblema rebuilds an object from a cursor row, loading
 * the beneficiary, the e-mail configuration and the messages through further lookups.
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
    /// Representa um mapeador de configurações de boleto (tabela tb_configuracao_boleto); as
    /// mensagens da configuração ficam em tb_configuracao_boleto_mensagem, na ordem em que foram
    /// incluídas.
    /// </summary>
    public class MapeadorConfiguracaoBoleto : MapeadorCRUD<ConfiguracaoBoleto>
    {
        #region Métodos

        /// <summary>
        /// Setting Tabela and CampoIdentificador is the only setup, because the inherited
        /// CriarRegistro, EditarRegistro, DestruirRegistro and ObterRegistro calls below receive
        /// just field values or a code.
        /// </summary>
        public MapeadorConfiguracaoBoleto()
        {
            this.Tabela = "tb_configuracao_boleto";
            this.CampoIdentificador = "pk_configuracao_boleto";
        }

        /// <summary>
        /// Inclui a configuração e suas mensagens e grava o log da inclusão.
        /// </summary>
        public override Retorno Criar(ConfiguracaoBoleto objeto)
        {
            // The transaction is opened before the try, so every exit from the try, normal or by
            // exception, ends in FinalizarTransacao with a Retorno.
            this.IniciarTransacao();
            try
            {
                // Campos needs Beneficiario set, since it reads Beneficiario.Codigo without a null
                // check.
                Retorno retornoExecucao = this.CriarRegistro(Campos(objeto));
                if (retornoExecucao.Status)
                {
                    // The generated key must reach objeto.Codigo before GravarMensagens, because
                    // each message row is inserted with objeto.Codigo as its
                    // fk_configuracao_boleto.
                    objeto.Codigo = retornoExecucao.CodigoRegistro;
                    GravarMensagens(objeto);
                    // The log's Retorno replaces the insert's, so a failed log write makes the
                    // whole creation report failure even though the row and messages were written
                    // in the same transaction.
                    retornoExecucao = this.GravarLogSenha(new LogSenha(DateTime.Now, "Inclusão da configuração de boleto: " + objeto.Codigo.ToString() + " -  " + objeto.Descricao, "Cadastro de configuração de boleto"));
                }
                // When CriarRegistro fails, its Retorno passes through unchanged and neither
                // messages nor log are written.
                return this.FinalizarTransacao(retornoExecucao);
            }
            catch (Exception ex)
            {
                // Any exception, including one raised while inserting messages, becomes a failed
                // Retorno that carries only ex.Message.
                return this.FinalizarTransacao(new Retorno(false, ex.Message));
            }
        }

        /// <summary>
        /// Altera a configuração, troca suas mensagens e grava o log da alteração.
        /// </summary>
        public override Retorno Editar(ConfiguracaoBoleto objeto)
        {
            this.IniciarTransacao();
            try
            {
                // The row is located by objeto.Codigo, which must hold the key of an existing
                // configuration.
                Retorno retornoExecucao = this.EditarRegistro(Campos(objeto), objeto.Codigo);
                if (retornoExecucao.Status)
                {
                    // Messages are replaced as a whole, so whatever list the object holds,
                    // including an empty one, becomes the full stored set.
                    GravarMensagens(objeto);
                    retornoExecucao = this.GravarLogSenha(new LogSenha(DateTime.Now, "Alteração da configuração de boleto: " + objeto.Codigo.ToString() + " -  " + objeto.Descricao, "Cadastro de configuração de boleto"));
                }
                return this.FinalizarTransacao(retornoExecucao);
            }
            catch (Exception ex)
            {
                return this.FinalizarTransacao(new Retorno(false, ex.Message));
            }
        }

        /// <summary>
        /// Exclui a configuração e suas mensagens e grava o log da exclusão.
        /// </summary>
        public override Retorno Destruir(long codigo)
        {
            this.IniciarTransacao();
            try
            {
                // Messages are removed first so that no message row is left pointing at a code
                // whose configuration row is gone; the deletion stays inside the transaction that
                // FinalizarTransacao receives.
                ExcluirMensagens(codigo);
                Retorno retornoExecucao = this.DestruirRegistro(codigo);
                // Only the code goes into the log text, because the configuration is not loaded
                // here and its description is not available.
                if (retornoExecucao.Status)
                    retornoExecucao = this.GravarLogSenha(new LogSenha(DateTime.Now, "Exclusão da configuração de boleto: " + codigo.ToString(), "Cadastro de configuração de boleto"));
                return this.FinalizarTransacao(retornoExecucao);
            }
            catch (Exception ex)
            {
                return this.FinalizarTransacao(new Retorno(false, ex.Message));
            }
        }

        /// <summary>
        /// Preenche a configuração com o beneficiário, a configuração de e-mail (null quando não há) e as mensagens.
        /// </summary>
        protected override ConfiguracaoBoleto PreencherDominioProblema(ICursor cursor)
        {
            ConfiguracaoBoleto objeto = new ConfiguracaoBoleto();
            objeto.Codigo = cursor.ObtenhaLongo("pk_configuracao_boleto");
            objeto.Descricao = cursor.ObtenhaString("descricao");
            // Each row read costs separate lookups for the beneficiary, the e-mail configuration
            // and the message list, so reading many configurations issues several queries per
            // configuration.
            objeto.Beneficiario = new MapeadorBeneficiario().ObterRegistro(cursor.ObtenhaLongo("fk_beneficiario"));
            objeto.ConfiguracaoSMTP = new MapeadorConfiguracaoSMTP().ObterRegistro(cursor.ObtenhaLongo("fk_configuracao_smtp"));
            objeto.ProximoNossoNumero = cursor.ObtenhaLongo("proximo_nosso_numero");
            objeto.InicioNossoNumero = cursor.ObtenhaLongo("inicio_nosso_numero");
            objeto.FimNossoNumero = cursor.ObtenhaLongo("fim_nosso_numero");
            objeto.SequenciaArquivoRemessa = cursor.ObtenhaLongo("sequencia_arquivo_remessa");
            objeto.Especie = cursor.ObtenhaString("especie");
            objeto.Aceite = cursor.ObtenhaString("aceite");
            objeto.Carteira = cursor.ObtenhaInteiro("carteira");
            objeto.VariacaoCarteira = cursor.ObtenhaString("variacao_carteira");
            objeto.LeiauteRemessa = cursor.ObtenhaString("leiaute_remessa");
            objeto.LeiauteRetorno = cursor.ObtenhaString("leiaute_retorno");
            objeto.LocalPagamento = cursor.ObtenhaString("local_pagamento");
            objeto.DiretorioArquivoRemessa = cursor.ObtenhaString("diretorio_arquivo_remessa");
            objeto.DiretorioArquivoRetorno = cursor.ObtenhaString("diretorio_arquivo_retorno");
            objeto.DiretorioArquivoBoleto = cursor.ObtenhaString("diretorio_arquivo_boleto");
            objeto.ComprovanteEntregaVenda = cursor.ObtenhaBoleano("comprovante_entrega_venda");
            objeto.ComprovanteEntregaComum = cursor.ObtenhaBoleano("comprovante_entrega_comum");
            objeto.ReciboPagadorVenda = cursor.ObtenhaBoleano("recibo_pagador_venda");
            objeto.ReciboPagadorComum = cursor.ObtenhaBoleano("recibo_pagador_comum");
            objeto.FormatoCarneVenda = cursor.ObtenhaBoleano("formato_carne_venda");
            objeto.FormatoCarneComum = cursor.ObtenhaBoleano("formato_carne_comum");
            objeto.ProtestarDiasUteisVenda = cursor.ObtenhaBoleano("protestar_dias_uteis_venda");
            objeto.ProtestarDiasUteisComum = cursor.ObtenhaBoleano("protestar_dias_uteis_comum");
            objeto.Ambiente = cursor.ObtenhaInteiro("ambiente");
            // The property Inativar is stored in the column inativo.
            objeto.Inativar = cursor.ObtenhaBoleano("inativo");
            objeto.Certificado = cursor.ObtenhaString("certificado");
            objeto.StatusRegistroOnline = cursor.ObtenhaInteiro("status_registro_online");
            objeto.ClienteId = cursor.ObtenhaString("cliente_id");
            objeto.SecretPass = cursor.ObtenhaString("secret_pass");
            objeto.CodigoProtesto = cursor.ObtenhaInteiro("codigo_protesto");
            objeto.DiasDevolucao = cursor.ObtenhaInteiro("dias_devolucao");
            objeto.DiasNegativar = cursor.ObtenhaInteiro("dias_negativar");
            objeto.ModalidadeCobranca = cursor.ObtenhaInteiro("modalidade_cobranca");
            objeto.VersaoLayoutArquivoRemessa = cursor.ObtenhaString("versao_layout_arquivo_remessa");

            // Add is called directly on Mensagens, so a new ConfiguracaoBoleto must start with a
            // non-null list. The query filters on objeto.Codigo, which must already be read from
            // the row above.
            using (IComando comando = this.ComandoParametrizado("SELECT mensagem FROM tb_configuracao_boleto_mensagem WHERE fk_configuracao_boleto = @codigo ORDER BY pk_configuracao_boleto_mensagem", "codigo", objeto.Codigo))
            {
                ICursor mensagens = comando.ObtenhaCursor();
                while (mensagens.Proximo())
                    objeto.Mensagens.Add(mensagens.ObtenhaString("mensagem"));
            }
            return objeto;
        }

        /// <summary>
        /// Troca as mensagens gravadas da configuração pelas do objeto.
        /// </summary>
        private void GravarMensagens(ConfiguracaoBoleto objeto)
        {
            // Deleting first and then inserting every item makes the stored set equal the object's
            // list. An empty list leaves no messages, and a text listed twice is stored as two
            // rows.
            ExcluirMensagens(objeto.Codigo);

            // Items are inserted one at a time in list order, and each command is disposed as soon
            // as it executes.
            foreach (string mensagem in objeto.Mensagens)
            {
                using (IComando comando = this.ComandoParametrizado("INSERT INTO tb_configuracao_boleto_mensagem (fk_configuracao_boleto, mensagem) VALUES (@codigo, @mensagem)", "codigo", objeto.Codigo, "mensagem", mensagem))
                    comando.Execute();
            }
        }

        /// <summary>
        /// Removes every message of the given configuration code; a code with no messages deletes
        /// nothing. Destruir calls it directly, and GravarMensagens calls it before inserting
        /// again.
        /// </summary>
        private void ExcluirMensagens(long codigo)
        {
            using (IComando comando = this.ComandoParametrizado("DELETE FROM tb_configuracao_boleto_mensagem WHERE fk_configuracao_boleto = @codigo", "codigo", codigo))
                comando.Execute();
        }

        /// <summary>
        /// The keys are tb_configuracao_boleto column names, matching those read in
        /// PreencherDominioProblema. The primary key is left out: creation gets it back in
        /// CodigoRegistro, and Editar passes it separately.
        /// </summary>
        private static Dictionary<string, object> Campos(ConfiguracaoBoleto objeto)
        {
            // A missing e-mail configuration becomes 0 here, and any code not above zero is then
            // stored as a database null. For example, ConfiguracaoSMTP with Codigo 7 is stored as
            // 7, while a null ConfiguracaoSMTP or one with Codigo 0 stores null.
            long smtp = objeto.ConfiguracaoSMTP == null ? 0 : objeto.ConfiguracaoSMTP.Codigo;
            return new Dictionary<string, object>
            {
                { "descricao", objeto.Descricao }, { "fk_beneficiario", objeto.Beneficiario.Codigo },
                { "fk_configuracao_smtp", smtp > 0 ? (object)smtp : null },
                { "proximo_nosso_numero", objeto.ProximoNossoNumero }, { "inicio_nosso_numero", objeto.InicioNossoNumero },
                { "fim_nosso_numero", objeto.FimNossoNumero }, { "sequencia_arquivo_remessa", objeto.SequenciaArquivoRemessa },
                { "especie", objeto.Especie }, { "aceite", objeto.Aceite }, { "carteira", objeto.Carteira },
                { "variacao_carteira", objeto.VariacaoCarteira }, { "leiaute_remessa", objeto.LeiauteRemessa },
                { "leiaute_retorno", objeto.LeiauteRetorno }, { "local_pagamento", objeto.LocalPagamento },
                { "diretorio_arquivo_remessa", objeto.DiretorioArquivoRemessa }, { "diretorio_arquivo_retorno", objeto.DiretorioArquivoRetorno },
                { "diretorio_arquivo_boleto", objeto.DiretorioArquivoBoleto },
                { "comprovante_entrega_venda", objeto.ComprovanteEntregaVenda }, { "comprovante_entrega_comum", objeto.ComprovanteEntregaComum },
                { "recibo_pagador_venda", objeto.ReciboPagadorVenda }, { "recibo_pagador_comum", objeto.ReciboPagadorComum },
                { "formato_carne_venda", objeto.FormatoCarneVenda }, { "formato_carne_comum", objeto.FormatoCarneComum },
                { "protestar_dias_uteis_venda", objeto.ProtestarDiasUteisVenda }, { "protestar_dias_uteis_comum", objeto.ProtestarDiasUteisComum },
                { "ambiente", objeto.Ambiente }, { "inativo", objeto.Inativar }, { "certificado", objeto.Certificado },
                { "status_registro_online", objeto.StatusRegistroOnline }, { "cliente_id", objeto.ClienteId },
                { "secret_pass", objeto.SecretPass }, { "codigo_protesto", objeto.CodigoProtesto },
                { "dias_devolucao", objeto.DiasDevolucao }, { "dias_negativar", objeto.DiasNegativar },
                { "modalidade_cobranca", objeto.ModalidadeCobranca }, { "versao_layout_arquivo_remessa", objeto.VersaoLayoutArquivoRemessa }
            };
        }

        #endregion Métodos
    }
}
