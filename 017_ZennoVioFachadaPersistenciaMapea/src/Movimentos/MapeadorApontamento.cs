/*
 * Persists and reads production entries: a header row in tb_chf_apontamento plus link rows for
 * production, control, product and machine, station or work-center components, each handled by its
 * own mapper. Criar and LancarCancelamentoApontamento open one transaction, run the header and
 * link steps in a fixed order, and then commit or roll back. Editar touches header columns only.
 * The read queries LEFT JOIN every link table and derive status and tipo with CASE expressions,
 * and PreencherDominioProblema turns such a row into an Apontamento, calling other mappers for
 * components and products. Further queries feed a listing, a report, a cost panel and two
 * validations.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;

using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;

using GalraRex.FachadaPersistencia.Mapeadores;

using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.DominioProblema.Enumeradores;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema.Logistica;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    /// <summary>
    /// Extends MapeadorCRUD&lt;Apontamento&gt;. The calls to CriarRegistro and EditarRegistro below
    /// pass no table or key column name, while the constructor sets Tabela and CampoIdentificador.
    /// Each link row is handled by a fresh mapper created inside a loop, not by a field of this
    /// class.
    /// </summary>
    public class MapeadorApontamento : MapeadorCRUD<Apontamento>
    {
        /// <summary>
        /// Read in one place, ManterVinculoApontamentoProducao, where it is handed to every
        /// MapeadorApontamentoProducao that inserts a production link. The cancel path does not use
        /// it; it derives the flag it passes from the entry's own Status.
        /// </summary>
        private bool AtualizarCusto { get; set; }
        /// <summary>
        /// The flag defaults to false, so a caller writing new MapeadorApontamento() gets
        /// production links inserted with false passed to MapeadorApontamentoProducao.
        /// </summary>
        public MapeadorApontamento(bool atualizarCusto = false)
        {
            // tb_chf_apontamento holds the header rows. Its key pk_id is aliased as codigo by the
            // read queries that feed PreencherDominioProblema.
            Tabela = "tb_chf_apontamento";
            CampoIdentificador = "pk_id";
            AtualizarCusto = atualizarCusto;
        }

        public override Retorno Criar(Apontamento objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // There are seven columns, and the seven values appended below follow the same order,
            // so a new column needs its value at the matching position. Status and tipo are not
            // header columns: the read queries take them from the link tables' status_operacao and
            // from which link table has a row.
            campos.Append("fk_ordemproducao, fk_funcionario, data_criacao, data_apontamento, hora_apontamento, observacao, numero ");
            // The two keys are long values written as bare numeric literals, while dates, time and
            // text are wrapped in single quotes.
            valores.Append(objeto.OrdemProducao.ToString() + ", ");
            valores.Append(objeto.Responsavel.ToString() + ", ");
            // The fixed yyyy-MM-dd pattern keeps the text independent of the current culture. Only
            // the date part is written, so a DataCriacao carrying a time of 15:40 is stored as its
            // date alone.
            valores.Append("'" + objeto.DataCriacao.ToString("yyyy-MM-dd") + "', ");
            valores.Append("'" + objeto.DataApontamento.ToString("yyyy-MM-dd") + "', ");
            // HoraApontamento is a TimeSpan (PreencherDominioProblema fills it from TimeOfDay), so
            // its default ToString gives hh:mm:ss: 7 hours 5 minutes becomes '07:05:00'. A span of
            // a day or more gains a day prefix, such as '1.02:00:00'.
            valores.Append("'" + objeto.HoraApontamento.ToString() + "', ");
            // Doubling each single quote keeps the text inside its literal, so it's done is
            // written as 'it''s done'. A null Observacao or Numero throws here, before the try
            // block, so no transaction is opened and the exception goes straight to the caller.
            valores.Append("'" + objeto.Observacao.ToString().Replace("'", "''") + "', ");
            valores.Append("'" + objeto.Numero.ToString().Replace("'", "''") + "'");

            try
            {
                // The transaction opens here, before the header insert. It is closed by
                // AceitarTransacao after all link helpers return, or by RejeitarTransacao on a
                // failed status or on any exception.
                IniciarTransacao();

                // CriarRegistro receives the column list and the values text. On success, its
                // CodigoRegistro carries the new header key that the link steps depend on.
                retorno = CriarRegistro(campos.ToString(), valores.ToString());

                if (!retorno.Status)
                {
                    RejeitarTransacao();
                    // The message from CriarRegistro is kept after the fixed prefix, so the caller
                    // sees why the insert failed.
                    retorno.Mensagem = "Não foi possível salvar o apontamento! Motivo: " + retorno.Mensagem;
                    return retorno;
                }

                retorno.Mensagem = "Apontamento salvo!";
                // The key must be on objeto before the helpers run, because each of them copies
                // objeto.Codigo into its items (CodigoVinculo or CodigoVinculoApontamento) before
                // inserting them.
                objeto.Codigo = retorno.CodigoRegistro;
                // The link helpers do not return a result here. A failed child insert throws, so
                // the catch block rolls back the header.
                ManterVinculoApontamentoControle(objeto);
                ManterVinculoApontamentoProduto(objeto);           
                ManterVinculoApontamentoComponente(objeto);
                // Production links are handled last. Besides inserting, this step changes the
                // production order's status, so it runs only after the control, product and
                // component inserts have returned without throwing.
                ManterVinculoApontamentoProducao(objeto);
                // The header key is copied back into the result so the caller can read it from
                // CodigoRegistro. The helpers' own Retorno values are not merged in, and the
                // message stays the success text set above.
                retorno.CodigoRegistro = objeto.Codigo;
                AceitarTransacao();
                return retorno;
            }
            catch (Exception ex)
            {
                // Reached when any helper throws, including the throws made for a failed link
                // insert. The exception message replaces the success text and Status is forced to
                // false.
                RejeitarTransacao();
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;

            }
        }

        /// <summary>
        /// Rewrites every header column of the row keyed by objeto.Codigo, using the same seven
        /// columns that Criar inserts. Link rows are not touched, so changes to production,
        /// control, product or component data need the link mappers.
        /// </summary>
        public override Retorno Editar(Apontamento objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();

            campos.Append("fk_ordemproducao = " + objeto.OrdemProducao.ToString() + ", ");
            campos.Append("fk_funcionario = " + objeto.Responsavel.ToString() + ", ");
            campos.Append("data_criacao = '" + objeto.DataCriacao.ToString("yyyy-MM-dd") + "', ");
            campos.Append("data_apontamento = '" + objeto.DataApontamento.ToString("yyyy-MM-dd") + "', ");
            campos.Append("hora_apontamento = '" + objeto.HoraApontamento.ToString() + "', ");
            campos.Append("observacao = '" + objeto.Observacao.ToString().Replace("'", "''") + "', ");
            campos.Append("numero = '" + objeto.Numero.ToString().Replace("'", "''") + "'");

            try
            {
                IniciarTransacao();
                retorno = EditarRegistro(campos.ToString(), objeto.Codigo);
                if (!retorno.Status)
                {
                    RejeitarTransacao();
                    retorno.Mensagem = "Não foi possível salvar o apontamento! Motivo: " + retorno.Mensagem;
                    return retorno;
                }
                retorno.Mensagem = "Apontamento alterado!";
                AceitarTransacao();
            }
            catch (Exception ex)
            {
                RejeitarTransacao();
                // If the exception comes after EditarRegistro returned, retorno.Mensagem already
                // holds that call's message and the exception text is appended to it.
                retorno.Mensagem = retorno.Mensagem + ex.Message;
                return retorno;
            }
            return retorno;
        }

        /// <summary>
        /// Cancels the entry's links inside one transaction, in the order production, product,
        /// component. It works from the lists already on objeto, so links missing from those lists
        /// are not cancelled. The header row itself is not changed here.
        /// </summary>
        public Retorno LancarCancelamentoApontamento(Apontamento objeto)
        {
            Retorno retorno = new Retorno();
            try
            {
                IniciarTransacao();

                // The production step does not stop at a failed item. The status tested next is
                // therefore the result of its last item, or of the order reopen that followed that
                // item.
                retorno = LancarCancelamentoVinculoApontamentoProducao(objeto);

                if (retorno.Status) retorno = LancarCancelamentoVinculoApontamentoProduto(objeto);

                if (retorno.Status) retorno = LancarCancelamentoVinculoApontamentoComponente(objeto);

                // Each step runs only when the previous one succeeded. The status tested here is
                // therefore the one from the first failing step, or from the component step.
                if (retorno.Status)
                {
                    AceitarTransacao();
                    retorno.Mensagem = "Apontamento Cancelado!";
                }
                else
                {
                    retorno.Mensagem = "Não foi possível cancelar o apontamento! " + retorno.Mensagem;
                    // The message from the step that failed follows the fixed prefix.
                    RejeitarTransacao();
                }
                return retorno;
            }
            catch (Exception ex)
            {
                // An exception from any step rolls back and returns its message with Status false.
                RejeitarTransacao();
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;

            }
        }

        /// <summary>
        /// Builds an Apontamento from one row of the SELECT shared by ObterApontamento,
        /// ObterApontamentosPorOrdemProducao and ObterApontamentoParaValidacao. Those queries alias
        /// pk_id as codigo and supply nome, status, tipo and the control columns read here.
        /// ObterListaApontamentos selects different columns and fills its objects itself.
        /// </summary>
        protected override Apontamento PreencherDominioProblema(ICursor cursor)
        {
            Apontamento objeto = new Apontamento();
            objeto.Codigo = cursor.ObtenhaLongo("codigo");
            objeto.OrdemProducao = cursor.ObtenhaLongo("fk_ordemproducao");
            objeto.Numero = cursor.ObtenhaString("numero");
            objeto.DataCriacao = cursor.ObtenhaData("data_criacao");
            objeto.DataApontamento = cursor.ObtenhaData("data_apontamento");
            // hora_apontamento is read as a date-time and its time of day is kept, with seconds.
            objeto.HoraApontamento = cursor.ObtenhaData("hora_apontamento").TimeOfDay;
            objeto.Responsavel = cursor.ObtenhaLongo("fk_funcionario");
            objeto.NomeResponsavel = cursor.ObtenhaString("nome");
            objeto.Observacao = cursor.ObtenhaString("observacao");
            // status is the CASE result from the query: the status_operacao of the first link
            // table, in CASE order, that has a row, or -1 when none has.
            objeto.Status = cursor.ObtenhaInteiro("status");
            // tipo comes from the second CASE as a plain number and is cast without a check, so
            // the query's numbers must match the ETipoApontamento values. A row with no link row
            // gets 0.
            objeto.TipoApontamento = (ETipoApontamento)cursor.ObtenhaInteiro("tipo");

            // Production entries get one ApontamentoProducao built from this same row, holding the
            // CASE status and the joined quantidade_aprovada.
            if (objeto.TipoApontamento == ETipoApontamento.PRODUCAO)
            {
                List<ApontamentoProducao> apontamentoProducaos = new List<ApontamentoProducao>();
                ApontamentoProducao apontamentoProducao = new ApontamentoProducao()
                {
                    Status = cursor.ObtenhaInteiro("status"),
                    QuantidadeAprovada = cursor.ObtenhaDecimal("quantidade_aprovada"),

                };
                apontamentoProducaos.Add(apontamentoProducao);
                objeto.ApontamentoProducoes = apontamentoProducaos;
            }
            else if (objeto.TipoApontamento == ETipoApontamento.CONTROLE)
            {
                // Control entries get one ApontamentoControle built from this row. The control and
                // control-type names come from the tb_pcp_controle and tb_pcp_tipo_controle joins.
                List<ApontamentoControle> apontamentoControles = new List<ApontamentoControle>();
                ApontamentoControle apontamentoControle = new ApontamentoControle()
                {
                    Status = cursor.ObtenhaInteiro("status"),
                    CodigoViculoControle = cursor.ObtenhaLongo("fk_controle"),
                    NomeControle = cursor.ObtenhaString("nomecontrole"),
                    TipoControle = cursor.ObtenhaLongo("tipocontrole"),
                    NomeTipoControle = cursor.ObtenhaString("nometipocontrole")
                };
                apontamentoControles.Add(apontamentoControle);
                objeto.ApontamentoControles = apontamentoControles;
            }
            else if (objeto.TipoApontamento == ETipoApontamento.CENTRO_TRABALHO)
            {
                // Work-center entries run a separate query through MapeadorApontamentoComponente
                // by entry key, which adds a query for each such row. An entry whose tipo matches
                // none of the three branches gets no production, control or component item from
                // this method.
                var componente = new MapeadorApontamentoComponente(objeto.TipoApontamento).ObterComponenteApontamento(objeto.Codigo);
                // Tagging the component with the entry's tipo matters later, because
                // LancarCancelamentoVinculoApontamentoComponente builds its
                // MapeadorApontamentoComponente from item.TipoApontamento.
                componente.TipoApontamento = objeto.TipoApontamento;
                objeto.ApontamentoComponentes.Add(componente);
            }
            // Product links are loaded for every tipo, scoped to the entry's production order, so
            // each call issues at least this one extra query. When
            // ObterApontamentosPorOrdemProducao fills many rows, that cost repeats for each row.
            objeto.ApontamentoProdutos = new MapeadorApontamentoProduto(objeto.OrdemProducao).ObterListaApontamentosProdutoPorCodigoApontamento(objeto.Codigo, "");
            return objeto;
        }

        private void ManterVinculoApontamentoComponente(Apontamento objeto)
        {
            // A null list throws a NullReferenceException at Count, which the catch in Criar turns
            // into a rollback. An empty list does nothing.
            if (objeto.ApontamentoComponentes.Count > 0)
            {
                foreach (var item in objeto.ApontamentoComponentes)
                {
                    // A new component mapper is built for each item from that item's own tipo, so
                    // a list mixing tipos is handled item by item.
                    MapeadorApontamentoComponente mapeadorApontamentoComponente = new MapeadorApontamentoComponente(item.TipoApontamento);
                    item.CodigoVinculoApontamento = objeto.Codigo;
                    Retorno retorno = mapeadorApontamentoComponente.Criar(item);
                    // The operation status is only changed when the link row was saved; a failed
                    // link row throws. The result of the status update itself is not checked.
                    if (retorno.Status)
                    {
                        // The operation-status update goes to the mapper for the matching kind of
                        // production-order component, keyed by CodigoVinculoComponente. A tipo
                        // without a case still gets its link row inserted, but nothing is updated.
                        switch (item.TipoApontamento)
                        {
                            case ETipoApontamento.ESTACAO_TRABALHO:
                                retorno = new MapeadorOPEstacaoTrabalho(objeto.OrdemProducao, false).AtualizarStatusOperacao(item.Status, item.CodigoVinculoComponente);
                                break;
                            case ETipoApontamento.MAQUINA:
                                retorno = new MapeadorOPMaquina(objeto.OrdemProducao, false).AtualizarStatusOperacao(item.Status, item.CodigoVinculoComponente);
                                break;
                            case ETipoApontamento.CENTRO_TRABALHO:
                                retorno = new MapeadorOPCentroTrabalho(objeto.OrdemProducao, false).AtualizarStatusOperacao(item.Status, item.CodigoVinculoComponente);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                        throw new Exception(retorno.Mensagem);
                }
            }
        }

        /// <summary>
        /// For each item, this inserts the production link with AtualizarCusto and then sets the
        /// production order's status to the item's Status. If that update succeeded and the entry
        /// itself is Concluido, a second update sets the order to Concluido. For example, an item
        /// with status Aberta on a Concluido entry leaves the order Concluido.
        /// </summary>
        private void ManterVinculoApontamentoProducao(Apontamento objeto)
        {
            if (objeto.ApontamentoProducoes.Count > 0)
            {
                foreach (var item in objeto.ApontamentoProducoes)
                {
                    MapeadorApontamentoProducao mapeadorApontamentoProducao = new MapeadorApontamentoProducao(AtualizarCusto);
                    item.CodigoVinculo = objeto.Codigo;
                    Retorno retorno = mapeadorApontamentoProducao.Criar(item);
                    if (retorno.Status)
                    {
                        MapeadorOrdemProducao mapeadorOrdemProducao = new MapeadorOrdemProducao(false);
                        // (EStatus)item.Status casts the integer without checking that it names an
                        // EStatus member. Unlike a failed insert, a failed status update does not
                        // throw, so Criar goes on to commit.
                        retorno = mapeadorOrdemProducao.AtualizarStatusOrdemProducao((EStatus)item.Status, objeto.OrdemProducao);

                        if(retorno.Status && objeto.Status == (int)EStatus.Concluido)
                        {
                            retorno = new MapeadorOrdemProducao(false).AtualizarStatusOrdemProducao(EStatus.Concluido, objeto.OrdemProducao);
                        }
                    }
                    else
                        throw new Exception(retorno.Mensagem);
                }
            }
        }

        /// <summary>
        /// Cancels each production link through MudarStatusParaCancelado. The loop does not stop at
        /// a failure, so the returned Retorno belongs to the last item, or to the order reopen that
        /// followed it, and an earlier item's result is replaced by later ones.
        /// </summary>
        private Retorno LancarCancelamentoVinculoApontamentoProducao(Apontamento objeto)
        {
            // With no production links, the result is a successful Retorno.
            Retorno retorno = new Retorno(true);
            if (objeto.ApontamentoProducoes.Count > 0)
            {
                foreach (var item in objeto.ApontamentoProducoes)
                {
                    // The flag given to MapeadorApontamentoProducao here is whether the entry's
                    // Status equals Concluido, not the AtualizarCusto value used on insert.
                    MapeadorApontamentoProducao mapeadorApontamentoProducao = new MapeadorApontamentoProducao(objeto.Status == (int)EStatus.Concluido);
                    item.CodigoVinculo = objeto.Codigo;
                    retorno = mapeadorApontamentoProducao.MudarStatusParaCancelado(item);
                    if (retorno.Status)
                    {
                        retorno.Mensagem = "Apontamento Cancelado";
                        if(retorno.Status && objeto.Status == (int)EStatus.Concluido)
                        {
                            // When the entry was Concluido, each successfully cancelled item sets
                            // the production order back to Aberta. That update's Retorno replaces
                            // the cancel result.
                            retorno = new MapeadorOrdemProducao(false).AtualizarStatusOrdemProducao(EStatus.Aberta, objeto.OrdemProducao);
                        }
                    }
                }
            }
            return retorno;
        }
        /// <summary>
        /// This stops at the first product link that fails to cancel and returns that failure. With
        /// no product links, it returns a successful Retorno with the cancel message.
        /// </summary>
        private Retorno LancarCancelamentoVinculoApontamentoProduto(Apontamento objeto)
        {
            Retorno retorno = new Retorno(true);
            if (objeto.ApontamentoProdutos.Count > 0)
            {
                foreach (var item in objeto.ApontamentoProdutos)
                {
                    MapeadorApontamentoProduto mapeadorApontamentoProduto = new MapeadorApontamentoProduto(objeto.OrdemProducao);
                    // Each product item is pointed at the entry's key before the cancel call, so
                    // the cancel call gets that key on every item, whatever the list held before.
                    item.CodigoVinculo = objeto.Codigo;
                    retorno = mapeadorApontamentoProduto.LancarCancelamentoApontamentoProduto(item);
                    if (!retorno.Status)
                    {
                        return retorno;
                    }
                }
            }
            retorno.Mensagem = "Apontamento Cancelado";
            return retorno;
        }
        /// <summary>
        /// This starts from a successful Retorno, so an entry without component links passes this
        /// step. With several links, it stops at the first one that fails and returns that failure.
        /// </summary>
        private Retorno LancarCancelamentoVinculoApontamentoComponente(Apontamento objeto)
        {
            Retorno retorno = new Retorno(true);
            if (objeto.ApontamentoComponentes.Count > 0)
            {
                foreach (var item in objeto.ApontamentoComponentes)
                {
                    MapeadorApontamentoComponente mapeadorApontamentoComponente = new MapeadorApontamentoComponente(item.TipoApontamento);
                    // Unlike the production and product steps, no link key is assigned here. Each
                    // item goes to CancelarApontamentoComponente as the entry holds it; for a
                    // loaded entry, that is as ObterComponenteApontamento returned it.
                    retorno = mapeadorApontamentoComponente.CancelarApontamentoComponente(item);
                    if (!retorno.Status)
                    {
                        return retorno;
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// This inserts one control link per item. A failed insert throws.
        /// </summary>
        private void ManterVinculoApontamentoControle(Apontamento objeto)
        {
            if (objeto.ApontamentoControles.Count > 0)
            {
                foreach (var item in objeto.ApontamentoControles)
                {
                    MapeadorApontamentoControle mapeadorApontamentoControle = new MapeadorApontamentoControle();
                    // CodigoVinculo is taken from objeto.Codigo, which Criar sets from the header
                    // insert, so this helper has to run after that insert.
                    item.CodigoVinculo = objeto.Codigo;
                    Retorno retorno = mapeadorApontamentoControle.Criar(item);
                    if (!retorno.Status) throw new Exception(retorno.Mensagem);
                }
            }
        }

        /// <summary>
        /// This inserts one product link per item, scoped to the entry's production order. A
        /// failed insert throws.
        /// </summary>
        private void ManterVinculoApontamentoProduto(Apontamento objeto)
        {
            if (objeto.ApontamentoProdutos.Count > 0)
            {
                foreach (var item in objeto.ApontamentoProdutos)
                {
                    // The product mapper is built with the production order key, the same scoping
                    // used when products are loaded and cancelled.
                    MapeadorApontamentoProduto mapeadorApontamentoProduto = new MapeadorApontamentoProduto(objeto.OrdemProducao);
                    item.CodigoVinculo = objeto.Codigo;
                    Retorno retornoProduto = mapeadorApontamentoProduto.Criar(item);
                    if (!retornoProduto.Status) throw new Exception(retornoProduto.Mensagem);
                }
            }

        }

        /// <summary>
        /// Loads one entry, with its links, by header key. The LEFT JOINs can give several rows for
        /// one entry, one for each matching link or product row, and only the first row returned is
        /// used. With no row, the new, unfilled Apontamento is returned, not null.
        /// </summary>
        public Apontamento ObterApontamento(long codigoApontamento)
        {
            StringBuilder sql = new StringBuilder();
            Apontamento objeto = new Apontamento();

            sql.Append(" SELECT apt.pk_id as codigo, fk_ordemproducao, fk_funcionario, f.nome, data_criacao, data_apontamento, hora_apontamento, observacao, numero, ");
            sql.Append(" quantidade_aprovada, valor, checagem, fk_controle, ctrl.nome as nomecontrole, tctrl.pk_id as tipocontrole, tctrl.nome as nometipocontrole, ");
            // The status CASE tests the link tables in a fixed order and takes the first hit. For
            // aptmp, aptr, aptpi and aptpa, the status comes from the parent aptprod row. An entry
            // with a machine row and no production, control, work-center or station row gets the
            // machine row's status_operacao.
            sql.Append(" case when aptp.fk_apontamento is not null then aptp.status_operacao ");
            sql.Append(" when aptc.fk_apontamento is not null then aptc.status_operacao ");
            sql.Append(" when aptct.fk_apontamento is not null then aptct.status_operacao ");
            sql.Append(" when aptet.fk_apontamento is not null then aptet.status_operacao ");
            sql.Append(" when aptm.fk_apontamento is not null then aptm.status_operacao ");
            sql.Append(" when aptmp.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append(" when aptr.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append(" when aptpi.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append(" when aptpa.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append("else '-1' end as status, ");
            // The tipo CASE checks the tables in a different order from the status CASE: aptpa
            // comes before aptr, and aptct comes after aptpa and aptr. An entry with both an aptct
            // row and an aptpa row gets its status from aptct and tipo 2 from aptpa.
            sql.Append(" case when aptp.fk_apontamento is not null then 0 ");
            sql.Append(" when aptc.fk_apontamento is not null then 1 ");
            sql.Append(" when aptpa.fk_apontamentoproduto is not null then 2 ");
            sql.Append(" when aptr.fk_apontamentoproduto is not null then 3 ");
            sql.Append(" when aptct.fk_apontamento is not null then 6 ");
            sql.Append(" when aptet.fk_apontamento is not null then 7 ");
            sql.Append(" when aptm.fk_apontamento is not null then 8 ");
            sql.Append(" when aptmp.fk_apontamentoproduto is not null then 9 ");
            sql.Append(" when aptpi.fk_apontamentoproduto is not null then 10 ");
            sql.Append("else '0' end as tipo ");
            sql.Append(" FROM tb_chf_apontamento apt ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_producao aptp ON apt.pk_id = aptp.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_controle aptc ON apt.pk_id = aptc.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_centrotrabalho aptct ON apt.pk_id = aptct.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_estacaotrabalho aptet ON apt.pk_id = aptet.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_maquina aptm ON apt.pk_id = aptm.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto aptprod ON apt.pk_id = aptprod.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_materia_prima aptmp ON aptprod.pk_id = aptmp.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_refugo aptr ON aptprod.pk_id = aptr.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto_intermediario aptpi ON aptprod.pk_id = aptpi.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto_acabado aptpa ON aptprod.pk_id = aptpa.fk_apontamentoproduto ");
            // f.nome feeds NomeResponsavel. The control joins hang off aptc, so their columns are
            // null for entries without a control row.
            sql.Append(" LEFT JOIN funcionario f  ON apt.fk_funcionario = f.codigo LEFT JOIN tb_pcp_controle ctrl ON  aptc.fk_controle = ctrl.pk_id LEFT JOIN tb_pcp_tipo_controle tctrl ON ctrl.fk_tipocontrole = tctrl.pk_id ");
            sql.Append(" where apt.pk_id = " + codigoApontamento.ToString());

            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (cursor.Proximo()) objeto = PreencherDominioProblema(cursor);
            return objeto;
        }

        /// <summary>
        /// Gives a lighter listing for one production order, newest header key first. The INNER
        /// JOIN on tb_chf_ordem_producao drops entries whose order row is missing. Each object gets
        /// only the listed fields plus three component columns, and no link lists are loaded.
        /// </summary>
        public List<Apontamento> ObterListaApontamentos(long codigoOrdem)
        {
            StringBuilder sql = new StringBuilder();
            List<Apontamento> objetos = new List<Apontamento>();

            sql.Append("SELECT apt.pk_id, apt.numero, apt.data_apontamento, apt.hora_apontamento, ");
            sql.Append(" case when aptp.fk_apontamento is not null then aptp.status_operacao ");
            sql.Append(" when aptc.fk_apontamento is not null then aptc.status_operacao ");
            sql.Append(" when aptct.fk_apontamento is not null then aptct.status_operacao ");
            sql.Append(" when aptet.fk_apontamento is not null then aptet.status_operacao ");
            sql.Append(" when aptm.fk_apontamento is not null then aptm.status_operacao ");
            sql.Append(" when aptmp.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append(" when aptr.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append(" when aptpi.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append(" when aptpa.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append("else '-1' end as status, ");
            sql.Append(" case when aptp.fk_apontamento is not null then 0 ");
            sql.Append(" when aptc.fk_apontamento is not null then 1 ");
            sql.Append(" when aptpa.fk_apontamentoproduto is not null then 2 ");
            sql.Append(" when aptr.fk_apontamentoproduto is not null then 3 ");
            sql.Append(" when aptct.fk_apontamento is not null then 6 ");
            sql.Append(" when aptet.fk_apontamento is not null then 7 ");
            sql.Append(" when aptm.fk_apontamento is not null then 8 ");
            sql.Append(" when aptmp.fk_apontamentoproduto is not null then 9 ");
            sql.Append(" when aptpi.fk_apontamentoproduto is not null then 10 ");
            sql.Append("else '0' end as tipo, ");
            // codigo_comp_cadastro holds the key of what the entry points at: the order itself for
            // production and control, the product code for product rows, or the work-center,
            // station or machine key. Numeric keys are cast to varchar so every branch of the CASE
            // yields text, which is read back with ObtenhaString.
            sql.Append(" case when aptp.fk_apontamento is not null then cast(op.pk_id as varchar) ");
            sql.Append(" when aptc.fk_apontamento is not null then cast(op.pk_id as varchar) ");
            sql.Append(" when aptpa.fk_apontamentoproduto is not null then aptprod.fk_produto ");
            sql.Append(" when aptr.fk_apontamentoproduto is not null then aptprod.fk_produto ");
            sql.Append(" when aptct.fk_apontamento is not null then cast(ct.pk_id as varchar)");
            sql.Append(" when aptet.fk_apontamento is not null then cast(et.pk_id as varchar) ");
            sql.Append(" when aptm.fk_apontamento is not null then cast(m.pk_id as varchar) ");
            sql.Append(" when aptmp.fk_apontamentoproduto is not null then aptprod.fk_produto  ");
            sql.Append(" when aptpi.fk_apontamentoproduto is not null then aptprod.fk_produto  ");
            sql.Append("else '0' end as codigo_comp_cadastro, ");
            // codigo_comp_mov holds the key of the order-level row the link refers to, for example
            // opm.pk_id for machines. nome_componente gives the order number, product description
            // or component name, following the same branch order.
            sql.Append(" case when aptp.fk_apontamento is not null then cast(op.pk_id as varchar) ");
            sql.Append(" when aptc.fk_apontamento is not null then cast(op.pk_id as varchar) ");
            sql.Append(" when aptpa.fk_apontamentoproduto is not null then aptpa.fk_produto_acabado  ");
            sql.Append(" when aptr.fk_apontamentoproduto is not null then cast(opr.pk_id as varchar) ");
            sql.Append(" when aptct.fk_apontamento is not null then cast(opct.pk_id as varchar) ");
            sql.Append(" when aptet.fk_apontamento is not null then  cast(opet.pk_id as varchar) ");
            sql.Append(" when aptm.fk_apontamento is not null then cast(opm.pk_id as varchar) ");
            sql.Append(" when aptmp.fk_apontamentoproduto is not null then cast(opmp.pk_id as varchar) ");
            sql.Append(" when aptpi.fk_apontamentoproduto is not null then cast(oppi.pk_id as varchar) ");
            sql.Append("else '0' end as codigo_comp_mov, ");
            sql.Append(" case when aptp.fk_apontamento is not null then op.numero ");
            sql.Append(" when aptc.fk_apontamento is not null then op.numero ");
            sql.Append(" when aptpa.fk_apontamentoproduto is not null then p.descricao ");
            sql.Append(" when aptr.fk_apontamentoproduto is not null then p.descricao ");
            sql.Append(" when aptct.fk_apontamento is not null then ct.nome ");
            sql.Append(" when aptet.fk_apontamento is not null then et.nome ");
            sql.Append(" when aptm.fk_apontamento is not null then m.nome ");
            sql.Append(" when aptmp.fk_apontamentoproduto is not null then p.descricao ");
            sql.Append(" when aptpi.fk_apontamentoproduto is not null then p.descricao ");
            sql.Append("else '0' end as nome_componente ");
            sql.Append(" FROM tb_chf_apontamento apt ");
            sql.Append(" INNER JOIN tb_chf_ordem_producao op ON op.pk_id = apt.fk_ordemproducao ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_producao aptp ON apt.pk_id = aptp.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_controle aptc ON apt.pk_id = aptc.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_centrotrabalho aptct ON apt.pk_id = aptct.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_op_centro_trabalho opct ON opct.pk_id = aptct.fk_centrotrabalho ");
            sql.Append(" LEFT JOIN tb_pcp_centro_trabalho ct ON ct.pk_id = opct.fk_centrotrabalho ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_estacaotrabalho aptet ON apt.pk_id = aptet.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_op_estacao_trabalho opet ON opet.pk_id = aptet.fk_estacaotrabalho ");
            sql.Append(" LEFT JOIN tb_pcp_estacao_trabalho et ON et.pk_id = opet.fk_estacaotrabalho ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_maquina aptm ON apt.pk_id = aptm.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_op_maquina opm ON opm.pk_id = aptm.fk_maquina ");
            sql.Append(" LEFT JOIN tb_pcp_maquina m ON m.pk_id = opm.fk_maquina ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto aptprod ON apt.pk_id = aptprod.fk_apontamento ");
            sql.Append(" LEFT JOIN produto p ON p.codigo = aptprod.fk_produto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_materia_prima aptmp ON aptprod.pk_id = aptmp.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_op_materia_prima opmp ON opmp.pk_id = aptmp.fk_materia_prima ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_refugo aptr ON aptprod.pk_id = aptr.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_op_refugo opr ON opr.pk_id = aptr.fk_refugo ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto_intermediario aptpi ON aptprod.pk_id = aptpi.fk_apontamentoproduto ");
            sql.Append(" left join tb_chf_op_produto_intermediario oppi on oppi.pk_id = aptpi.fk_produto_intermediario ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto_acabado aptpa ON aptprod.pk_id = aptpa.fk_apontamentoproduto ");
            sql.Append(" WHERE apt.fk_ordemproducao = " + codigoOrdem.ToString());
            sql.Append(" ORDER BY apt.pk_id DESC ");

            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                Apontamento objeto = new Apontamento()
                {
                    Codigo = cursor.ObtenhaLongo("pk_id"),
                    Numero = cursor.ObtenhaString("numero"),
                    DataApontamento = cursor.ObtenhaData("data_apontamento"),
                    HoraApontamento = TimeSpan.Parse(cursor.ObtenhaData("hora_apontamento").ToShortTimeString()),
                    Status = cursor.ObtenhaInteiro("status"),
                    TipoApontamento = (ETipoApontamento)cursor.ObtenhaInteiro("tipo"),
                    CodigoComponente = cursor.ObtenhaString("codigo_comp_cadastro"),
                    CodigoComponenteMov = cursor.ObtenhaString("codigo_comp_mov"),
                    NomeComponente = cursor.ObtenhaString("nome_componente"),
                };
                objetos.Add(objeto);
            }
            return objetos;
        }

        /// <summary>
        /// Gives report rows for one order. The query selects many link columns, but
        /// PreencherRelatorioApontamento reads only date, time, note and employee key. No ORDER BY
        /// is given, and any exception during the query or read returns the rows gathered so far.
        /// </summary>
        public List<Apontamento> ObterRelatorioApontamentos(long codigoOP)
        {
            StringBuilder sql = new StringBuilder();
            List<Apontamento> objetos = new List<Apontamento>();

            sql.Append("SELECT data_apontamento, hora_apontamento, observacao, fk_funcionario, f.nome, aptp.pk_id as aptOP, aptp.quantidade_aprovada, aptp.status_operacao statusOP, ");
            sql.Append("aptct.pk_id as aptCT, aptct.status_operacao as statusCT, aptet.pk_id as aptET, aptet.status_operacao as statusET, ");
            sql.Append("aptm.pk_id as aptM, aptm.status_operacao as statusMaquina, aptprod.pk_id as aptProd, aptprod.quantidade, aptprod.status_operacao as statusP, ");
            sql.Append("aptmp.pk_id as aptMP, aptr.pk_id as aptPI, aptpi.pk_id as aptpi, aptpa.pk_id as aptPA ");
            sql.Append("FROM tb_chf_apontamento apt LEFT JOIN tb_chf_apontamento_producao aptp ON apt.pk_id = aptp.fk_apontamento ");
            sql.Append("LEFT JOIN tb_chf_apontamento_centrotrabalho aptct ON apt.pk_id = aptct.fk_apontamento ");
            sql.Append("LEFT JOIN tb_chf_apontamento_estacaotrabalho aptet ON apt.pk_id = aptet.fk_apontamento ");
            sql.Append("LEFT JOIN tb_chf_apontamento_maquina aptm ON apt.pk_id = aptm.fk_apontamento ");
            sql.Append("LEFT JOIN tb_chf_apontamento_produto aptprod ON apt.pk_id = aptprod.fk_apontamento ");
            sql.Append("LEFT JOIN tb_chf_apontamento_materia_prima aptmp ON aptprod.pk_id = aptmp.fk_apontamentoproduto ");
            sql.Append("LEFT JOIN tb_chf_apontamento_refugo aptr ON aptprod.pk_id = aptr.fk_apontamentoproduto ");
            sql.Append("LEFT JOIN tb_chf_apontamento_produto_intermediario aptpi ON aptprod.pk_id = aptpi.fk_apontamentoproduto ");
            sql.Append("LEFT JOIN tb_chf_apontamento_produto_acabado aptpa ON aptprod.pk_id = aptpa.fk_apontamentoproduto ");
            sql.Append("LEFT JOIN funcionario f ON apt.fk_funcionario = f.codigo ");
            sql.Append("WHERE fk_ordemproducao = " + codigoOP.ToString());
            try
            {
                ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();

                while (cursor.Proximo())
                {
                    objetos.Add(PreencherRelatorioApontamento(cursor));
                }
            }
            catch
            {
                return objetos;
            }
            return objetos;

        }

        /// <summary>
        /// Builds full objects for every row of one order through PreencherDominioProblema. Each
        /// row triggers the extra product query and, for work-center rows, the component query. An
        /// entry joined to several link rows yields one object per row.
        /// </summary>
        public List<Apontamento> ObterApontamentosPorOrdemProducao(long codigoOP)
        {
            StringBuilder sql = new StringBuilder();
            List<Apontamento> objetos = new List<Apontamento>();

            sql.Append(" SELECT apt.pk_id as codigo, fk_ordemproducao, fk_funcionario, f.nome, data_criacao, data_apontamento, hora_apontamento, observacao, numero, ");
            sql.Append(" quantidade_aprovada, valor, checagem, fk_controle, ctrl.nome as nomecontrole, tctrl.pk_id as tipocontrole, tctrl.nome as nometipocontrole, ");
            sql.Append(" case when aptp.fk_apontamento is not null then aptp.status_operacao ");
            sql.Append(" when aptc.fk_apontamento is not null then aptc.status_operacao ");
            sql.Append(" when aptct.fk_apontamento is not null then aptct.status_operacao ");
            sql.Append(" when aptet.fk_apontamento is not null then aptet.status_operacao ");
            sql.Append(" when aptm.fk_apontamento is not null then aptm.status_operacao ");
            sql.Append(" when aptmp.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append(" when aptr.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append(" when aptpi.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append(" when aptpa.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append("else '-1' end as status, ");
            sql.Append(" case when aptp.fk_apontamento is not null then 0 ");
            sql.Append(" when aptc.fk_apontamento is not null then 1 ");
            sql.Append(" when aptpa.fk_apontamentoproduto is not null then 2 ");
            sql.Append(" when aptr.fk_apontamentoproduto is not null then 3 ");
            sql.Append(" when aptct.fk_apontamento is not null then 6 ");
            sql.Append(" when aptet.fk_apontamento is not null then 7 ");
            sql.Append(" when aptm.fk_apontamento is not null then 8 ");
            sql.Append(" when aptmp.fk_apontamentoproduto is not null then 9 ");
            sql.Append(" when aptpi.fk_apontamentoproduto is not null then 10 ");
            sql.Append("else '0' end as tipo ");
            sql.Append(" FROM tb_chf_apontamento apt ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_producao aptp ON apt.pk_id = aptp.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_controle aptc ON apt.pk_id = aptc.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_centrotrabalho aptct ON apt.pk_id = aptct.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_estacaotrabalho aptet ON apt.pk_id = aptet.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_maquina aptm ON apt.pk_id = aptm.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto aptprod ON apt.pk_id = aptprod.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_materia_prima aptmp ON aptprod.pk_id = aptmp.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_refugo aptr ON aptprod.pk_id = aptr.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto_intermediario aptpi ON aptprod.pk_id = aptpi.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto_acabado aptpa ON aptprod.pk_id = aptpa.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN funcionario f  ON apt.fk_funcionario = f.codigo ");
            sql.Append(" LEFT JOIN tb_pcp_controle ctrl ON  aptc.fk_controle = ctrl.pk_id ");
            sql.Append(" LEFT JOIN tb_pcp_tipo_controle tctrl ON ctrl.fk_tipocontrole = tctrl.pk_id ");
            sql.Append(" where apt.fk_ordemproducao = " + codigoOP.ToString());

            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                objetos.Add(PreencherDominioProblema(cursor));
            }
            return objetos;
        }

        /// <summary>
        /// Fills only the four fields the report uses. f.nome and the link columns selected by
        /// ObterRelatorioApontamentos are not read.
        /// </summary>
        private Apontamento PreencherRelatorioApontamento(ICursor cursor)
        {
            Apontamento objeto = new Apontamento();

            objeto.DataApontamento = cursor.ObtenhaData("data_apontamento");
            objeto.HoraApontamento = cursor.ObtenhaData("hora_apontamento").TimeOfDay;
            objeto.Observacao = cursor.ObtenhaString("observacao");
            objeto.Responsavel = cursor.ObtenhaLongo("fk_funcionario");

            return objeto;
        }

        /// <summary>
        /// Builds panel figures for each component of one order. The first half measures hours on
        /// work centers, stations and machines, where status_operacao 1 rows supply the start
        /// columns and status_operacao 2 rows supply the end columns. The second half sums
        /// quantities from product links. Both halves give the same six columns, are merged with
        /// UNION ALL and are ordered by the componente label. An exception returns the rows read so
        /// far.
        /// </summary>
        public List<DtoDadosApontamentosPainel> ObterApontamentosParaPainel(long codigoOP)
        {
            StringBuilder sql = new StringBuilder();
            List<DtoDadosApontamentosPainel> objetos = new List<DtoDadosApontamentosPainel>();

            sql.AppendLine("select componente, codigo_componente, nome_componente, quantidade, quantidade_prevista, custo_previsto ");
            sql.AppendLine("from (");
            // Hours are the elapsed interval in seconds divided by 3600: a start at 08:00 and an
            // end at 10:30 on the same day give 9000 seconds, so 2.5. A component with a start but
            // no end row has a null end, so the subtraction and the sum stay null, and coalesce
            // turns them into 0.
            sql.AppendLine("\tselect componente, codigo_componente, nome_componente, coalesce((extract (epoch from tempo_gasto) / 3600), 0) as quantidade,  quantidade_prevista, custo_previsto ");
            sql.AppendLine("\t\tfrom ( ");
            sql.AppendLine("\t\tselect componente, codigo_componente as codigo_componente, nome_componente, ");
            sql.AppendLine("\t\tsum(cast(data_conclusao || ' '|| hora_conclusao as timestamp) - cast(data_inicio || ' '|| hora_inicio as timestamp)) as tempo_gasto,  ");
            // tempo_previsto is read as text at fixed positions: characters 1-4 as hours, 6-7 as
            // minutes and 9-10 as seconds, then converted to hours. '0002:30:00' gives 2*3600 +
            // 30*60 + 0 = 9000 seconds, so 2.5. Text of another shape makes the casts fail, and
            // the catch below then returns an empty list.
            sql.AppendLine("\t\tsum(((cast(substring(tempo_previsto,1, 4) as float8)*60*60) + cast(substring(tempo_previsto, 6,2) as float8)*60 + cast(substring(tempo_previsto, 9, 2) as float8))/3600) as quantidade_prevista, sum(custo_previsto) as custo_previsto ");
            sql.AppendLine("\t\t\tfrom (   ");
            // max takes the largest start date and, separately, the largest start time, and does
            // the same for the end columns. Because max ignores nulls, the start rows (whose end
            // columns are null) and the end rows (whose start columns are null) merge into one row
            // for each component.
            sql.AppendLine("\t\t\tselect componente, codigo_componente, nome_componente, max(data_apt_inicial) as data_inicio, max(hora_apt_inicial) as hora_inicio, ");
            sql.AppendLine("\t\t\t\tmax(data_apt_final) as data_conclusao, max(hora_apt_final) as hora_conclusao, tempo_previsto, custo_previsto ");
            sql.AppendLine("\t\t\t\tfrom(  ");
            sql.AppendLine("\t\t\t\tselect 'CENTRO DE TRABALHO' as componente, cast(act.fk_centrotrabalho as varchar) as codigo_componente, ct.nome as nome_componente, ap.data_apontamento as data_apt_inicial, ");
            sql.AppendLine("\t\t\t\tnull as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status, opct.tempo as tempo_previsto, opct.custo_operacao as custo_previsto ");
            sql.AppendLine("\t\t\t\tfrom tb_chf_apontamento ap ");
            sql.AppendLine("\t\t\t\tinner join tb_chf_apontamento_centrotrabalho act on act.fk_apontamento = ap.pk_id ");
            sql.AppendLine("\t\t\t\tinner join tb_chf_op_centro_trabalho opct on opct.pk_id = act.fk_centrotrabalho ");
            sql.AppendLine("\t\t\t\tinner join tb_pcp_centro_trabalho ct on ct.pk_id = opct.fk_centrotrabalho  ");
            sql.AppendLine("\t\t\t\twhere act.status_operacao = 1 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            sql.AppendLine("\t\t\t\tunion all ");
            sql.AppendLine("\t\t\t\tselect 'CENTRO DE TRABALHO' as componente, cast(act.fk_centrotrabalho as varchar) as codigo_componente,ct.nome as nome_componente,  null as data_apt_inicial, ");
            sql.AppendLine("\t\t\t\tap.data_apontamento as data_apt_final, null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, opct.tempo as tempo_previsto, opct.custo_operacao as custo_previsto ");
            sql.AppendLine("\t\t\t\tfrom tb_chf_apontamento ap ");
            sql.AppendLine("\t\t\t\tinner join tb_chf_apontamento_centrotrabalho act on act.fk_apontamento = ap.pk_id ");
            sql.AppendLine("\t\t\t\tinner join tb_chf_op_centro_trabalho opct on opct.pk_id = act.fk_centrotrabalho ");
            sql.AppendLine("\t\t\t\tinner join tb_pcp_centro_trabalho ct on ct.pk_id = opct.fk_centrotrabalho ");
            sql.AppendLine("\t\t\t\twhere act.status_operacao = 2 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            sql.AppendLine("\t\t\t\tunion all ");
            sql.AppendLine("\t\t\t\tselect 'ESTAÇÃO DE TRABALHO' as componente, cast(aet.fk_estacaotrabalho as varchar) as codigo_componente, et.nome as nome_componente, ap.data_apontamento as data_apt_inicial, ");
            sql.AppendLine("\t\t\t\tnull as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status, opet.tempo as tempo_previsto, opet.custo_operacao as custo_previsto ");
            sql.AppendLine("\t\t\t\tfrom tb_chf_apontamento ap ");
            sql.AppendLine("\t\t\t\tinner join tb_chf_apontamento_estacaotrabalho aet  on aet.fk_apontamento = ap.pk_id ");
            sql.AppendLine("\t\t\t\tinner join tb_chf_op_estacao_trabalho opet on opet.pk_id = aet.fk_estacaotrabalho ");
            sql.AppendLine("\t\t\t\tinner join tb_pcp_estacao_trabalho et on et.pk_id = opet.fk_estacaotrabalho ");
            sql.AppendLine("\t\t\t\twhere aet.status_operacao = 1 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            sql.AppendLine("\t\t\t\tunion all ");
            sql.AppendLine("\t\t\t\tselect 'ESTAÇÃO DE TRABALHO' as componente, cast(aet.fk_estacaotrabalho as varchar) as codigo_componente, et.nome as nome_componente, null as data_apt_inicial, ");
            sql.AppendLine("\t\t\t\tap.data_apontamento as data_apt_final, null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, opet.tempo as tempo_previsto, opet.custo_operacao as custo_previsto ");
            sql.AppendLine("\t\t\t\tfrom tb_chf_apontamento ap ");
            sql.AppendLine("\t\t\t\tinner join tb_chf_apontamento_estacaotrabalho aet on aet.fk_apontamento = ap.pk_id ");
            sql.AppendLine("\t\t\t\tinner join tb_chf_op_estacao_trabalho opet on opet.pk_id = aet.fk_estacaotrabalho ");
            sql.AppendLine("\t\t\t\tinner join tb_pcp_estacao_trabalho et on et.pk_id = opet.fk_estacaotrabalho ");
            sql.AppendLine("\t\t\t\twhere aet.status_operacao = 2 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            sql.AppendLine("\t\t\t\tunion all ");
            sql.AppendLine("\t\t\t\tselect 'MAQUINA' as componente, cast(am.fk_maquina as varchar)  as codigo_componente, m.nome as nome_componente, ap.data_apontamento as data_apt_inicial, ");
            sql.AppendLine("\t\t\t\tnull as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status , opm.tempo as tempo_previsto, opm.custo_operacao as custo_previsto ");
            sql.AppendLine("\t\t\t\tfrom tb_chf_apontamento ap ");
            sql.AppendLine("\t\t\t\tinner join tb_chf_apontamento_maquina am on am.fk_apontamento = ap.pk_id ");
            sql.AppendLine("\t\t\t\tinner join tb_chf_op_maquina opm on opm.pk_id = am.fk_maquina ");
            sql.AppendLine("\t\t\t\tinner join tb_pcp_maquina m on m.pk_id = opm.fk_maquina ");
            sql.AppendLine("\t\t\t\twhere am.status_operacao = 1 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            sql.AppendLine("\t\t\t\tunion all ");
            sql.AppendLine("\t\t\t\tselect 'MAQUINA' as componente, cast(am.fk_maquina as varchar)  as codigo_componente, m.nome as nome_componente, null as data_apt_inicial, ap.data_apontamento as data_apt_final, ");
            sql.AppendLine("\t\t\t\tnull as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, opm.tempo as tempo_previsto, opm.custo_operacao as custo_previsto ");
            sql.AppendLine("\t\t\t\tfrom tb_chf_apontamento ap ");
            sql.AppendLine("\t\t\t\tinner join tb_chf_apontamento_maquina am on am.fk_apontamento = ap.pk_id ");
            sql.AppendLine("\t\t\t\tinner join tb_chf_op_maquina opm on opm.pk_id = am.fk_maquina ");
            sql.AppendLine("\t\t\t\tinner join tb_pcp_maquina m on m.pk_id = opm.fk_maquina ");
            sql.AppendLine("\t\t\twhere am.status_operacao = 2 and ap.fk_ordemproducao  = " + codigoOP.ToString() + ") as tab_itemcomponentes ");
            sql.AppendLine("\t\tgroup by componente, codigo_componente , nome_componente, tempo_previsto, custo_previsto) as tab_groupcomp ");
            sql.AppendLine("\t group by componente, codigo_componente, nome_componente, tempo_previsto, custo_previsto) as tab_custoscomponentes ");
            sql.AppendLine("\t union all ");
            sql.AppendLine("\t \tselect componente , codigo_componente , nome_componente , sum(quantidade) as quantidade , quantidade_prevista, custo_previsto ");
            sql.AppendLine("\t \tfrom ( ");
            // The 'MATÉRIA PRIMA', 'PRODUTO INTERMEDIÁRIO' and 'PRODUTO REFUGO' parts count
            // product links with status_operacao above 3, while 'PRODUTO ACABADO' counts those
            // below 3, so a product link with status 3 is in none of them. The planned quantity
            // and cost come from the order-level row. Finished product uses the order quantity
            // with cost 0.
            sql.AppendLine(" \t\tselect 'MATÉRIA PRIMA' as componente, pd.codigo  as codigo_componente, pd.descricao  as nome_componente, ");
            sql.AppendLine(" \t\t\tapprod.quantidade as quantidade, opmp.quantidade as quantidade_prevista, opmp.custo_total as custo_previsto ");
            sql.AppendLine("\t\t\tfrom tb_chf_apontamento ap ");
            sql.AppendLine("\t\t\tinner join tb_chf_apontamento_produto approd on approd.fk_apontamento = ap.pk_id ");
            sql.AppendLine("\t\t\tinner join tb_chf_apontamento_materia_prima amp on amp.fk_apontamentoproduto = approd.pk_id ");
            sql.AppendLine("\t\t\tinner join tb_chf_op_materia_prima opmp on opmp.pk_id = amp.fk_materia_prima ");
            sql.AppendLine("\t\t\tinner join produto pd on pd.codigo = opmp.fk_materiaprima ");
            sql.AppendLine("\t\twhere approd.status_operacao > 3 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            sql.AppendLine("\t\tunion all ");
            sql.AppendLine("\t\tselect 'PRODUTO INTERMEDIÁRIO' as componente, pd.codigo  as codigo_componente, pd.descricao  as nome_componente, ");
            sql.AppendLine(" \t\t\tapprod.quantidade as quantidade, oppi.quantidade as quantidade_prevista, oppi.custo_total as custo_previsto  ");
            sql.AppendLine("\t\t\tfrom tb_chf_apontamento ap ");
            sql.AppendLine("\t\t\tinner join tb_chf_apontamento_produto approd on approd.fk_apontamento = ap.pk_id ");
            sql.AppendLine("\t\t\tinner join tb_chf_apontamento_produto_intermediario api  on api.fk_apontamentoproduto = approd.pk_id ");
            sql.AppendLine("\t\t\tinner join tb_chf_op_produto_intermediario oppi on oppi.pk_id = api.fk_produto_intermediario ");
            sql.AppendLine("\t\t\tinner join produto pd on pd.codigo = oppi.fk_produtoacabado ");
            sql.AppendLine("\t\twhere approd.status_operacao > 3 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            sql.AppendLine("\t\tunion all ");
            sql.AppendLine("\t\tselect 'PRODUTO REFUGO' as componente, pd.codigo as codigo_componente, pd.descricao  as nome_componente, ");
            sql.AppendLine(" \t\t\tapprod.quantidade as quantidade, opr.quantidade as quantidade_prevista, opr.custo_total as custo_previsto  ");
            sql.AppendLine("\t\t\tfrom tb_chf_apontamento ap ");
            sql.AppendLine("\t\t\tinner join tb_chf_apontamento_produto approd on approd.fk_apontamento = ap.pk_id ");
            sql.AppendLine("\t\t\tinner join tb_chf_apontamento_refugo apr on apr.fk_apontamentoproduto = approd.pk_id ");
            sql.AppendLine("\t\t\tinner join tb_chf_op_refugo opr on opr.pk_id = apr.fk_refugo ");
            sql.AppendLine("\t\t\tinner join produto pd on pd.codigo =  opr.fk_refugo ");
            sql.AppendLine("\t\twhere approd.status_operacao > 3 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            sql.AppendLine("\t\tunion all ");
            sql.AppendLine("\t\tselect 'PRODUTO ACABADO' as componente, pd.codigo  as codigo_componente, pd.descricao  as nome_componente, ");
            sql.AppendLine(" \t\t\tapprod.quantidade as quantidade, op.quantidade as quantidade_prevista, 0 as custo_previsto  ");
            sql.AppendLine("\t\t\tfrom tb_chf_apontamento ap ");
            sql.AppendLine("\t\t\tinner join tb_chf_ordem_producao op on op.pk_id = ap.fk_ordemproducao ");
            sql.AppendLine("\t\t\tinner join tb_chf_apontamento_produto approd on approd.fk_apontamento = ap.pk_id ");
            sql.AppendLine("\t\t\tinner join tb_chf_apontamento_produto_acabado apa  on apa.fk_apontamentoproduto = approd.pk_id ");
            sql.AppendLine("\t\t\tinner join produto pd on pd.codigo = apa.fk_produto_acabado ");
            sql.AppendLine("\t\twhere approd.status_operacao < 3 and ap.fk_ordemproducao  = " + codigoOP.ToString() + ") as tab_itemprodutos ");
            // Rows are grouped per product and planned values, and the entered quantities are
            // summed, so two entries with the same quantity for the same product both count.
            sql.AppendLine(" \tgroup by componente, codigo_componente ,nome_componente , quantidade_prevista, custo_previsto  ) as tab_custos ");
            // componente holds the fixed labels, so rows sort by label text.
            sql.AppendLine(" order by componente ");

            try
            {
                ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();

                while (cursor.Proximo())
                {
                    objetos.Add(PreencherDtoApontamentoParaPainel(cursor));
                }
            }
            catch
            {
                return objetos;
            }
            return objetos;
        }

        /// <summary>
        /// Reads five columns. custo_previsto is computed by the query but not copied into the DTO.
        /// codigo_componente is cast to varchar in the time-based branches and is read here with
        /// ObtenhaLongo.
        /// </summary>
        private DtoDadosApontamentosPainel PreencherDtoApontamentoParaPainel(ICursor cursor)
        {
            DtoDadosApontamentosPainel objeto = new DtoDadosApontamentosPainel();
            objeto.TipoApontamento = cursor.ObtenhaString("componente");
            objeto.CodigoTipo = cursor.ObtenhaLongo("codigo_componente");
            objeto.NomeTipo = cursor.ObtenhaString("nome_componente");
            objeto.Quantidade = cursor.ObtenhaDecimal("quantidade");
            objeto.QuantidadePrevista = cursor.ObtenhaDecimal("quantidade_prevista");
            return objeto;
        }

        /// <summary>
        /// Maps an order-level component row back to its registry key. For ETipoComponente.Maquina
        /// it reads fk_maquina from tb_chf_op_maquina; for any other value it reads
        /// fk_estacaotrabalho from tb_chf_op_estacao_trabalho. It returns 0 when no row matches or
        /// when anything throws.
        /// </summary>
        public long ObterCodigoCadastroComponentePeloMovimento(ETipoComponente tipo, long codigoMovimento)
        {
            StringBuilder sql = new StringBuilder();

            string tableJoin = tipo == ETipoComponente.Maquina ? "tb_chf_op_maquina" : "tb_chf_op_estacao_trabalho";
            string attrId= tipo == ETipoComponente.Maquina ? "fk_maquina" : "fk_estacaotrabalho";

            sql.Append(" select "+ attrId + " as id ");
            sql.Append(" from " + tableJoin);
            sql.Append(" where pk_id = " + codigoMovimento.ToString());
            try
            {
                ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
                if(cursor.ExisteProximo())
                {
                    cursor.Proximo();
                    return cursor.ObtenhaLongo("id");
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Finds an entry of one order whose link of the given kind has status_operacao 1, for the
        /// four kinds in the switch. For any other kind no extra filter is added, so any entry of
        /// the order can match. Only the first returned row is used, with no ORDER BY, and with no
        /// match the new, unfilled Apontamento is returned.
        /// </summary>
        public Apontamento ObterApontamentoParaValidacao(ETipoApontamento eTipo, long codigoOP)
        {
            StringBuilder sql = new StringBuilder();
            Apontamento objeto = new Apontamento();

            sql.Append(" SELECT apt.pk_id as codigo, fk_ordemproducao, fk_funcionario, f.nome, data_criacao, data_apontamento, hora_apontamento, observacao, numero, ");
            sql.Append(" quantidade_aprovada, valor, checagem, fk_controle, ctrl.nome as nomecontrole, tctrl.pk_id as tipocontrole, tctrl.nome as nometipocontrole, ");
            sql.Append(" case when aptp.fk_apontamento is not null then aptp.status_operacao ");
            sql.Append(" when aptc.fk_apontamento is not null then aptc.status_operacao ");
            sql.Append(" when aptct.fk_apontamento is not null then aptct.status_operacao ");
            sql.Append(" when aptet.fk_apontamento is not null then aptet.status_operacao ");
            sql.Append(" when aptm.fk_apontamento is not null then aptm.status_operacao ");
            sql.Append(" when aptmp.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append(" when aptr.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append(" when aptpi.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append(" when aptpa.fk_apontamentoproduto is not null then aptprod.status_operacao ");
            sql.Append("else '-1' end as status, ");
            sql.Append(" case when aptp.fk_apontamento is not null then 0 ");
            sql.Append(" when aptc.fk_apontamento is not null then 1 ");
            sql.Append(" when aptpa.fk_apontamentoproduto is not null then 2 ");
            sql.Append(" when aptr.fk_apontamentoproduto is not null then 3 ");
            sql.Append(" when aptct.fk_apontamento is not null then 6 ");
            sql.Append(" when aptet.fk_apontamento is not null then 7 ");
            sql.Append(" when aptm.fk_apontamento is not null then 8 ");
            sql.Append(" when aptmp.fk_apontamentoproduto is not null then 9 ");
            sql.Append(" when aptpi.fk_apontamentoproduto is not null then 10 ");
            sql.Append("else '0' end as tipo ");
            sql.Append(" FROM tb_chf_apontamento apt ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_producao aptp ON apt.pk_id = aptp.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_controle aptc ON apt.pk_id = aptc.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_centrotrabalho aptct ON apt.pk_id = aptct.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_estacaotrabalho aptet ON apt.pk_id = aptet.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_maquina aptm ON apt.pk_id = aptm.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto aptprod ON apt.pk_id = aptprod.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_materia_prima aptmp ON aptprod.pk_id = aptmp.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_refugo aptr ON aptprod.pk_id = aptr.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto_intermediario aptpi ON aptprod.pk_id = aptpi.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto_acabado aptpa ON aptprod.pk_id = aptpa.fk_apontamentoproduto ");
            sql.Append(" LEFT JOIN funcionario f  ON apt.fk_funcionario = f.codigo LEFT JOIN tb_pcp_controle ctrl ON  aptc.fk_controle = ctrl.pk_id LEFT JOIN tb_pcp_tipo_controle tctrl ON ctrl.fk_tipocontrole = tctrl.pk_id ");
            sql.Append(" where apt.fk_ordemproducao = " + codigoOP.ToString());

            switch (eTipo)
            {
                case ETipoApontamento.PRODUCAO:
                    sql.Append(" and aptp.status_operacao = 1 ");
                    break;
                case ETipoApontamento.CENTRO_TRABALHO:
                    sql.Append(" and aptct.status_operacao = 1 ");
                    break;
                case ETipoApontamento.ESTACAO_TRABALHO:
                    sql.Append(" and aptet.status_operacao = 1 ");
                    break;
                case ETipoApontamento.MAQUINA:
                    sql.Append(" and aptm.status_operacao = 1 ");
                    break;
                default:
                    break;
            }

            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (cursor.Proximo()) objeto = PreencherDominioProblema(cursor);
            return objeto;
        }

        /// <summary>
        /// Returns true when the latest inventory with situacao '2' falls in the entry's month or
        /// later, comparing year and month only. If that inventory is in month 3 of a year, entries
        /// in month 3 or earlier months of that year, or in any earlier year, give true, and month
        /// 4 gives false. With no such inventory, the coalesce fallback is compared, giving false
        /// for entries dated after it; any exception also gives false.
        /// </summary>
        public bool ValidarInventarioEncerrado(DateTime DataApontamento)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("select coalesce(max(data_inventario), '1900-01-01') as data_inventario from tb_inventario ");
            sql.Append("where situacao = '2'");
            try
            {
                ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
                if (cursor.Proximo())
                {
                    int anoDataInventario = cursor.ObtenhaData("data_inventario").Year;
                    int mesDataInventario = cursor.ObtenhaData("data_inventario").Month;
                    int anoApontamento = DataApontamento.Year;
                    int mesApontamento = DataApontamento.Month;
                    return anoDataInventario > anoApontamento || (anoDataInventario == anoApontamento && mesDataInventario >= mesApontamento);
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the traceability records held on objeto.Produto without querying the database.
        /// The first record whose Saldo is below QuantidadeInicial fails with a message naming its
        /// Identificador: initial 10 with balance 7 fails, and balance 10 passes. No records, or
        /// none below, gives success; a null Produto or Rastreabilidades throws.
        /// </summary>
        public Retorno ValidarRastreabilidadeSaidaPA(ApontamentoProduto objeto)
        {
            if(objeto.Produto.Rastreabilidades.Count > 0)
            {
                foreach (IRastreabilidade item in objeto.Produto.Rastreabilidades)
                {
                    if(item.Saldo < item.QuantidadeInicial)
                    {
                        return new Retorno(false, "Não foi possível cancelar o apontamento! Motivo: Rastreabilidade "+item.Identificador+" já foi utilizada!");
                    }
                }
                return new Retorno(true);
            }
            else
            {
                return new Retorno(true);
            }
        }
    }
}
