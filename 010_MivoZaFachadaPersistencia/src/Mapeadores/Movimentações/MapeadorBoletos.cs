/*
 * Persists generated boletos and their message lines, looks them up by several criteria and
 * updates single columns after printing, online registration and sequence changes. It also records
 * the remessa files that group boletos. Most reads pass through the private Consultar, which
 * appends a caller's WHERE fragment to a fixed SELECT, orders by due date and fills each row with
 * PreencherDominioProblema. That filler loads the boleto's configuration, client and receivable
 * title through three other mappers, so each boleto read triggers several further queries. Remessa
 * creation runs in one transaction: it stores the remessa, points each boleto's fk_remessa at it
 * and logs. ObterBoletosRemessa later reads that link back. AtualizarSequenciaRemessa and
 * AtualizarNossoNumero write to the configuration table rather than to tb_boleto.
 */
using GalraRex.DominioProblema.Financeiro;
using GalraRex.DominioProblema.Papel;
using GalraRex.FachadaPersistencia.Mapeadores;
using MivoZa.DominioProblema.Entidades;
using MivoZa.DominioProblema.Enumeradores;
using MivoZa.DominioProblema.Movimentações;
using MivoZa.FachadaPersistencia.Mapeadores.Cadastros;
using MivoZa.FachadaPersistencia.Mapeadores.Movimentações;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MivoZa.FachadaPersistencia.Mapeadores.Movimentacoes
{
    /// <summary>
    /// Mapeador dos boletos gerados (tb_boleto, com as mensagens em tb_mensagem_boleto) e das
    /// remessas de cobrança (tb_remessa_boleto).
    /// </summary>
    public class MapeadorBoletos : MapeadorCRUD<Boleto>
    {
        /// <summary>
        /// tb_boleto and pk_boleto are what the inherited CriarRegistro, EditarRegistro,
        /// DestruirRegistro and ObterRegistro calls in this class work on.
        /// </summary>
        public MapeadorBoletos()
        {
            this.Tabela = "tb_boleto";
            this.CampoIdentificador = "pk_boleto";
        }

        #region CRUD

        /// <summary>
        /// Inclui o boleto e suas mensagens.
        /// </summary>
        public override Retorno Criar(Boleto objeto)
        {
            // Campos needs Configuracao, Titulo and Pagador set, since it reads their codes
            // without null checks.
            Retorno retorno = this.CriarRegistro(Campos(objeto));
            if (!retorno.Status)
                return retorno;

            // The new key is copied to the boleto and then to each message's CodigoBoleto before
            // that message is created, so every message row carries the boleto's key.
            objeto.Codigo = retorno.CodigoRegistro;
            MapeadorMensagemBoleto mapeadorMensagem = new MapeadorMensagemBoleto();
            foreach (MensagemBoleto mensagem in objeto.Mensagens)
            {
                mensagem.CodigoBoleto = objeto.Codigo;
                Retorno retornoMensagem = mapeadorMensagem.Criar(mensagem);
                // The first message that fails ends the loop, and its Retorno is returned instead
                // of the boleto's; later messages are not attempted.
                if (!retornoMensagem.Status)
                    return retornoMensagem;
            }
            // On success the boleto's own Retorno, with its CodigoRegistro, is returned.
            return retorno;
        }

        public override Retorno Editar(Boleto objeto)
        {
            // Only the columns listed in Campos are rewritten. Message rows, fk_remessa, impresso
            // and the online registration columns keep their stored values.
            return this.EditarRegistro(Campos(objeto), objeto.Codigo);
        }

        public override Retorno Destruir(long codigo)
        {
            // Message rows reference the boleto through fk_boleto and are removed before the
            // boleto row. This delete runs whether or not the boleto row exists.
            using (IComando comando = this.ComandoParametrizado("DELETE FROM tb_mensagem_boleto WHERE fk_boleto = @codigo", "codigo", codigo))
                comando.Execute();
            return this.DestruirRegistro(codigo);
        }

        /// <summary>
        /// Preenche o boleto com sua configuração, o pagador, o título (com a situação atual) e as mensagens.
        /// </summary>
        protected override Boleto PreencherDominioProblema(ICursor cursor)
        {
            Boleto objeto = new Boleto();
            objeto.Codigo = cursor.ObtenhaLongo("pk_boleto");
            // Configuracao gets no fallback. Pagador falls back to an empty Cliente, and Titulo
            // falls back to a TituloFinanceiro whose Status is NãoEncontrado, so callers can
            // inspect Titulo.Status without a null check.
            objeto.Configuracao = new MapeadorConfiguracaoBoleto().ObterRegistro(cursor.ObtenhaLongo("fk_configuracao_boleto"));
            objeto.Pagador = new MapeadorCliente().ObterRegistro(cursor.ObtenhaLongo("fk_cliente")) ?? new Cliente();
            objeto.Titulo = new MapeadorFinanceiro().ObterTitulo(cursor.ObtenhaLongo("fk_titulo_receber"))
                ?? new TituloFinanceiro { Status = EStatusTituloFinanceiro.NãoEncontrado };
            objeto.CodigoBanco = cursor.ObtenhaInteiro("codigo_banco");
            objeto.CodigoBeneficiario = cursor.ObtenhaString("codigo_beneficiario");
            objeto.NomeBeneficiario = cursor.ObtenhaString("nome_beneficiario");
            objeto.Carteira = cursor.ObtenhaInteiro("carteira");
            objeto.NossoNumero = cursor.ObtenhaString("nosso_numero");
            objeto.SequenciaNossoNumero = cursor.ObtenhaLongo("sequencia_nosso_numero");
            objeto.NumeroDocumento = cursor.ObtenhaString("numero_documento");
            objeto.DataDocumento = cursor.ObtenhaData("data_documento");
            objeto.DataVencimento = cursor.ObtenhaData("data_vencimento");
            objeto.DataProcessamento = cursor.ObtenhaData("data_processamento");
            objeto.LocalPagamento = cursor.ObtenhaString("local_pagamento");
            objeto.DadosPagador = cursor.ObtenhaString("dados_pagador");
            objeto.Especie = cursor.ObtenhaString("especie");
            objeto.Aceite = cursor.ObtenhaString("aceite");
            objeto.Moeda = cursor.ObtenhaString("moeda");
            objeto.QuantidadeMoeda = cursor.ObtenhaDouble("quantidade_moeda");
            objeto.ValorDocumento = cursor.ObtenhaDouble("valor_documento");
            objeto.Juros = cursor.ObtenhaDouble("juros");
            objeto.Multa = cursor.ObtenhaDouble("multa");
            objeto.Desconto = cursor.ObtenhaDouble("desconto");
            objeto.OutrasDeducoes = cursor.ObtenhaDouble("outras_deducoes");
            objeto.OutrosAcrescimos = cursor.ObtenhaDouble("outros_acrescimos");
            objeto.ValorCobrado = cursor.ObtenhaDouble("valor_cobrado");
            objeto.DiasProtesto = cursor.ObtenhaInteiro("dias_protesto");
            objeto.ProtestoDiasUteis = cursor.ObtenhaBoleano("protesto_dias_uteis");
            objeto.CodigoProtesto = cursor.ObtenhaInteiro("codigo_protesto");
            objeto.CodigoModalidade = cursor.ObtenhaShort("codigo_modalidade");
            objeto.LinhaDigitavel = cursor.ObtenhaString("linha_digitavel");
            objeto.NomeArquivo = cursor.ObtenhaString("nome_arquivo");

            // Messages are read in key order, and each keeps its own key, the boleto code, text,
            // free reference and value. Mensagens must be non-null after new Boleto(), because Add
            // is called on it directly.
            using (IComando comando = this.ComandoParametrizado("SELECT * FROM tb_mensagem_boleto WHERE fk_boleto = @codigo ORDER BY pk_mensagem_boleto", "codigo", objeto.Codigo))
            {
                ICursor mensagens = comando.ObtenhaCursor();
                while (mensagens.Proximo())
                {
                    objeto.Mensagens.Add(new MensagemBoleto
                    {
                        Codigo = mensagens.ObtenhaLongo("pk_mensagem_boleto"),
                        CodigoBoleto = objeto.Codigo,
                        Mensagem = mensagens.ObtenhaString("mensagem"),
                        ReferenciaLivre = mensagens.ObtenhaString("referencia"),
                        Valor = mensagens.ObtenhaDouble("valor")
                    });
                }
            }
            return objeto;
        }

        /// <summary>
        /// fk_titulo_receber holds Titulo.Codigo, the key that MapeadorFinanceiro.ObterTitulo and
        /// ObterTitulosSemBoleto match on. numero_titulo copies Titulo.NumeroDocumento, the value
        /// that ObterRegistros, ObterBoleto and AtualizarImpressaoTitulo filter by.
        /// </summary>
        private static Dictionary<string, object> Campos(Boleto objeto)
        {
            return new Dictionary<string, object>
            {
                { "fk_configuracao_boleto", objeto.Configuracao.Codigo }, { "fk_titulo_receber", objeto.Titulo.Codigo },
                { "numero_titulo", objeto.Titulo.NumeroDocumento }, { "fk_cliente", objeto.Pagador.Codigo },
                { "codigo_banco", objeto.CodigoBanco }, { "codigo_beneficiario", objeto.CodigoBeneficiario },
                { "nome_beneficiario", objeto.NomeBeneficiario }, { "carteira", objeto.Carteira },
                { "nosso_numero", objeto.NossoNumero }, { "sequencia_nosso_numero", objeto.SequenciaNossoNumero },
                { "numero_documento", objeto.NumeroDocumento }, { "data_documento", objeto.DataDocumento },
                { "data_vencimento", objeto.DataVencimento }, { "data_processamento", objeto.DataProcessamento },
                { "local_pagamento", objeto.LocalPagamento }, { "dados_pagador", objeto.DadosPagador },
                { "especie", objeto.Especie }, { "aceite", objeto.Aceite }, { "moeda", objeto.Moeda },
                { "quantidade_moeda", objeto.QuantidadeMoeda }, { "valor_documento", objeto.ValorDocumento },
                { "juros", objeto.Juros }, { "multa", objeto.Multa }, { "desconto", objeto.Desconto },
                { "outras_deducoes", objeto.OutrasDeducoes }, { "outros_acrescimos", objeto.OutrosAcrescimos },
                { "valor_cobrado", objeto.ValorCobrado }, { "dias_protesto", objeto.DiasProtesto },
                { "protesto_dias_uteis", objeto.ProtestoDiasUteis }, { "codigo_protesto", objeto.CodigoProtesto },
                { "codigo_modalidade", objeto.CodigoModalidade }, { "linha_digitavel", objeto.LinhaDigitavel },
                { "nome_arquivo", objeto.NomeArquivo }
            };
        }

        #endregion CRUD

        #region Consultas

        /// <summary>
        /// Os boletos da condição (SQL com parâmetros em pares de nome e valor), em ordem de vencimento.
        /// </summary>
        private RetornoConsulta<Boleto> Consultar(string condicao, params object[] parametros)
        {
            // The condicao text is pasted into the SQL, while values travel only through
            // parametros as name followed by value. Each caller in this class builds its fragment
            // from literals.
            try
            {
                List<Boleto> boletos = new List<Boleto>();
                // Ordering by pk_boleto after data_vencimento fixes the order among boletos due
                // the same day. As a result, FirstOrDefault in ObterBoleto picks the lowest key
                // among equal due dates.
                using (IComando comando = this.ComandoParametrizado("SELECT * FROM tb_boleto WHERE " + condicao + " ORDER BY data_vencimento, pk_boleto", parametros))
                {
                    ICursor cursor = comando.ObtenhaCursor();
                    while (cursor.Proximo())
                        boletos.Add(this.PreencherDominioProblema(cursor));
                }
                return new RetornoConsulta<Boleto>(boletos);
            }
            catch (Exception ex)
            {
                // Any exception, including one from the nested lookups in
                // PreencherDominioProblema, yields a RetornoConsulta built from the message
                // instead of a list.
                return new RetornoConsulta<Boleto>(ex.Message);
            }
        }

        /// <summary>
        /// Boletos da consulta (configuração, período de vencimento, cliente e documento; zerados não filtram).
        /// </summary>
        public RetornoConsulta<Boleto> ObterRegistros(ConsultaBoletos consulta)
        {
            // Each filter has the form 'parameter is its empty value OR column matches'. A zero
            // code or number, or a date whose Date is 0001-01-01 (the default DateTime), therefore
            // drops that filter. For example, CodigoCliente 0 with CodigoConfiguracao 4 returns
            // the boletos of every client for configuration 4. The Date calls drop the time of
            // day, so a bound given with a time is compared at midnight of that day.
            return Consultar("(@configuracao = 0 OR fk_configuracao_boleto = @configuracao)" +
                             " AND (@inicio = '0001-01-01' OR data_vencimento >= @inicio) AND (@fim = '0001-01-01' OR data_vencimento <= @fim)" +
                             " AND (@cliente = 0 OR fk_cliente = @cliente) AND (@documento = 0 OR numero_titulo = @documento)",
                             "configuracao", consulta.CodigoConfiguracao, "inicio", consulta.DataInicial.Date, "fim", consulta.DataFinal.Date,
                             "cliente", consulta.CodigoCliente, "documento", consulta.NumeroDocumento);
        }

        public RetornoConsulta<Boleto> ObterBoletosGerados(ConsultaBoletos consulta)
        {
            // Runs exactly the same query as ObterRegistros.
            return ObterRegistros(consulta);
        }

        /// <summary>
        /// O boleto da configuração pelo número do título ou, sem número, pelo nosso número; null quando não há.
        /// </summary>
        public Boleto ObterBoleto(long codigoConfiguracao, long numeroTitulo, string nossoNumero)
        {
            // A positive title number wins, and nossoNumero is then not used. With numeroTitulo 0
            // or below, the lookup is by nossoNumero: for example, (3, 0, "00045") matches
            // nosso_numero "00045" within configuration 3.
            var consulta = numeroTitulo > 0
                ? Consultar("fk_configuracao_boleto = @configuracao AND numero_titulo = @titulo", "configuracao", codigoConfiguracao, "titulo", numeroTitulo)
                : Consultar("fk_configuracao_boleto = @configuracao AND nosso_numero = @nosso", "configuracao", codigoConfiguracao, "nosso", nossoNumero);
            // Several matches give the one with the earliest due date, lowest key first; no match
            // gives null.
            return consulta.Registros.FirstOrDefault();
        }

        public RetornoConsulta<Boleto> ObterBoletosRemessa(long remessa)
        {
            // fk_remessa is set by CriarRegistroRemessa, so this returns the boletos that a stored
            // remessa grouped.
            return Consultar("fk_remessa = @remessa", "remessa", remessa);
        }

        public RetornoConsulta<Boleto> ObterBoletosGeradosServico(long numeroNota)
        {
            return Consultar("numero_nota = @nota", "nota", numeroNota);
        }

        /// <summary>
        /// Os arquivos dos boletos de uma nota de serviço.
        /// </summary>
        public List<string> ObterBoletosServico(long numeroNota)
        {
            // Gives each boleto's file name in the order Consultar returns them; the full boletos,
            // with their nested lookups, are still loaded first.
            return ObterBoletosGeradosServico(numeroNota).Registros.Select(b => b.NomeArquivo).ToList();
        }

        /// <summary>
        /// Boletos da configuração da notificação cuja data (vencimento ou emissão) está a tantos
        /// dias de hoje quantos o item pede (antes, no dia ou depois).
        /// </summary>
        public List<Boleto> ObterBoletosGeradosParaEnvioNotificacao(NotificacaoCobranca configuracaoNotificacao, NotificacaoCobrancaItem itemNotificacaoCobranca)
        {
            // Emissao compares data_documento, and any other type compares data_vencimento; the
            // column name comes from these two literals only. The match is by equality, so only
            // boletos dated exactly on the day ObterDataTitulo gives for today are returned.
            string coluna = itemNotificacaoCobranca.TipoDataNotificacao == ETipoDataNotificacao.Emissao ? "data_documento" : "data_vencimento";
            return Consultar("fk_configuracao_boleto = @configuracao AND " + coluna + " = @data",
                             "configuracao", configuracaoNotificacao.ConfiguracaoBoleto.Codigo, "data", itemNotificacaoCobranca.ObterDataTitulo(DateTime.Today)).Registros;
        }

        /// <summary>
        /// Os e-mails do cadastro do cliente (separados por ';').
        /// </summary>
        public List<string> ObterEmailsBoletoCliente(long codigoCliente)
        {
            using (IComando comando = this.ComandoParametrizado("SELECT email FROM cliente WHERE codigo = @codigo", "codigo", codigoCliente))
            {
                object emails = comando.ObtenhaValorUnico();
                // Convert.ToString turns null or DBNull into an empty string, so an absent value
                // gives an empty list. For "x; y;", the split drops the trailing empty entry and
                // Trim removes the space, giving "x" and "y". An entry made only of spaces
                // survives the split and becomes an empty string.
                return Convert.ToString(emails).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(e => e.Trim()).ToList();
            }
        }

        /// <summary>
        /// Sucesso quando o nosso número ainda não foi usado por outro boleto da configuração e do banco.
        /// </summary>
        public Retorno VerificarNossoNumero(long nossoNumero, long codigoConfiguracao, long codigoBanco)
        {
            // The check uses the numeric sequencia_nosso_numero, not the nosso_numero text, and
            // codigoBanco is passed as int. A count of 0 is success; any other count fails, with
            // the number in the message.
            using (IComando comando = this.ComandoParametrizado("SELECT count(*) FROM tb_boleto WHERE sequencia_nosso_numero = @nosso AND fk_configuracao_boleto = @configuracao AND codigo_banco = @banco",
                                                                "nosso", nossoNumero, "configuracao", codigoConfiguracao, "banco", (int)codigoBanco))
            {
                return Convert.ToInt64(comando.ObtenhaValorUnico()) == 0 ? new Retorno(true) : new Retorno(false, "Nosso número " + nossoNumero.ToString() + " já utilizado!");
            }
        }

        #endregion Consultas

        #region Atualizações

        public Retorno AtualizarSequenciaRemessa(long codigoConfiguracao, long sequenciaRemessa)
        {
            // Only this one column of the configuration row changes, and
            // MapeadorConfiguracaoBoleto reads it back as SequenciaArquivoRemessa.
            return ExecutarParametrizado("UPDATE tb_configuracao_boleto SET sequencia_arquivo_remessa = @sequencia WHERE pk_configuracao_boleto = @codigo", null, "sequencia", sequenciaRemessa, "codigo", codigoConfiguracao);
        }

        public Retorno AtualizarNossoNumero(long codigoConfiguracao, long proximoNossoNumero)
        {
            // Sets proximo_nosso_numero, which MapeadorConfiguracaoBoleto reads back as
            // ProximoNossoNumero.
            return ExecutarParametrizado("UPDATE tb_configuracao_boleto SET proximo_nosso_numero = @proximo WHERE pk_configuracao_boleto = @codigo", null, "proximo", proximoNossoNumero, "codigo", codigoConfiguracao);
        }

        public Retorno AtualizarImpressaoTitulo(long numeroDocumento, string nossoNumero)
        {
            // Both the title number and the nosso número must match, and every matching row is
            // marked as printed.
            return ExecutarParametrizado("UPDATE tb_boleto SET impresso = true WHERE numero_titulo = @titulo AND nosso_numero = @nosso", null, "titulo", numeroDocumento, "nosso", nossoNumero);
        }

        public Retorno AtualizarRegistroOnline(long codigoBoleto, string numeroRegistro)
        {
            // now() takes the registration time from the database server's clock rather than the
            // application's.
            return ExecutarParametrizado("UPDATE tb_boleto SET numero_registro_online = @numero, data_registro_online = now() WHERE pk_boleto = @codigo",
                                         "Boleto " + codigoBoleto.ToString() + " não encontrado!", "numero", numeroRegistro, "codigo", codigoBoleto);
        }

        #endregion Atualizações

        #region Remessas

        /// <summary>
        /// Grava a remessa e liga a ela os seus boletos, numa transação.
        /// </summary>
        public Retorno CriarRegistroRemessa(Remessa remessa)
        {
            // The transaction is opened before the try, so the insert, every fk_remessa update and
            // the log share one transaction that FinalizarTransacao ends.
            this.IniciarTransacao();
            try
            {
                // RETURNING pk_id hands back the new key in the same statement, and it is stored
                // in remessa.Codigo before the boletos are linked. A remessa without a
                // configuration is stored with 0.
                using (IComando comando = this.ComandoParametrizado("INSERT INTO tb_remessa_boleto (data_geracao, nome_arquivo, fk_configuracao_boleto) VALUES (@data, @nome, @configuracao) RETURNING pk_id",
                                                                    "data", remessa.DataGeracao, "nome", remessa.NomeArquivo, "configuracao", remessa.ConfiguracaoBoleto == null ? 0 : remessa.ConfiguracaoBoleto.Codigo))
                    remessa.Codigo = Convert.ToInt64(comando.ObtenhaValorUnico());

                // Each boleto needs its Codigo already set; a boleto whose key matches no row
                // updates nothing.
                foreach (Boleto boleto in remessa.Boletos)
                {
                    using (IComando comando = this.ComandoParametrizado("UPDATE tb_boleto SET fk_remessa = @remessa WHERE pk_boleto = @boleto", "remessa", remessa.Codigo, "boleto", boleto.Codigo))
                        comando.Execute();
                }
                // The outcome handed to FinalizarTransacao is the Retorno of the log write.
                return this.FinalizarTransacao(this.GravarLogSenha(new LogSenha(DateTime.Now, "Geração de remessa " + remessa.NomeArquivo, "Geração de remessa")));
            }
            catch (Exception ex)
            {
                return this.FinalizarTransacao(new Retorno(false, ex.Message));
            }
        }

        public RetornoConsulta<Remessa> ObterRemessas(ConsultaRemessa consulta)
        {
            try
            {
                List<Remessa> remessas = new List<Remessa>();
                // Casting data_geracao to date compares only the day, so a remessa generated at
                // any hour of the final day is included. Passing the same day as inicio and fim
                // lists that day's remessas in key order.
                using (IComando comando = this.ComandoParametrizado("SELECT * FROM tb_remessa_boleto WHERE data_geracao::date BETWEEN @inicio AND @fim ORDER BY pk_id",
                                                                    "inicio", consulta.DataInicial.Date, "fim", consulta.DataFinal.Date))
                {
                    ICursor cursor = comando.ObtenhaCursor();
                    while (cursor.Proximo())
                    {
                        Remessa remessa = new Remessa();
                        remessa.Codigo = cursor.ObtenhaLongo("pk_id");
                        remessa.DataGeracao = cursor.ObtenhaData("data_geracao");
                        remessa.NomeArquivo = cursor.ObtenhaString("nome_arquivo");
                        // Each remessa loads its configuration through MapeadorConfiguracaoBoleto,
                        // which in turn loads that configuration's beneficiary, e-mail
                        // configuration and messages.
                        remessa.ConfiguracaoBoleto = new MapeadorConfiguracaoBoleto().ObterRegistro(cursor.ObtenhaLongo("fk_configuracao_boleto"));
                        remessas.Add(remessa);
                    }
                }
                return new RetornoConsulta<Remessa>(remessas);
            }
            catch (Exception ex)
            {
                return new RetornoConsulta<Remessa>(ex.Message);
            }
        }

        /// <summary>
        /// Quantas remessas de cobrança foram geradas no dia (em CodigoRegistro).
        /// </summary>
        public Retorno ObterQuandidadeRemessasDia(DateTime data)
        {
            try
            {
                // The count is carried by the Retorno's long argument; an exception returns a
                // failed Retorno with the message instead.
                using (IComando comando = this.ComandoParametrizado("SELECT count(*) FROM tb_remessa_boleto WHERE data_geracao::date = @data", "data", data.Date))
                    return new Retorno(true, Convert.ToInt64(comando.ObtenhaValorUnico()));
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        #endregion Remessas
    }
}
