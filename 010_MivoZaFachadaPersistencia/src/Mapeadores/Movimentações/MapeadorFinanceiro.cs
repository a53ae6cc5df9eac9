/*
 * Reads receivable titles from contas_receber into TituloFinanceiro objects and writes the related
 * financial records. These writes settle receivable and payable titles, mark titles as discounted,
 * record a paid title that was absent and post daily and general cash movements plus a
 * movimentacao_contabil entry. PreencherDominioProblema turns the letters in the status column
 * into EStatusTituloFinanceiro values. The notification query and the query for titles without a
 * boleto both select on the letter 'A'. Cash movement keys are computed as the current maximum
 * plus one and come back in CodigoRegistro once the movement is inserted.
 */
using GalraRex.DominioProblema.Financeiro;
using GalraRex.FachadaPersistencia.Mapeadores;
using MivoZa.DominioProblema.Entidades;
using MivoZa.DominioProblema.Enumeradores;
using MivoZa.DominioProblema.Movimentações;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using System;
using System.Collections.Generic;

namespace MivoZa.FachadaPersistencia.Mapeadores.Movimentações
{
    /// <summary>
    /// Mapeador do financeiro do ERP: títulos a receber (contas_receber) e a pagar (contas_apagar),
    /// caixas diário e geral e movimentação contábil das baixas.
    /// </summary>
    public class MapeadorFinanceiro : MapeadorCRUD<TituloFinanceiro>
    {
        /// <summary>
        /// Keyed by sequencia, so ObterRegistro and ObterTitulo find titles by that sequence, not
        /// by document number. MapeadorBoletos loads a boleto's title this way from
        /// fk_titulo_receber.
        /// </summary>
        public MapeadorFinanceiro()
        {
            this.Tabela = "contas_receber";
            this.CampoIdentificador = "sequencia";
        }

        /// <summary>
        /// Grava a transação aberta (a grafia com que a fachada a chama).
        /// </summary>
        public void AceitarTranscao()
        {
            this.AceitarTransacao();
        }

        /// <summary>
        /// O título a receber de código (sequência) informado; null quando não há.
        /// </summary>
        public TituloFinanceiro ObterTitulo(long codigo)
        {
            return this.ObterRegistro(codigo);
        }

        protected override TituloFinanceiro PreencherDominioProblema(ICursor cursor)
        {
            TituloFinanceiro objeto = new TituloFinanceiro();
            objeto.Codigo = cursor.ObtenhaLongo("sequencia");
            objeto.NumeroDocumento = cursor.ObtenhaLongo("numero_do_documento");
            // Column codigo is the client's code and nome is its name. Both are written into the
            // Cliente already present on a new TituloFinanceiro, and only these two fields are
            // filled.
            objeto.Cliente.Codigo = cursor.ObtenhaLongo("codigo");
            objeto.Cliente.Nome = cursor.ObtenhaString("nome");
            string status = cursor.ObtenhaString("status");
            // Only 'B' and 'D' are recognised; 'A', any other letter and null all give Aberto. For
            // example, 'X' reads as Aberto.
            objeto.Status = status == "B" ? EStatusTituloFinanceiro.Baixado : status == "D" ? EStatusTituloFinanceiro.Descontado : EStatusTituloFinanceiro.Aberto;
            objeto.CodigoEmpresa = cursor.ObtenhaLongo("empresa");
            objeto.DataEmissao = cursor.ObtenhaData("data_de_emissao");
            objeto.DataVencimento = cursor.ObtenhaData("data_do_vencimento");
            objeto.DataPagamento = cursor.ObtenhaData("data_pagamento");
            objeto.Valor = cursor.ObtenhaDouble("valor");
            objeto.ValorPago = cursor.ObtenhaDouble("valor_pago");
            objeto.ValorJuros = cursor.ObtenhaDouble("valor_juros");
            objeto.ValorDesconto = cursor.ObtenhaDouble("desconto");
            return objeto;
        }

        #region Títulos

        /// <summary>
        /// Baixa o título a receber (pelo código, ou pelo número do documento quando sem código).
        /// </summary>
        public Retorno BaixarTitulo(TituloFinanceiro titulo)
        {
            // With Codigo above zero, only the row with that sequencia is settled. With Codigo 0,
            // every row whose numero_do_documento equals NumeroDocumento is settled: Codigo 0 with
            // document 1550 settles all rows numbered 1550. A negative Codigo satisfies neither
            // branch and updates nothing. Only the date part of DataPagamento is stored.
            return ExecutarParametrizado("UPDATE contas_receber SET status = 'B', data_pagamento = @data, valor_pago = @valor, valor_juros = @juros, desconto = @desconto" +
                            " WHERE (@codigo > 0 AND sequencia = @codigo) OR (@codigo = 0 AND numero_do_documento = @documento)",
                            "Título " + titulo.NumeroDocumento.ToString() + " não encontrado!",
                            "data", titulo.DataPagamento.Date, "valor", titulo.ValorPago, "juros", titulo.ValorJuros, "desconto", titulo.ValorDesconto,
                            "codigo", titulo.Codigo, "documento", titulo.NumeroDocumento);
        }

        /// <summary>
        /// Baixa o título a pagar.
        /// </summary>
        public Retorno BaixarTituloPagar(TituloFinanceiro titulo)
        {
            // contas_apagar rows are matched only by sequencia, and their status column is left
            // unchanged.
            return ExecutarParametrizado("UPDATE contas_apagar SET data_pagamento = @data, valor_pago = @valor WHERE sequencia = @codigo",
                            "Título " + titulo.NumeroDocumento.ToString() + " não encontrado!",
                            "data", titulo.DataPagamento.Date, "valor", titulo.ValorPago, "codigo", titulo.Codigo);
        }

        /// <summary>
        /// Lança como título a receber já baixado um título pago no banco que não estava no financeiro.
        /// </summary>
        public Retorno BaixarTituloNaoEncontrado(TituloFinanceiro titulo)
        {
            // The row is written with status 'B', which PreencherDominioProblema reads back as
            // Baixado. It therefore never appears among the open titles selected by status 'A'.
            return ExecutarParametrizado("INSERT INTO contas_receber (numero_do_documento, codigo, nome, data_do_vencimento, valor, valor_pago, valor_juros, desconto, data_pagamento, status, empresa)" +
                            " VALUES (@documento, @cliente, @nome, @vencimento, @valor, @pago, @juros, @desconto, @data, 'B', @empresa)", null,
                            "documento", titulo.NumeroDocumento, "cliente", titulo.Cliente.Codigo, "nome", titulo.Cliente.Nome,
                            "vencimento", titulo.DataVencimento.Date, "valor", titulo.Valor, "pago", titulo.ValorPago, "juros", titulo.ValorJuros,
                            "desconto", titulo.ValorDesconto, "data", titulo.DataPagamento.Date, "empresa", titulo.CodigoEmpresa);
        }

        /// <summary>
        /// Marca o título como descontado pelo portador.
        /// </summary>
        public Retorno DescontarTitulo(long numeroDocumento, long codigoPortador, string nomePortador)
        {
            // Rows are matched by document number alone, so every receivable row with that number
            // gets status 'D', which reads back as Descontado, together with the portador's code
            // and name.
            return ExecutarParametrizado("UPDATE contas_receber SET status = 'D', fk_portador = @portador, nome_portador = @nome WHERE numero_do_documento = @documento",
                            "Título " + numeroDocumento.ToString() + " não encontrado!",
                            "portador", codigoPortador, "nome", nomePortador, "documento", numeroDocumento);
        }

        /// <summary>
        /// Títulos a receber em aberto da empresa e do tipo de documento da notificação cuja data
        /// (vencimento ou emissão) está a tantos dias de hoje quantos o item pede.
        /// </summary>
        public List<TituloFinanceiro> ObtenhaTitulosParaEnvioNotificacao(NotificacaoCobranca configuracaoNotificacao, NotificacaoCobrancaItem itemNotificacaoCobranca)
        {
            // Emissao compares data_de_emissao, and any other type compares data_do_vencimento;
            // the name comes from these two literals only. Only open titles ('A') of the
            // notification's company and document type dated exactly on the day ObterDataTitulo
            // gives for today are returned, ordered by sequencia.
            string coluna = itemNotificacaoCobranca.TipoDataNotificacao == ETipoDataNotificacao.Emissao ? "data_de_emissao" : "data_do_vencimento";
            List<TituloFinanceiro> titulos = new List<TituloFinanceiro>();
            using (IComando comando = this.ComandoParametrizado("SELECT * FROM contas_receber WHERE status = 'A' AND empresa = @empresa AND tipo_documento = @tipo AND " + coluna + " = @data ORDER BY sequencia",
                                                                "empresa", configuracaoNotificacao.CodigoEmpresa, "tipo", configuracaoNotificacao.CodigoTipoDocumento, "data", itemNotificacaoCobranca.ObterDataTitulo(DateTime.Today)))
            {
                ICursor cursor = comando.ObtenhaCursor();
                while (cursor.Proximo())
                    titulos.Add(this.PreencherDominioProblema(cursor));
            }
            return titulos;
        }

        /// <summary>
        /// Títulos a receber em aberto com vencimento no período e ainda sem boleto.
        /// </summary>
        public List<TituloFinanceiro> ObterTitulosSemBoleto(DateTime dataInicial, DateTime dataFinal)
        {
            List<TituloFinanceiro> titulos = new List<TituloFinanceiro>();
            // NOT EXISTS checks tb_boleto.fk_titulo_receber, the column MapeadorBoletos fills from
            // Titulo.Codigo. A title therefore drops out of this list once any boleto references
            // its sequencia. BETWEEN includes both dates.
            using (IComando comando = this.ComandoParametrizado("SELECT * FROM contas_receber cr WHERE status = 'A' AND data_do_vencimento BETWEEN @inicio AND @fim" +
                                                                " AND NOT EXISTS (SELECT 1 FROM tb_boleto b WHERE b.fk_titulo_receber = cr.sequencia) ORDER BY data_do_vencimento, sequencia",
                                                                "inicio", dataInicial.Date, "fim", dataFinal.Date))
            {
                ICursor cursor = comando.ObtenhaCursor();
                while (cursor.Proximo())
                    titulos.Add(this.PreencherDominioProblema(cursor));
            }
            return titulos;
        }

        /// <summary>
        /// O tipo de documento dos boletos (o primeiro cuja descrição começa por BOLETO); null quando não há.
        /// </summary>
        public TipoDocumento ObterTipoDocumentoBoleto()
        {
            // ILIKE matches regardless of case, so a description such as 'Boleto bancário'
            // qualifies; among several matches, the lowest codigo is taken.
            using (IComando comando = this.ObtenhaComando("SELECT codigo, descricao FROM tipo_documento WHERE descricao ILIKE 'BOLETO%' ORDER BY codigo LIMIT 1"))
            {
                ICursor cursor = comando.ObtenhaCursor();
                if (!cursor.Proximo())
                    return null;
                return new TipoDocumento { Codigo = cursor.ObtenhaLongo("codigo"), Descricao = cursor.ObtenhaString("descricao") };
            }
        }

        #endregion Títulos

        #region Caixa

        /// <summary>
        /// Se o caixa diário do operador está aberto na data.
        /// </summary>
        public bool VerificarCaixaDiarioAberto(long caixa, long empresa, DateTime data, long usuario)
        {
            // Counts the openings for the same caixa, company, day and user that are not closed;
            // one or more means the caixa is open.
            using (IComando comando = this.ComandoParametrizado("SELECT count(*) FROM caixa_diario_abertura WHERE caixa = @caixa AND empresa = @empresa AND data = @data AND usuario = @usuario AND NOT fechado",
                                                                "caixa", caixa, "empresa", empresa, "data", data.Date, "usuario", usuario))
                return Convert.ToInt64(comando.ObtenhaValorUnico()) > 0;
        }

        public long ObterProximoIdentificadorMovimentoDiario()
        {
            // An empty table gives 1, and a maximum of 41 gives 42. CriarMovimentoCaixa inserts
            // the movement's Codigo exactly as given, so this value becomes the row's key only
            // when the caller copies it into MovimentoCaixa.Codigo.
            using (IComando comando = this.ObtenhaComando("SELECT coalesce(max(codigo), 0) + 1 FROM caixa_diario"))
                return Convert.ToInt64(comando.ObtenhaValorUnico());
        }

        public long ObterProximoIdentificadorMovimentoGeral()
        {
            using (IComando comando = this.ObtenhaComando("SELECT coalesce(max(codigo), 0) + 1 FROM caixa_geral"))
                return Convert.ToInt64(comando.ObtenhaValorUnico());
        }

        public Retorno CriarMovimentoCaixaDiario(MovimentoCaixa movimento)
        {
            return CriarMovimentoCaixa("caixa_diario", movimento);
        }

        public Retorno CriarMovimentoCaixaGeral(MovimentoCaixa movimento)
        {
            return CriarMovimentoCaixa("caixa_geral", movimento);
        }

        private Retorno CriarMovimentoCaixa(string tabela, MovimentoCaixa movimento)
        {
            // tabela is one of the two literals passed by the public wrappers, and both tables
            // take the same column list.
            Retorno retorno = ExecutarParametrizado("INSERT INTO " + tabela + " (codigo, empresa, usuario, data, documento, historico, valor) VALUES (@codigo, @empresa, @usuario, @data, @documento, @historico, @valor)", null,
                                       "codigo", movimento.Codigo, "empresa", movimento.CodigoEmpresa, "usuario", movimento.CodigoUsuario, "data", movimento.Data.Date,
                                       "documento", movimento.NumeroDocumento, "historico", movimento.Historico, "valor", movimento.Valor);
            // The insert supplies its own key, so CodigoRegistro is filled from movimento.Codigo,
            // whatever the insert's Status.
            retorno.CodigoRegistro = movimento.Codigo;
            return retorno;
        }

        /// <summary>
        /// Lança na contabilidade a baixa do título, com os movimentos de caixa que a fizeram.
        /// </summary>
        public Retorno InserirMovimentacaoContabil(BaixaDescontoTitulos baixa, TituloFinanceiro titulo, List<long> movimentacoesCaixa)
        {
            // The caixa movement codes are joined with commas: 12, 15 and 19 become "12,15,19",
            // and an empty list stores an empty string. The value posted is titulo.ValorPago, and
            // the date is the date part of baixa.DataBaixa.
            return ExecutarParametrizado("INSERT INTO movimentacao_contabil (data, documento, historico, valor, movimentos) VALUES (@data, @documento, @historico, @valor, @movimentos)", null,
                            "data", baixa.DataBaixa.Date, "documento", titulo.NumeroDocumento, "historico", baixa.Historico, "valor", titulo.ValorPago,
                            "movimentos", string.Join(",", movimentacoesCaixa));
        }

        #endregion Caixa
    }
}
