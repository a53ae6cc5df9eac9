/*
 * Stores and reads the product lines of a production apontamento in tb_chf_apontamento_produto,
 * each tied to its apontamento by fk_apontamento. Reading maps each row and, for each row, loads
 * its traceability records and works out TipoProduto from which of four link tables
 * (matéria-prima, intermediário, refugo, acabado) holds a row for it. Cancelling marks every line
 * of the apontamento as Cancelado and then hands the given item to CancelarVinculoTipoProduto.
 * That method reverses stock, traceability and grade movements according to the runtime type of
 * the item's TipoProduto, so the item should come from the read path with TipoProduto filled.
 */
using GalraRex.DominioProblema.Enumeradores;
using GalraRex.FachadaPersistencia.Fachadas.Movimentacao;
using GalraRex.FachadaPersistencia.Mapeadores;
using GalraRex.FachadaPersistencia.Mapeadores.Estoque;
using GalraRex.FachadaPersistencia.Mapeadores.Movimentacao;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.Utilitarios;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalraRex.PrototipoCriador.Interfaces.Fachada.Estoque;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema.Logistica;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public partial class MapeadorApontamentoProduto : MapeadorCRUD<ApontamentoProduto>
    {
        private long CodigoOP { get; set; }
        /// <summary>
        /// Sets the table and key column that the MapeadorCRUD base uses for its generic
        /// operations, and keeps the production order code given by the caller.
        /// </summary>
        public MapeadorApontamentoProduto(long ordemProducao)
        {
            Tabela = "tb_chf_apontamento_produto";
            CampoIdentificador = "pk_id";
            CodigoOP = ordemProducao;
        }

        /// <summary>
        /// Inserts one line by building the column and value lists as SQL text. On success the new
        /// key is written to objeto.Codigo before ManterVinculoTipoProduto runs. A failure from
        /// CriarRegistro comes back with a prefixed message, and any exception becomes Status false
        /// carrying the exception message.
        /// </summary>
        public override Retorno Criar(ApontamentoProduto objeto)
        {
            var retorno = new Retorno();

            var campos = new StringBuilder();
            var valores = new StringBuilder();
            campos.Append("fk_apontamento, fk_produto, fk_unidade, quantidade, status_operacao");

            valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            // Quotes in the product code are doubled for the SQL literal. A null code gives the
            // empty literal '', because the null-conditional result concatenates as an empty
            // string.
            valores.Append("'" + objeto.Produto.Codigo?.Replace("'", "''") + "', ");
            valores.Append(objeto.CodigoUnidade.ToString() + ", ");
            // Commas become dots so the literal reads as one decimal: 2.5, rendered as "2,5" under
            // a comma-decimal culture, is written as 2.5.
            valores.Append(objeto.Quantidade.ToString().Replace(",", ".") + ", ");
            // Status is written as its bare value. Elsewhere in this class it is read with
            // ObtenhaInteiro and compared with int enum values.
            valores.Append(objeto.Status);

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());

                //VALIDAÇÕES
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    // Runs before the following call, so that call sees the key of the row just
                    // saved.
                    objeto.Codigo = retorno.CodigoRegistro;
                    retorno.Mensagem = "Cadastro salvo!";

                    ManterVinculoTipoProduto(objeto);
                }
                return retorno;
            }
            catch (Exception e)
            {
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Cancels at apontamento level. The update matches fk_apontamento, so every product line
        /// of that apontamento is set to Cancelado, but the stock and traceability reversal runs
        /// only for the objeto passed in. objeto.Status is not changed here, so
        /// CancelarVinculoTipoProduto still sees the status the item had when it was loaded.
        /// </summary>
        public Retorno LancarCancelamentoApontamentoProduto(ApontamentoProduto objeto)
        {
            var retorno = new Retorno();
            var sql = new StringBuilder();
            sql.Append("update tb_chf_apontamento_produto set status_operacao = " + ((int)EStatus.Cancelado).ToString());
            sql.Append(" where fk_apontamento = " + objeto.CodigoVinculo.ToString());
            try
            {
                // Status is true only when at least one row was updated, and only then does the
                // reversal run. Its Retorno replaces this one, so the caller gets the outcome of
                // the last reversal step; with zero rows updated, Status is false and no message
                // is set.
                retorno.Status = ObtenhaComando(sql.ToString()).Execute() > 0;

                if(retorno.Status)
                    retorno = CancelarVinculoTipoProduto(objeto);
            }
            catch (Exception e)
            {
                retorno.Status = false;
                retorno.Mensagem = e.Message;
            }
            return retorno;
        }

        /// <summary>
        /// Lists the product lines of one apontamento, optionally only those of one product. The
        /// default "" adds no product filter. A null codigoProduto is not treated as empty: it adds
        /// fk_produto = '', which matches only an empty product code.
        /// </summary>
        public List<ApontamentoProduto> ObterListaApontamentosProdutoPorCodigoApontamento(long codigoApt, string codigoProduto = "")
        {
            var lista = new List<ApontamentoProduto>();
            var sql = new StringBuilder();

            sql.Append(" SELECT pk_id as codigo_apt_prod, fk_apontamento as codigo_apt, fk_produto as codigo_produto, ");
            sql.Append(" pd.descricao as nome_produto, fk_unidade as codigo_unidade, u.unidade as sigla, quantidade, status_operacao ");
            sql.Append(" FROM public.tb_chf_apontamento_produto aptprod ");
            // These are inner joins, so a line whose product or unit has no row in produto or
            // cadastro_unidades is left out of the list.
            sql.Append(" inner join produto pd on pd.codigo = aptprod.fk_produto");
            sql.Append(" inner join cadastro_unidades u on u.codigo = aptprod.fk_unidade ");
            sql.Append(" where fk_apontamento = " + codigoApt.ToString());
            sql.Append((codigoProduto != "") ? " and fk_produto = '" + codigoProduto?.Replace("'", "''") + "' " : "");
            try
            {
                // Any exception stops the read and returns whatever was added so far, possibly an
                // empty list. Each row passes through PreencherDominioProblema, which runs further
                // queries of its own for that row.
                var cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
                while (cursor.Proximo())
                {
                    lista.Add(PreencherDominioProblema(cursor));
                }
            }
            catch
            {

            }
            return lista;
        }

        /// <summary>
        /// Maps one row using the aliases of the select in
        /// ObterListaApontamentosProdutoPorCodigoApontamento, so those aliases must stay in step
        /// with it. For each row it also queries the traceability records and the type link; the
        /// type link takes one more query when a link table matches.
        /// </summary>
        protected override ApontamentoProduto PreencherDominioProblema(ICursor cursor)
        {
            var apontamentoProduto = new ApontamentoProduto();

            apontamentoProduto.Codigo = cursor.ObtenhaLongo("codigo_apt_prod");
            apontamentoProduto.CodigoUnidade = cursor.ObtenhaLongo("codigo_unidade");
            apontamentoProduto.CodigoVinculo = cursor.ObtenhaLongo("codigo_apt");
            apontamentoProduto.Produto.Codigo = cursor.ObtenhaString("codigo_produto");
            apontamentoProduto.Produto.Nome = cursor.ObtenhaString("nome_produto");
            // The line's unit is added to the product's unit list, with its sigla taken from
            // cadastro_unidades.
            apontamentoProduto.Produto.Unidades.Add(new UnidadeMedida() { Codigo = cursor.ObtenhaLongo("codigo_unidade"), Sigla = cursor.ObtenhaString("sigla") });
            // Loaded by the line's own key and the Industria_Apontamento movement type. These are
            // the records that CancelarVinculoTipoProduto later reverses.
            apontamentoProduto.Produto.Rastreabilidades = new MapeadorMovimentoRastreabilidade().ObterRastreabilidadesItem(apontamentoProduto.Codigo, ETipoMovimento.Industria_Apontamento);
            apontamentoProduto.Quantidade = cursor.ObtenhaDouble("quantidade");
            apontamentoProduto.Status = cursor.ObtenhaInteiro("status_operacao");

            // Null when the line has no row in any of the four link tables. In that case
            // cancellation does no stock or traceability reversal.
            apontamentoProduto.TipoProduto = ObterTipoProdutoPorCodigoApontamentoProduto(apontamentoProduto.Codigo);

            return apontamentoProduto;
        }

        /// <summary>
        /// Returns, as text, the key stored in whichever link table holds the line. The tables are
        /// checked in the CASE order: matéria-prima, intermediário, refugo, acabado. No row, or any
        /// exception, gives "0".
        /// </summary>
        private string ObterCodigoVinculoComponenteProduto(long codigoAptProd)
        {
            var sql = new StringBuilder();

            sql.Append(" SELECT aptprod.pk_id as codigo_apt_prod, ");
            sql.Append(" case when aptmp.fk_apontamentoproduto is not null then aptmp.fk_materia_prima ");
            sql.Append(" when aptpi.fk_apontamentoproduto is not null then aptpi.fk_produto_intermediario ");
            sql.Append(" when aptr.fk_apontamentoproduto is not null then aptr.fk_refugo ");
            sql.Append(" when aptpa.fk_apontamentoproduto is not null then aptpa.fk_produto_acabado ");
            sql.Append(" else 0 end as codigo_vinculo ");

            sql.Append(" FROM public.tb_chf_apontamento_produto aptprod ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_materia_prima aptmp ON aptprod.pk_id = aptmp.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_refugo aptr ON aptprod.pk_id = aptr.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto_intermediario aptpi ON aptprod.pk_id = aptpi.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto_acabado aptpa ON aptprod.pk_id = aptpa.fk_apontamentoproduto ");
            sql.Append(" where aptprod.pk_id = " + codigoAptProd.ToString());
            try
            {
                var dados = ObtenhaComando(sql.ToString());
                var cursor = dados.ObtenhaCursor();
                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();
                    return cursor.ObtenhaString("codigo_vinculo");

                }
                else
                    return "0";
            }
            catch
            {
                return "0";
            }
        }
        /// <summary>
        /// Finds the link table that holds the line and returns a matching
        /// ApontamentoProdutoAcabado, ApontamentoProdutoIntermediario,
        /// ApontamentoProdutoMateriaPrima or ApontamentoRefugo, with its link code filled from a
        /// second query. It returns null when no table matches or on any exception. If a line sits
        /// in more than one table, the CASE order decides the type.
        /// </summary>
        private object ObterTipoProdutoPorCodigoApontamentoProduto(long codigoAptProd)
        {
            var sql = new StringBuilder();

            sql.Append(" SELECT aptprod.pk_id as codigo_apt_prod, ");
            sql.Append(" case when aptmp.fk_apontamentoproduto is not null then 'materiaprima' ");
            sql.Append(" when aptpi.fk_apontamentoproduto is not null then 'produtointermediario' ");
            sql.Append(" when aptr.fk_apontamentoproduto is not null then 'refugo' ");
            sql.Append(" when aptpa.fk_apontamentoproduto is not null then 'produtoacabado' ");
            sql.Append(" else '' end as tipo ");

            sql.Append(" FROM public.tb_chf_apontamento_produto aptprod ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_materia_prima aptmp ON aptprod.pk_id = aptmp.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_refugo aptr ON aptprod.pk_id = aptr.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto_intermediario aptpi ON aptprod.pk_id = aptpi.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto_acabado aptpa ON aptprod.pk_id = aptpa.fk_apontamentoproduto ");
            sql.Append(" where aptprod.pk_id = " + codigoAptProd.ToString());
            try
            {
                var dados = ObtenhaComando(sql.ToString());

                // All four candidates are built up front, and only the one that matches the tipo
                // text is returned.
                var apontamentoProduto = new ApontamentoProdutoAcabado();
                var apontamentoIntermediario = new ApontamentoProdutoIntermediario();
                var apontamentoMP = new ApontamentoProdutoMateriaPrima();
                var mercadoriaFim = new ApontamentoRefugo();

                var cursor = dados.ObtenhaCursor();
                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();

                    switch (cursor.ObtenhaString("tipo"))
                    {
                        case "produtoacabado":
                            // The acabado link is kept as text. The other three go through
                            // long.Parse, so a non-numeric value throws and the catch returns
                            // null, while the "0" fallback yields a link of 0.
                            apontamentoProduto.CodigoVinculoProdutoAcabado = ObterCodigoVinculoComponenteProduto(codigoAptProd);
                            return apontamentoProduto;
                        case "produtointermediario":
                            apontamentoIntermediario.CodigoVinculoIntermediario = long.Parse(ObterCodigoVinculoComponenteProduto(codigoAptProd));
                            return apontamentoIntermediario;
                        case "materiaprima":
                            apontamentoMP.CodigoVinculoMP = long.Parse(ObterCodigoVinculoComponenteProduto(codigoAptProd));
                            return apontamentoMP;
                        case "refugo":
                            mercadoriaFim.CodigoVinculoRefugo = long.Parse(ObterCodigoVinculoComponenteProduto(codigoAptProd));
                            return mercadoriaFim;
                    }

                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reverses the effects of one product line according to the runtime type of its
        /// TipoProduto. The switch compares the class's simple Name as a string, so renaming one of
        /// these classes makes its case stop matching. The new, untouched Retorno is then returned,
        /// as it is when TipoProduto is null. Each step reassigns retorno, so the result returned
        /// is that of the last step run.
        /// </summary>
        public Retorno CancelarVinculoTipoProduto(ApontamentoProduto objeto)
        {
            var retorno = new Retorno();
            if (objeto.TipoProduto != null)
            {
                switch (objeto.TipoProduto.GetType().Name)
                {
                    case "ApontamentoProdutoAcabado":
                        var apontamentoProduto = (ApontamentoProdutoAcabado)objeto.TipoProduto;

                        // Each case writes the line's key into the link object it casts, which
                        // changes the caller's TipoProduto.
                        apontamentoProduto.CodigoVinculoApontamento = objeto.Codigo;
                        // Finished product is taken back out of the deposit with "-". The quantity
                        // goes from double to current-culture text to decimal, e.g. 2.5 → "2,5" →
                        // 2.5m under a comma-decimal culture. Whether stock may go negative
                        // follows UtlValidacao.BaixaEstoqueNegativo().
                        retorno = new MapeadorEstoque().AtualizarQuantidadeEstoque(ECampoEstoque.Deposito,
                                                                            decimal.Parse(objeto.Quantidade.ToString()),
                                                                            "-",
                                                                            objeto.Produto.Codigo, UtlValidacao.BaixaEstoqueNegativo(), "Indústria: Cancel. Apontamento Produto Acabado", objeto.Codigo.ToString());

                        // Traceability and grade are reversed only when the stock update
                        // succeeded.
                        if (retorno.Status)
                        {
                            if (objeto.Produto.Rastreabilidades.Count > 0)
                            {
                                objeto.Produto.Rastreabilidades.ForEach(item =>
                                {
                                    // Quantities are negated in place on the caller's list, e.g.
                                    // 10 becomes -10, before they are posted as exits.
                                    item.QuantidadeAtual *= -1;
                                });
                                retorno = new FachadaMovimentoRastreabilidade().LancarRastreabilidadesSaida(objeto.Produto.Rastreabilidades, objeto.Codigo, ETipoMovimento.Industria_CancelamentoApontamento);
                            }

                            var fachada = new FachadaMovimentoCaracteristica();
                            // For grade products, the grade movement of this line is read and its
                            // stock is reversed. The movement is deleted only if that reversal
                            // succeeded.
                            if (fachada.VerificarProdutoUtilizaGrade(objeto.Produto.Codigo))
                            {
                                var movimentoCaracteristica = fachada.ObterMovimentoCaracteristicaPorCodigoMovimento(objeto.Codigo, EStatusMovimentoCaracteristica.Normal);

                                retorno = fachada.AtualizarEstoqueGradeParaCancelamentoApontamento(movimentoCaracteristica, EStatusMovimentoCaracteristica.Normal);

                                if (retorno.Status)
                                    retorno = fachada.ExcluirMovimentoCaracteristicaPorCodigoMovimento(objeto.Codigo);

                            }

                        }
                        break;
                    case "ApontamentoProdutoIntermediario":
                        var apontamentoIntermediario = (ApontamentoProdutoIntermediario)objeto.TipoProduto;

                        apontamentoIntermediario.CodigoVinculoApontamento = objeto.Codigo;
                        // Consumed intermediate product goes back into the deposit with "+" and no
                        // negative-stock flag. The traceability return below runs whatever the
                        // stock update returned.
                        retorno = new MapeadorEstoque().AtualizarQuantidadeEstoque(ECampoEstoque.Deposito,
                                                                            decimal.Parse(objeto.Quantidade.ToString()),
                                                                            "+",
                                                                            objeto.Produto.Codigo, false, "Indústria: Cancel. Apontamento Produto Intermediário", objeto.Codigo.ToString());

                        if (objeto.Produto.Rastreabilidades.Count > 0)
                        {
                            retorno = new FachadaMovimentoRastreabilidade().LancarRetornoRastreabilidadesCancelamentoIndustria(objeto.Produto.Rastreabilidades, objeto.Codigo, ETipoMovimento.Industria_CancelamentoApontamento);
                        }
                        break;
                    case "ApontamentoProdutoMateriaPrima":
                        var apontamentoMP = (ApontamentoProdutoMateriaPrima)objeto.TipoProduto;
                        apontamentoMP.CodigoVinculoApontamento = objeto.Codigo;
                        retorno = new MapeadorEstoque().AtualizarQuantidadeEstoque(ECampoEstoque.Deposito,
                                                                            decimal.Parse(objeto.Quantidade.ToString()),
                                                                            "+",
                                                                            objeto.Produto.Codigo, false, "Indústria: Cancel. Apontamento Produto Matéria Prima", objeto.Codigo.ToString());

                        // The same TipoProduto is cast again; its CodigoVinculoMP is the OP
                        // matéria-prima key.
                        var apontamentoMateria = (ApontamentoProdutoMateriaPrima)objeto.TipoProduto;
                        // Compares the status held in memory from the read, which the cancel
                        // update does not change. A line still Operando sets its OP matéria-prima
                        // back to Pendente.
                        if (objeto.Status == (int)EStatus.Operando)
                            retorno = new MapeadorOPMateriaPrima(0, false).AtualizarStatusOperacao(EStatus.Pendente, apontamentoMateria.CodigoVinculoMP, true);

                        if (objeto.Produto.Rastreabilidades.Count > 0)
                        {
                            retorno = new FachadaMovimentoRastreabilidade().LancarRetornoRastreabilidadesCancelamentoIndustria(objeto.Produto.Rastreabilidades, objeto.Codigo, ETipoMovimento.Industria_CancelamentoApontamento);
                        }


                        break;
                    case "ApontamentoRefugo":
                        var mercadoriaFim = (ApontamentoRefugo)objeto.TipoProduto;
                        mercadoriaFim.CodigoVinculoApontamento = objeto.Codigo;

                        // The sign depends on how the scrap was treated. Descartar takes the
                        // quantity out (3 units lower stock by 3), and any other treatment puts it
                        // back (+3). The negative-stock flag can be true only in the "-" case.
                        var sinal = mercadoriaFim.TipoTratamento == ETipoTratamento.Descartar ? "-" : "+";
                        var baixaEstoqueNegativo = sinal == "-" && UtlValidacao.BaixaEstoqueNegativo();
                        retorno = new MapeadorEstoque().AtualizarQuantidadeEstoque(ECampoEstoque.Deposito,
                                                                            decimal.Parse(objeto.Quantidade.ToString()),
                                                                            sinal,
                                                                            objeto.Produto.Codigo,
                                                                            baixaEstoqueNegativo,
                                                                            "Indústria: Cancel. Apontamento Refugo",
                                                                            objeto.Codigo.ToString());

                        // Descartar negates the traceability records and posts them as exits, as
                        // in the finished-product case. Other treatments post a traceability
                        // return instead.
                        if (objeto.Produto.Rastreabilidades.Count > 0 && mercadoriaFim.TipoTratamento == ETipoTratamento.Descartar)
                        {
                            objeto.Produto.Rastreabilidades.ForEach(item =>
                            {
                                item.QuantidadeAtual *= -1;
                            });
                            retorno = new FachadaMovimentoRastreabilidade().LancarRastreabilidadesSaida(objeto.Produto.Rastreabilidades, objeto.Codigo, ETipoMovimento.Industria_CancelamentoApontamento);
                        }else if (objeto.Produto.Rastreabilidades.Count > 0)
                            retorno = new FachadaMovimentoRastreabilidade().LancarRetornoRastreabilidadesCancelamentoIndustria(objeto.Produto.Rastreabilidades, objeto.Codigo, ETipoMovimento.Industria_CancelamentoApontamento);
                        break;
                }
            }
            return retorno;
        }
    }
}
