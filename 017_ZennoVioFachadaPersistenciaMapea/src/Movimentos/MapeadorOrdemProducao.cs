/*
 * Persists production orders in tb_chf_ordem_producao and reads them back with their plan,
 * finished product, unit, work centres, similar products and production costs. Criar and Editar
 * write the order row after IniciarTransacao, then hand the work centres and similar products to
 * child mappers bound to the order's key, and commit only if the last step reports success.
 * ObterOrdemProducao, ObterOrdensProducaoPorLoteProducao, ObterOrdensProducaoEmAndamento and
 * ObterRelatorioOrdemProducao select the same column aliases, so PreencherDominioProblema can
 * build every order from a row and load its centres, costs and similars. The remaining methods run
 * their own SQL over the apontamento tables. From it they derive worked, paused and consumed
 * quantities, product outputs and an order's start and finish.
 */
namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    using GalraRex.FachadaPersistencia.Mapeadores;
    using SabreFramework.DominioProblema;
    using SabreFramework.Persistencia.Interfaces;
    using ZennoVio.DominioProblema.Entidades;
    using ZennoVio.DominioProblema.Enumeradores;
    using ZennoVio.DominioProblema.Interfaces;
    using ZennoVio.DominioProblema.Movimentos;
    using ZennoVio.DominioProblema.Relatórios;
    using ZennoVio.Utilitarios;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Contrato para OrdemProducaoCriado.
    /// </summary>
    public class MapeadorOrdemProducao : MapeadorCRUD<OrdemProducao>
    {
        /// <summary>
        /// custos Atualizados na ordem de producao.
        /// </summary>
        private bool CustosAtualizados { get; set; }

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="custosAtualizados">custos Atualizados na ordem de producao.</param>
        public MapeadorOrdemProducao(bool custosAtualizados = false)
        {
            // Tabela and CampoIdentificador are inherited settings naming the table and key
            // column. The hand-written SQL in this class repeats "tb_chf_ordem_producao" and
            // "pk_id" literally, so renaming either means editing both the settings and the query
            // text.
            Tabela = "tb_chf_ordem_producao";
            CampoIdentificador = "pk_id";
            // CustosAtualizados is read only in PreencherDominioProblema, which forwards it to
            // MapeadorOPCentroTrabalho when it loads an order's work centres. When the constructor
            // argument is omitted it is false.
            CustosAtualizados = custosAtualizados;
        }

        /// <summary>
        /// método Criar para OrdemProducaoCriado do tipo OrdemProducao
        /// </summary>
        /// <param name="objeto">OrdemProducaoCriado a ser criado</param>
        public override Retorno Criar(OrdemProducao objeto)
        {
            // Declared before the try so the catch block can set Status and Mensagem on it and
            // return it. On the normal paths it is replaced by the Retorno each step returns.
            Retorno retorno = new Retorno();
            StringBuilder colunas = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // Thirteen column names, listed in the same order as the thirteen values appended
            // below. Both lists reach CriarRegistro as plain text, so adding, removing or
            // reordering a column means changing both lists at the same position.
            colunas.AppendLine("numero, data_criacao, data_entrega, status, quantidade, fk_pcp_produtoacabado, fk_pcp_planoproducao, fk_loteproducao, fk_engenharia, tempo_producao, producao_sequenciada, quantidade_carga, lote_minimo ");

            // Text values are wrapped in single quotes and each embedded quote is doubled, so a'b
            // is written as 'a''b'. A null Numero yields '' because the null-conditional gives
            // null and interpolation prints nothing.
            valores.AppendLine($"'{objeto.Numero?.Replace("'", "''")}', ");
            // Dates are written as yyyy-MM-dd text, so only the date part is stored and any time
            // of day on DataCriacao or DataEntrega is dropped.
            valores.AppendLine($"'{objeto.DataCriacao.ToString("yyyy-MM-dd")}', ");
            valores.AppendLine($"'{objeto.DataEntrega.ToString("yyyy-MM-dd")}', ");
            // The EStatus enum is stored as its integer value. PreencherDominioProblema casts the
            // same integer back with (EStatus).
            valores.AppendLine($"{((int)objeto.Status).ToString()}, ");
            // Decimal ToString follows the current culture. Replacing a comma with a dot turns a
            // value printed as 12,5 into the SQL numeric literal 12.5. In a dot culture the
            // Replace changes nothing.
            valores.AppendLine($"{objeto.Quantidade.ToString().Replace(",", ".")}, ");
            // The finished-product key is quoted text. The plan, lot and engineering keys on the
            // following lines are written as unquoted numbers.
            valores.AppendLine($"'{objeto.ProdutoAcabado.Codigo?.Replace("'", "''")}', ");
            valores.AppendLine($"{objeto.Plano.Codigo.ToString()}, ");
            valores.AppendLine($"{objeto.CodigoVinculoLote.ToString()}, ");
            valores.AppendLine($"{objeto.CodigoVinculoEngenharia.ToString()}, ");
            // tempo_producao receives Plano.Ciclo, a value taken from the plan object.
            // PreencherDominioProblema later reads this same column back into Plano.Ciclo, so the
            // value round-trips through the order row.
            valores.AppendLine($"'{objeto.Plano.Ciclo?.Replace("'", "''")}', ");
            // A bool prints as 'True' or 'False' inside quotes. On reading, the column is fetched
            // with ObtenhaBoleano.
            valores.AppendLine($"'{objeto.ProducaoSequenciada.ToString()}', ");
            valores.AppendLine($"{objeto.QuantidadePorCarga.ToString().Replace(",", ".")}, ");
            // The last value has no trailing comma, matching the end of the column list.
            // lote_minimo comes from ProdutoAcabado.LoteMinimo and is read back into the same
            // property.
            valores.AppendLine($"{objeto.ProdutoAcabado.LoteMinimo.ToString().Replace(",", ".")}");

            // Only the steps from IniciarTransacao onward are covered by the catch below. The
            // value building above runs before the try, so exceptions raised there reach the
            // caller.
            try
            {
                // The insert and the follow-up steps run between this call and the one
                // AceitarTransacao or RejeitarTransacao that each path below chooses. On the
                // exception path the catch calls RejeitarTransacao.
                IniciarTransacao();
                // When it succeeds, the Retorno from CriarRegistro carries the new key in
                // CodigoRegistro, which is copied to objeto.Codigo below.
                retorno = CriarRegistro(colunas.ToString(), valores.ToString(), true);
                if (!retorno.Status)
                {
                    retorno.Mensagem = "Não foi possível salvar o movimento! Motivo: " + retorno.Mensagem;
                    RejeitarTransacao();
                }
                else
                {
                    // The key must be set on objeto before the child steps. Both child mappers are
                    // constructed with it, and the numero update below locates the row by it.
                    objeto.Codigo = retorno.CodigoRegistro;
                    retorno = ManterCentrosDeTrabalho(objeto.Plano.CentrosTrabalho, objeto.Codigo);

                    // Similar products are saved only when the list is non-empty and either the
                    // centres step succeeded or there were no centres. The Count == 0 test lets an
                    // order without centres go on whatever Status ManterCentrosDeTrabalho returns
                    // for an empty list. Example: with two centres where the second fails, this
                    // step is skipped and the failing Retorno reaches the check below.
                    if ((retorno.Status || objeto.Plano.CentrosTrabalho.Count == 0) && objeto.ProdutoSimilar.Count > 0)
                        retorno = ManterProdutoSimilar(objeto.ProdutoSimilar, objeto.Codigo);

                    // The commit depends on the Status of the last step that ran. That is the
                    // centres result if similars were skipped, otherwise the similars result.
                    if (retorno.Status)
                    {
                        // An order whose Numero is exactly "" gets its generated key as its
                        // number: key 57 becomes numero = '57'. A null Numero was written as ''
                        // above but does not enter this branch, because null is not equal to "".
                        if (objeto.Numero == "")
                        {
                            // Runs inside the open transaction with the plain set clause and the
                            // key. Its Retorno is not assigned to retorno, so the success message
                            // and commit follow either way.
                            EditarRegistro($"numero = '{objeto.Codigo.ToString()}' ", objeto.Codigo);
                        }

                        retorno.Mensagem = "movimento salvo!";
                        AceitarTransacao();
                    }
                    else
                    {
                        // The same message is used whether the centres step or the
                        // similar-products step failed. The failed step's Retorno is interpolated
                        // into it.
                        retorno.Mensagem = $"Não foi possível salvar os centros de trabalhos!{retorno}";
                        RejeitarTransacao();
                    }
                }

                // Set on every path that does not throw. After a failed insert, CodigoRegistro
                // therefore holds whatever Codigo the caller's object already had.
                retorno.CodigoRegistro = objeto.Codigo;
                return retorno;
            }
            catch (Exception e)
            {
                // Any exception in the transactional part rolls back and returns Status false with
                // the exception's message. The catch does not record which step threw.
                RejeitarTransacao();
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Método de edição para OrdemProducaoCriado
        /// </summary>
        /// <param name="objeto">OrdemProducaoCriado a ser editado</param>
        public override Retorno Editar(OrdemProducao objeto)
        {
            // Created before the try so the catch can return it. On the normal paths it is
            // replaced by each step's Retorno.
            Retorno retorno = new Retorno();
            StringBuilder colunas = new StringBuilder();

            // The same thirteen fields and conversions as in Criar, written as column = value
            // pairs for an UPDATE. Keeping the two lists aligned makes create and edit store
            // identical formats.
            colunas.AppendLine($"numero = '{objeto.Numero?.Replace("'", "''")}', ");
            colunas.AppendLine($"data_criacao = '{objeto.DataCriacao.ToString("yyyy-MM-dd")}', ");
            colunas.AppendLine($"data_entrega = '{objeto.DataEntrega.ToString("yyyy-MM-dd")}', ");
            colunas.AppendLine($"status = {((int)objeto.Status).ToString()}, ");
            colunas.AppendLine($"quantidade = {objeto.Quantidade.ToString().Replace(",", ".")}, ");
            colunas.AppendLine($"fk_pcp_produtoacabado = '{objeto.ProdutoAcabado.Codigo?.Replace("'", "''")}', ");
            colunas.AppendLine($"fk_pcp_planoproducao = {objeto.Plano.Codigo.ToString()}, ");
            colunas.AppendLine($"fk_loteproducao = {objeto.CodigoVinculoLote.ToString()}, ");
            colunas.AppendLine($"fk_engenharia = {objeto.CodigoVinculoEngenharia.ToString()}, ");
            colunas.AppendLine($"tempo_producao = '{objeto.Plano.Ciclo?.Replace("'", "''")}', ");
            colunas.AppendLine($"producao_sequenciada = '{objeto.ProducaoSequenciada.ToString()}', ");
            colunas.AppendLine($"quantidade_carga = {objeto.QuantidadePorCarga.ToString().Replace(",", ".")}, ");
            colunas.AppendLine($"lote_minimo = {objeto.ProdutoAcabado.LoteMinimo.ToString().Replace(",", ".")}");

            try
            {
                IniciarTransacao();
                // The row is addressed by objeto.Codigo, so the object must carry the key of an
                // order that was created or loaded before.
                retorno = EditarRegistro(colunas.ToString(), objeto.Codigo, true);
                if (!retorno.Status)
                {
                    retorno.Mensagem = "Não foi possível Alterar o movimento! " + retorno.Mensagem;
                    RejeitarTransacao();
                }
                else
                {
                    // ManterCentrosDeTrabalho only creates or edits each centre in the list. It
                    // has no delete step, so centres absent from the list keep their rows.
                    retorno = ManterCentrosDeTrabalho(objeto.Plano.CentrosTrabalho, objeto.Codigo);
                    // Unlike Criar, this does not require ProdutoSimilar to be non-empty.
                    // ManterProdutoSimilar returns Status true for an empty list, so an order with
                    // no similars can still commit.
                    if (retorno.Status || objeto.Plano.CentrosTrabalho.Count == 0)
                        retorno = ManterProdutoSimilar(objeto.ProdutoSimilar, objeto.Codigo);

                    // Commit only when the last child step succeeded. Otherwise the whole edit,
                    // including the order row update, goes to RejeitarTransacao.
                    if (retorno.Status)
                    {
                        retorno.Mensagem = "movimento alterado!";
                        AceitarTransacao();
                    }
                    else
                    {
                        retorno.Mensagem = "Não foi possível alterar os centros de trabalho!" + retorno.Mensagem;
                        RejeitarTransacao();
                    }
                }

                // Unlike Criar, CodigoRegistro is not set here. The caller already holds the key
                // in objeto.Codigo.
                return retorno;
            }
            catch (Exception e)
            {
                // Exceptions from the update or the child mappers roll back and return Status
                // false with the exception's message.
                RejeitarTransacao();
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Método para manter os centros de trabalho
        /// </summary>
        /// <param name="centros">centros a serem mantidos</param>
        /// <param name="CodigoOP">CodigoOP há ser mantido</param>
        private Retorno ManterCentrosDeTrabalho(List<ICentroTrabalho> centros, long CodigoOP)
        {
            // Returned unchanged when centros is empty. Criar and Editar test the list's Count
            // themselves instead of relying on this default Status.
            Retorno retorno = new Retorno();

            if (centros.Count > 0)
            {
                // One child mapper is built for this order's key and reused for every centre in
                // the loop.
                MapeadorOPCentroTrabalho mapeadorOPCentroTrabalho = new MapeadorOPCentroTrabalho(CodigoOP);
                foreach (ICentroTrabalho ct in centros)
                {
                    // Existence is tested by CodigoNoMovimento: a centre not found is created, a
                    // centre found is edited.
                    if (!mapeadorOPCentroTrabalho.VerificarExistenciaOPCentro(ct.CodigoNoMovimento))
                        retorno = mapeadorOPCentroTrabalho.Criar(ct);
                    else
                        retorno = mapeadorOPCentroTrabalho.Editar(ct);

                    // Stops at the first failure and returns it. Example: with three centres where
                    // the second fails, the third is never processed and Status false comes back,
                    // while the first centre's change remains inside the caller's open
                    // transaction.
                    if (!retorno.Status)
                        break;
                }
            }

            return retorno;
        }

        /// <summary>
        /// Método para manter os produto similar
        /// </summary>
        /// <param name="similares">produtos a serem mantidos</param>
        /// <param name="CodigoOP">CodigoOP há ser mantido</param>
        private Retorno ManterProdutoSimilar(List<IProdutoAcabado> similares, long CodigoOP)
        {
            // Unlike ManterCentrosDeTrabalho, this method sets Status itself when the list is
            // empty.
            Retorno retorno = new Retorno();

            if (similares.Count > 0)
            {
                // One child mapper is built for this order's key and shared by all similar
                // products in the loop.
                MapeadorOPProdutoSimilar mapeadorOPProdutoSimilar = new MapeadorOPProdutoSimilar(CodigoOP);

                foreach (IProdutoAcabado similar in similares)
                {
                    // The existence check takes both the item's CodigoNoMovimento and the order
                    // key. A product not found is created, one found is edited.
                    if (!mapeadorOPProdutoSimilar.VerificarExistenciaPDSimilar(similar.CodigoNoMovimento, CodigoOP))
                        retorno = mapeadorOPProdutoSimilar.Criar(similar);
                    else
                        retorno = mapeadorOPProdutoSimilar.Editar(similar);

                    // The first failing create or edit ends the loop, and its Retorno is what the
                    // caller sees.
                    if (!retorno.Status)
                        break;
                }
            }
            else
            {
                // An empty list counts as success. Editar relies on this, because it calls this
                // method even when there are no similars.
                retorno.Status = true;
            }

            return retorno;
        }

        /// <summary>
        /// Metodo para alterar o status das ordens de producao pelo mapeador
        /// </summary>
        /// <param name="status">status que vai alterar</param>
        /// <param name="codigoOP">codigoOP que vai ser alterado</param>
        public Retorno AtualizarStatusOrdemProducao(EStatus status, long codigoOP)
        {
            StringBuilder dml = new StringBuilder();

            // A single UPDATE by key, run without any IniciarTransacao of its own. The status is
            // written as the enum's integer, the same encoding Criar uses.
            dml.AppendLine("UPDATE tb_chf_ordem_producao SET status = " + ((int)status).ToString() + " ");
            dml.AppendLine(" WHERE pk_id = " + codigoOP);

            try
            {
                // Execute returns the number of affected rows. Status is true when at least one
                // row changed, so an unknown key yields false with no message.
                var itensDeletados = ObtenhaComando(dml.ToString()).Execute();
                return new Retorno() { Status = itensDeletados > 0 ? true : false };
            }
            catch (Exception e)
            {
                // A database error returns Status false carrying the exception's message.
                return new Retorno() { Status = false, Mensagem = e.Message };
            }
        }

        /// <summary>
        /// Método para carregar a ordem de producao
        /// </summary>
        /// <param name="codigoOp">OP a ser carregada</param>
        public OrdemProducao ObterOrdemProducao(long codigoOp)
        {
            StringBuilder dml = new StringBuilder();
            // This empty instance is what callers receive when no row matches or the query fails.
            // Those two cases cannot be told apart from the return value.
            OrdemProducao op = new OrdemProducao();

            // Aliases such as nome_produto, nome_plano, codigo_unidade and sigla_unidade are the
            // names PreencherDominioProblema reads. Every query that feeds it has to produce them
            // under the same names.
            dml.AppendLine("select op.pk_id, op.numero, op.data_criacao, op.data_entrega, op.status, op.quantidade, ");
            dml.AppendLine(" op.fk_pcp_produtoacabado, p.descricao as nome_produto, op.fk_pcp_planoproducao, pp.nome as nome_plano, op.fk_loteproducao, ");
            dml.AppendLine(" op.fk_engenharia, op.tempo_producao, op.producao_sequenciada, op.quantidade_carga, op.lote_minimo, ");
            dml.AppendLine(" u.codigo as codigo_unidade, u.descricao as nome_unidade, u.unidade as sigla_unidade ");
            dml.AppendLine(" from tb_chf_ordem_producao op ");
            // Inner joins mean an order is returned only if its plan, its product and that
            // product's unit all exist.
            dml.AppendLine(" inner join tb_pcp_plano_producao pp on pp.pk_id = op.fk_pcp_planoproducao ");
            dml.AppendLine(" inner join produto p on p.codigo = op.fk_pcp_produtoacabado");
            dml.AppendLine(" inner join cadastro_unidades u on u.codigo = p.codigo_unidade");
            // The key is concatenated into the text as a number, not passed as a parameter.
            dml.AppendLine("where op.pk_id = " + codigoOp);

            try
            {
                ICursor cursor = ObtenhaComando(dml.ToString()).ObtenhaCursor();
                // Only the first row is read. Each populated result also runs the extra centre,
                // cost and similar loads in PreencherDominioProblema.
                if (cursor.Proximo())
                    op = PreencherDominioProblema(cursor);
            }
            catch
            {
                // Any exception, including one raised while filling the order, returns the empty
                // instance created above.
                return op;
            }

            return op;
        }

        /// <summary>
        /// Método para preencher o domínio problema
        /// </summary>
        /// <param name="cursor">cursor com os dados do OrdemProducaoCriado</param>
        protected override OrdemProducao PreencherDominioProblema(ICursor cursor)
        {
            // Builds one order from the cursor's current row. Besides reading columns, each call
            // starts three further loads: work centres, production costs and similar products, all
            // for this row's pk_id. A list of N orders therefore runs 3N extra loads.
            OrdemProducao ordem = new OrdemProducao();
            ordem.Codigo = cursor.ObtenhaLongo("pk_id");
            ordem.Numero = cursor.ObtenhaString("numero");
            ordem.CodigoVinculoLote = cursor.ObtenhaLongo("fk_loteproducao");
            ordem.CodigoVinculoEngenharia = cursor.ObtenhaLongo("fk_engenharia");
            ordem.DataCriacao = cursor.ObtenhaData("data_criacao");
            ordem.DataEntrega = cursor.ObtenhaData("data_entrega");
            // The stored integer is cast straight to EStatus, mirroring the (int) cast used when
            // writing.
            ordem.Status = (EStatus)cursor.ObtenhaInteiro("status");
            // The plan is rebuilt from the order row and its join. Codigo comes from the order's
            // foreign key, Nome from the plan table, and Ciclo from the order's own tempo_producao
            // column. Centres come from MapeadorOPCentroTrabalho, which receives
            // CustosAtualizados.
            ordem.Plano = new PlanoProducao
            {
                Codigo = cursor.ObtenhaLongo("fk_pcp_planoproducao"),
                Nome = cursor.ObtenhaString("nome_plano"),
                Ciclo = cursor.ObtenhaString("tempo_producao"),
                CentrosTrabalho = new MapeadorOPCentroTrabalho(cursor.ObtenhaLongo("pk_id"), CustosAtualizados)
                    .ObterCentrosTrabalhoPorOrdemProducao(cursor.ObtenhaLongo("pk_id"))
            };
            // LoteMinimo comes from the order's lote_minimo column, not from the product table.
            // The unit gets a fixed FatorConversao of 1, and its abbreviation is copied to both
            // UnidadeSigla and UnidadeProducao.Sigla.
            ordem.ProdutoAcabado = new ProdutoAcabado()
            {
                Codigo = cursor.ObtenhaString("fk_pcp_produtoacabado"),
                Nome = cursor.ObtenhaString("nome_produto"),
                LoteMinimo = cursor.ObtenhaDecimal("lote_minimo"),
                UnidadeSigla = cursor.ObtenhaString("sigla_unidade"),
                UnidadeProducao = new UnidadeMedida
                {
                    Codigo = cursor.ObtenhaLongo("codigo_unidade"),
                    Nome = cursor.ObtenhaString("nome_unidade"),
                    Sigla = cursor.ObtenhaString("sigla_unidade"),
                    FatorConversao = 1
                }
            };
            ordem.Quantidade = cursor.ObtenhaDecimal("quantidade");
            // Costs come from ObterCustosProducao, which returns a partial or empty list instead
            // of throwing when its query fails.
            ordem.CustosProducao = this.ObterCustosProducao(cursor.ObtenhaLongo("pk_id"));

            ordem.ProducaoSequenciada = cursor.ObtenhaBoleano("producao_sequenciada");
            ordem.QuantidadePorCarga = cursor.ObtenhaDecimal("quantidade_carga");
            // QuantidadeTotal is derived, not stored: QuantidadePorCarga 4 and Quantidade 10 give
            // 40. It must run after both properties are assigned.
            ordem.QuantidadeTotal = ordem.QuantidadePorCarga * ordem.Quantidade;

            // Similar products come from a child mapper bound to this order's key.
            ordem.ProdutoSimilar = new MapeadorOPProdutoSimilar(cursor.ObtenhaLongo("pk_id")).ObterProdutoSimilarPorOrdemProducao(cursor.ObtenhaLongo("pk_id"));

            return ordem;
        }

        /// <summary>
        /// Metodo para obter as Ordens de Producao por lote
        /// </summary>
        /// <param name="codigoLote">codigoLote a ser carregado</param>
        public List<OrdemProducao> ObterOrdensProducaoPorLoteProducao(long codigoLote)
        {
            List<OrdemProducao> retorno = new List<OrdemProducao>();
            StringBuilder cmd = new StringBuilder();

            // Same column set and joins as ObterOrdemProducao, so PreencherDominioProblema finds
            // every alias it reads.
            cmd.AppendLine("select op.pk_id, op.numero, op.data_criacao, op.data_entrega, op.status, op.quantidade, op.lote_minimo, ");
            cmd.AppendLine(" op.fk_pcp_produtoacabado, p.descricao as nome_produto, op.fk_pcp_planoproducao, pp.nome as nome_plano, op.fk_loteproducao, ");
            cmd.AppendLine(" p.codigo as fk_produtoerp, op.fk_engenharia, op.tempo_producao, op.producao_sequenciada, op.quantidade_carga, ");
            cmd.AppendLine(" u.codigo as codigo_unidade, u.descricao as nome_unidade, u.unidade as sigla_unidade ");
            cmd.AppendLine(" from tb_chf_ordem_producao op ");
            cmd.AppendLine(" inner join tb_pcp_plano_producao pp on pp.pk_id = op.fk_pcp_planoproducao ");
            cmd.AppendLine(" inner join produto p on p.codigo = op.fk_pcp_produtoacabado ");
            cmd.AppendLine(" inner join cadastro_unidades u on u.codigo = p.codigo_unidade ");
            // Filters by lot key. Only orders whose plan, product and unit exist are returned,
            // because of the inner joins.
            cmd.AppendLine("where op.fk_loteproducao = " + codigoLote.ToString());

            try
            {
                ICursor cursor = ObtenhaComando(cmd.ToString()).ObtenhaCursor();
                // Each row becomes a full order, including its three extra loads.
                while (cursor.Proximo())
                    retorno.Add(PreencherDominioProblema(cursor));
            }
            catch
            {
                // An exception partway through returns the orders built so far. The caller gets a
                // shorter list and no error.
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// Metodo para obter as Ordens de Producao em andamento
        /// </summary>
        public List<OrdemProducao> ObterOrdensProducaoEmAndamento()
        {
            List<OrdemProducao> retorno = new List<OrdemProducao>();
            StringBuilder cmd = new StringBuilder();

            cmd.AppendLine("select op.pk_id, op.numero, op.data_criacao, op.data_entrega, op.status, op.quantidade, op.lote_minimo, ");
            cmd.AppendLine(" op.fk_pcp_produtoacabado, p.descricao as nome_produto, op.fk_pcp_planoproducao, pp.nome as nome_plano, op.fk_loteproducao, ");
            cmd.AppendLine(" p.codigo as fk_produtoerp, op.fk_engenharia, op.tempo_producao, op.producao_sequenciada, op.quantidade_carga, ");
            cmd.AppendLine(" u.codigo as codigo_unidade, u.descricao as nome_unidade, u.unidade as sigla_unidade ");
            cmd.AppendLine(" from tb_chf_ordem_producao op ");
            cmd.AppendLine(" inner join tb_pcp_plano_producao pp on pp.pk_id = op.fk_pcp_planoproducao ");
            cmd.AppendLine(" inner join produto p on p.codigo = op.fk_pcp_produtoacabado");
            cmd.AppendLine(" inner join cadastro_unidades u on u.codigo = p.codigo_unidade ");

            // A fixed set of status codes selects the rows. Any change to the EStatus values
            // stored by Criar or AtualizarStatusOrdemProducao affects which orders this returns.
            cmd.AppendLine("where op.status in (1, 2, 5, 6)");

            try
            {
                ICursor cursor = ObtenhaComando(cmd.ToString()).ObtenhaCursor();
                while (cursor.Proximo())
                    retorno.Add(PreencherDominioProblema(cursor));
            }
            catch
            {
                // As with the other list reads, an exception returns the orders built so far.
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// Metodo para obter as Ordens de Producao conforme dados de entrada 
        /// </summary>
        public List<OrdemProducao> ObterRelatorioOrdemProducao(List<FiltroRelatorio> filtros)
        {
            StringBuilder cmd = new StringBuilder();
            List<OrdemProducao> retorno = new List<OrdemProducao>();

            cmd.AppendLine("select op.pk_id, op.numero, op.data_criacao, op.data_entrega, op.status, op.quantidade, op.lote_minimo, ");
            cmd.AppendLine(" op.fk_pcp_produtoacabado, p.descricao as nome_produto, op.fk_pcp_planoproducao, pp.nome as nome_plano, op.fk_loteproducao, ");
            cmd.AppendLine(" op.fk_engenharia, op.tempo_producao, op.producao_sequenciada, op.quantidade_carga, ");
            cmd.AppendLine(" u.codigo as codigo_unidade, u.descricao as nome_unidade, u.unidade as sigla_unidade ");
            cmd.AppendLine(" from tb_chf_ordem_producao op ");
            cmd.AppendLine(" inner join tb_pcp_plano_producao pp on pp.pk_id = op.fk_pcp_planoproducao ");
            cmd.AppendLine(" inner join produto p on p.codigo = op.fk_pcp_produtoacabado");
            cmd.AppendLine(" inner join cadastro_unidades u on u.codigo = p.codigo_unidade ");
            // The WHERE text comes from ObterFiltros. An empty filter list yields " 1 = 1 ", so
            // the clause stays valid and every order is returned.
            cmd.AppendLine(" where " + ObterFiltros(filtros));
            // Sorted by order key and then product. The key is unique per row, so the second key
            // only matters for equal keys.
            cmd.AppendLine(" order by op.pk_id asc, op.fk_pcp_produtoacabado asc ");

            try
            {
                IComando comando = ObtenhaComando(cmd.ToString());
                // Parameter names filtro0, filtro1 and so on match the @filtroN placeholders
                // ObterFiltros wrote for the same index. Both loops walk filtros in the same
                // order, so the list must not change between the two calls. Only Valor is sent as
                // a parameter.
                for (int i = 0; i < filtros.Count; i++)
                    comando.AdicioneParametroSemTipo("filtro" + i, filtros[i].Valor);
                ICursor cursor = comando.ObtenhaCursor();
                while (cursor.Proximo())
                    retorno.Add(PreencherDominioProblema(cursor));
            }
            catch
            {
                // Query or filling errors return the orders built so far.
                return retorno;
            }

            return retorno;
        }
        /// <summary>
        /// Metodo para obter os filtros de relatorio para as Ordens de Producao
        /// </summary>
        private string ObterFiltros(List<FiltroRelatorio> filtros)
        {
            StringBuilder sb = new StringBuilder();
            // Returns a condition that is always true when no filters are given, so the caller can
            // append it after WHERE unconditionally.
            if (filtros.Count == 0)
                return " 1 = 1 ";

            for (int i = 0; i < filtros.Count; i++)
            {
                var filtro = filtros[i];

                // Campo and Condicao are placed into the SQL text as given; only the value becomes
                // @filtroN. Example: filters (op.status, =) and (op.data_entrega, >=) produce "
                // op.status = @filtro0 and " and " op.data_entrega >= @filtro1 ". The "and" is
                // appended only while another filter follows.
                sb.AppendLine(" " + filtro.Campo + " " + filtro.Condicao + " @filtro" + i + ((i + 1) < filtros.Count ? " and " : " "));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Método para obter os custos de produção da Ordem
        /// </summary>
        /// <param name="codigoOP">Código da Ordem de Produção</param>
        public List<ICustoProducao> ObterCustosProducao(long codigoOP)
        {
            StringBuilder cmd = new StringBuilder();
            List<ICustoProducao> retorno = new List<ICustoProducao>();

            // The outermost select sums quantidade and quantidade_pausa over three unioned
            // branches: worked time, pause time and consumed items. Rows merge only when
            // componente, code, name, quantidade_prevista and custo_previsto all match. The order
            // key is concatenated into every branch.
            cmd.AppendLine("select componente, codigo_componente, nome_componente, sum(quantidade) as quantidade, sum(quantidade_pausa) as quantidade_pausa, quantidade_prevista, custo_previsto ");
            cmd.AppendLine("from (");
            // Worked-time branch: the epoch of the summed interval divided by 3600 gives hours,
            // e.g. 2 h 30 min is 9000 s and yields 2.5. Coalesce turns a null interval into 0.
            // quantidade_pausa is zero here.
            cmd.AppendLine("	select componente, codigo_componente, nome_componente, coalesce((extract (epoch from tempo_gasto) / 3600), 0) as quantidade,  sum(0) as quantidade_pausa, quantidade_prevista, custo_previsto ");
            cmd.AppendLine("		from ( ");
            cmd.AppendLine("		select componente, codigo_componente as codigo_componente, nome_componente, ");
            // Date and hour text are joined with a space and cast to timestamp, so end minus start
            // gives an interval per component. If either side is null the difference is null, and
            // sum ignores it.
            cmd.AppendLine("		sum(cast(data_conclusao || ' '|| hora_conclusao as timestamp) - cast(data_inicio || ' '|| hora_inicio as timestamp)) as tempo_gasto,  ");
            // tempo_previsto is read by position: characters 1–4 as hours, 6–7 as minutes, 9–10 as
            // seconds. "0001:30:00" gives 1×3600 + 30×60 + 0 = 5400 s, which divided by 3600 is
            // 1.5 hours.
            cmd.AppendLine("		sum(((cast(substring(tempo_previsto,1, 4) as float8)*60*60) + cast(substring(tempo_previsto, 6,2) as float8)*60 + cast(substring(tempo_previsto, 9, 2) as float8))/3600) as quantidade_prevista, sum(custo_previsto) as custo_previsto ");
            cmd.AppendLine("			from (   ");
            // For each component, max over the initial columns picks the latest status-1 date and
            // hour, and max over the final columns the latest status-2 date and hour. Each source
            // row fills only one side and leaves the other null, so a single start/end pair
            // remains per component.
            cmd.AppendLine("			select componente, codigo_componente, nome_componente, max(data_apt_inicial) as data_inicio, max(hora_apt_inicial) as hora_inicio, ");
            cmd.AppendLine("				max(data_apt_final) as data_conclusao, max(hora_apt_final) as hora_conclusao, tempo_previsto, custo_previsto ");
            cmd.AppendLine("				from(  ");
            // Each resource kind adds two union branches with the same joins. Rows with
            // status_operacao 1 put data_apontamento and hora_apontamento into the initial
            // columns; rows with 2 put them into the final ones. The text in componente keeps the
            // kinds apart in every later group by.
            cmd.AppendLine("				select 'CENTRO DE TRABALHO' as componente, act.fk_centrotrabalho as codigo_componente, ct.nome as nome_componente, ap.data_apontamento as data_apt_inicial, ");
            cmd.AppendLine("				null as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status, opct.tempo as tempo_previsto, opct.custo_operacao as custo_previsto ");
            cmd.AppendLine("				from tb_chf_apontamento ap ");
            cmd.AppendLine("				inner join tb_chf_apontamento_centrotrabalho act on act.fk_apontamento = ap.pk_id ");
            cmd.AppendLine("				inner join tb_chf_op_centro_trabalho opct on opct.pk_id = act.fk_centrotrabalho ");
            cmd.AppendLine("				inner join tb_pcp_centro_trabalho ct on ct.pk_id = opct.fk_centrotrabalho  ");
            cmd.AppendLine("				where act.status_operacao = 1 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            cmd.AppendLine("				union all ");
            cmd.AppendLine("				select 'CENTRO DE TRABALHO' as componente, act.fk_centrotrabalho as codigo_componente,ct.nome as nome_componente,  null as data_apt_inicial, ");
            cmd.AppendLine("				ap.data_apontamento as data_apt_final, null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, opct.tempo as tempo_previsto, opct.custo_operacao as custo_previsto ");
            cmd.AppendLine("				from tb_chf_apontamento ap ");
            cmd.AppendLine("				inner join tb_chf_apontamento_centrotrabalho act on act.fk_apontamento = ap.pk_id ");
            cmd.AppendLine("				inner join tb_chf_op_centro_trabalho opct on opct.pk_id = act.fk_centrotrabalho ");
            cmd.AppendLine("				inner join tb_pcp_centro_trabalho ct on ct.pk_id = opct.fk_centrotrabalho ");
            cmd.AppendLine("				where act.status_operacao = 2 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            cmd.AppendLine("				union all ");
            cmd.AppendLine("				select 'MAO DE OBRA C.TRABALHO' as componente, o.pk_id as codigo_componente, o.nome as nome_componente, ap.data_apontamento as data_apt_inicial,   ");
            cmd.AppendLine("				null as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status , tpct.tempo  as tempo_previsto, mo.custo_mao_obra as custo_previsto  ");
            cmd.AppendLine("				from tb_chf_apontamento ap  ");
            cmd.AppendLine("				inner join tb_chf_apontamento_centrotrabalho tcac  on tcac.fk_apontamento = ap.pk_id   ");
            cmd.AppendLine("				inner join tb_chf_op_centro_trabalho tpct on tpct.pk_id = tcac.fk_centrotrabalho   ");
            cmd.AppendLine("				inner join tb_chf_op_mao_obra mo on tpct.pk_id  = mo.fk_centrotrabalho   ");
            cmd.AppendLine("				inner join tb_pcp_operador o on o.pk_id = mo.fk_operador ");
            cmd.AppendLine("				where tcac.status_operacao = 1 and ap.fk_ordemproducao = " + codigoOP.ToString() + "  ");
            // Work-centre labour excludes mao_obra records that appear in the workstation or
            // machine link tables. Those records are picked up by the station-labour and
            // machine-labour branches instead.
            cmd.AppendLine("             and mo.pk_id not in (select fk_op_mao_obra from tb_chf_op_mao_obra_estacao_trabalho) ");
            cmd.AppendLine("             and mo.pk_id not in (select fk_op_mao_obra from tb_chf_op_mao_obra_maquina) ");
            cmd.AppendLine("				union all  ");
            cmd.AppendLine("				select 'MAO DE OBRA C.TRABALHO' as componente, o.pk_id as codigo_componente, o.nome as nome_componente, null as data_apt_inicial, ap.data_apontamento as data_apt_final,    ");
            cmd.AppendLine("				null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, tpct.tempo as tempo_previsto, mo.custo_mao_obra as custo_previsto  ");
            cmd.AppendLine("				from tb_chf_apontamento ap  ");
            cmd.AppendLine("				inner join tb_chf_apontamento_centrotrabalho tcac  on tcac.fk_apontamento = ap.pk_id   ");
            cmd.AppendLine("				inner join tb_chf_op_centro_trabalho tpct on tpct.pk_id = tcac.fk_centrotrabalho   ");
            cmd.AppendLine("				inner join tb_chf_op_mao_obra mo on tpct.pk_id  = mo.fk_centrotrabalho   ");
            cmd.AppendLine("				inner join tb_pcp_operador o on o.pk_id = mo.fk_operador ");
            cmd.AppendLine("				where tcac.status_operacao = 2 and ap.fk_ordemproducao = " + codigoOP.ToString() + " ");
            cmd.AppendLine("             and mo.pk_id not in (select fk_op_mao_obra from tb_chf_op_mao_obra_estacao_trabalho) ");
            cmd.AppendLine("             and mo.pk_id not in (select fk_op_mao_obra from tb_chf_op_mao_obra_maquina) ");
            cmd.AppendLine("				union all ");
            cmd.AppendLine("				select 'ESTAÇÃO DE TRABALHO' as componente, aet.fk_estacaotrabalho as codigo_componente, et.nome as nome_componente, ap.data_apontamento as data_apt_inicial, ");
            cmd.AppendLine("				null as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status, opet.tempo as tempo_previsto, opet.custo_operacao as custo_previsto ");
            cmd.AppendLine("				from tb_chf_apontamento ap ");
            cmd.AppendLine("				inner join tb_chf_apontamento_estacaotrabalho aet  on aet.fk_apontamento = ap.pk_id ");
            cmd.AppendLine("				inner join tb_chf_op_estacao_trabalho opet on opet.pk_id = aet.fk_estacaotrabalho ");
            cmd.AppendLine("				inner join tb_pcp_estacao_trabalho et on et.pk_id = opet.fk_estacaotrabalho ");
            cmd.AppendLine("				where aet.status_operacao = 1 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            cmd.AppendLine("				union all ");
            cmd.AppendLine("				select 'ESTAÇÃO DE TRABALHO' as componente, aet.fk_estacaotrabalho as codigo_componente, et.nome as nome_componente, null as data_apt_inicial, ");
            cmd.AppendLine("				ap.data_apontamento as data_apt_final, null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, opet.tempo as tempo_previsto, opet.custo_operacao as custo_previsto ");
            cmd.AppendLine("				from tb_chf_apontamento ap ");
            cmd.AppendLine("				inner join tb_chf_apontamento_estacaotrabalho aet on aet.fk_apontamento = ap.pk_id ");
            cmd.AppendLine("				inner join tb_chf_op_estacao_trabalho opet on opet.pk_id = aet.fk_estacaotrabalho ");
            cmd.AppendLine("				inner join tb_pcp_estacao_trabalho et on et.pk_id = opet.fk_estacaotrabalho ");
            cmd.AppendLine("				where aet.status_operacao = 2 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            cmd.AppendLine("				union all ");
            cmd.AppendLine("				select 'MAO DE OBRA E. DE TRABALHO' as componente, o.pk_id as codigo_componente, o.nome as nome_componente, ap.data_apontamento as data_apt_inicial, ");
            cmd.AppendLine("				null as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status, opet.tempo as tempo_previsto, mo.custo_mao_obra as custo_previsto  ");
            cmd.AppendLine("				from tb_chf_apontamento ap  ");
            cmd.AppendLine("				inner join tb_chf_apontamento_estacaotrabalho aet  on aet.fk_apontamento = ap.pk_id  ");
            cmd.AppendLine("				inner join tb_chf_op_estacao_trabalho opet on opet.pk_id = aet.fk_estacaotrabalho   ");
            // Station labour reaches operators through the station link table. Its predicted time
            // is the station's tempo and its predicted cost is custo_mao_obra.
            cmd.AppendLine("             inner join tb_chf_op_mao_obra_estacao_trabalho moet on moet.fk_op_estacao_trabalho = opet.pk_id");
            cmd.AppendLine("             inner join tb_chf_op_mao_obra mo on moet.fk_op_mao_obra = mo.pk_id ");
            cmd.AppendLine("             inner join tb_pcp_operador o on o.pk_id = mo.fk_operador");
            cmd.AppendLine("				inner join tb_pcp_estacao_trabalho et on et.pk_id = opet.fk_estacaotrabalho ");
            cmd.AppendLine("				where aet.status_operacao = 1 and ap.fk_ordemproducao  = " + codigoOP.ToString() + "  ");
            cmd.AppendLine("				union all ");
            cmd.AppendLine("				select 'MAO DE OBRA E. DE TRABALHO' as componente, o.pk_id as codigo_componente, o.nome as nome_componente, null as data_apt_inicial, ");
            cmd.AppendLine("				ap.data_apontamento as data_apt_final, null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, opet.tempo as tempo_previsto, mo.custo_mao_obra  as custo_previsto  ");
            cmd.AppendLine("				from tb_chf_apontamento ap  ");
            cmd.AppendLine("				inner join tb_chf_apontamento_estacaotrabalho aet on aet.fk_apontamento = ap.pk_id  ");
            cmd.AppendLine("				inner join tb_chf_op_estacao_trabalho opet on opet.pk_id = aet.fk_estacaotrabalho  ");
            cmd.AppendLine("             inner join tb_chf_op_mao_obra_estacao_trabalho moet on moet.fk_op_estacao_trabalho = opet.pk_id");
            cmd.AppendLine("             inner join tb_chf_op_mao_obra mo on moet.fk_op_mao_obra = mo.pk_id ");
            cmd.AppendLine("             inner join tb_pcp_operador o on o.pk_id = mo.fk_operador");
            cmd.AppendLine("				inner join tb_pcp_estacao_trabalho et on et.pk_id = opet.fk_estacaotrabalho  ");
            cmd.AppendLine("				where aet.status_operacao = 2 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            cmd.AppendLine("				union all  ");
            cmd.AppendLine("				select 'MAQUINA' as componente, am.fk_maquina  as codigo_componente, m.nome as nome_componente, ap.data_apontamento as data_apt_inicial, ");
            cmd.AppendLine("				null as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status , opm.tempo as tempo_previsto, opm.custo_operacao as custo_previsto ");
            cmd.AppendLine("				from tb_chf_apontamento ap ");
            cmd.AppendLine("				inner join tb_chf_apontamento_maquina am on am.fk_apontamento = ap.pk_id ");
            cmd.AppendLine("				inner join tb_chf_op_maquina opm on opm.pk_id = am.fk_maquina ");
            cmd.AppendLine("				inner join tb_pcp_maquina m on m.pk_id = opm.fk_maquina ");
            cmd.AppendLine("				where am.status_operacao = 1 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            cmd.AppendLine("				union all ");
            cmd.AppendLine("				select 'MAQUINA' as componente, am.fk_maquina  as codigo_componente, m.nome as nome_componente, null as data_apt_inicial, ap.data_apontamento as data_apt_final, ");
            cmd.AppendLine("				null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, opm.tempo as tempo_previsto, opm.custo_operacao as custo_previsto ");
            cmd.AppendLine("				from tb_chf_apontamento ap ");
            cmd.AppendLine("				inner join tb_chf_apontamento_maquina am on am.fk_apontamento = ap.pk_id ");
            cmd.AppendLine("				inner join tb_chf_op_maquina opm on opm.pk_id = am.fk_maquina ");
            cmd.AppendLine("				inner join tb_pcp_maquina m on m.pk_id = opm.fk_maquina ");
            cmd.AppendLine("			    where am.status_operacao = 2 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            cmd.AppendLine("				union all ");
            cmd.AppendLine("				select 'MAO DE OBRA MAQUINA' as componente, o.pk_id as codigo_componente, o.nome as nome_componente, ap.data_apontamento as data_apt_inicial,  ");
            cmd.AppendLine("				null as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status , opm.tempo as tempo_previsto, mo.custo_mao_obra as custo_previsto ");
            cmd.AppendLine("				from tb_chf_apontamento ap ");
            cmd.AppendLine("				inner join tb_chf_apontamento_maquina am on am.fk_apontamento = ap.pk_id ");
            cmd.AppendLine("				inner join tb_chf_op_maquina opm on opm.pk_id = am.fk_maquina ");
            cmd.AppendLine("				inner join tb_pcp_maquina m on m.pk_id = opm.fk_maquina ");
            // Machine labour reaches operators through the machine link table, with the machine's
            // tempo as predicted time and custo_mao_obra as predicted cost.
            cmd.AppendLine("             inner join tb_chf_op_mao_obra_maquina mom on mom.fk_op_maquina = opm.pk_id");
            cmd.AppendLine("             inner join tb_chf_op_mao_obra mo on mom.fk_op_mao_obra = mo.pk_id ");
            cmd.AppendLine("             inner join tb_pcp_operador o on o.pk_id = mo.fk_operador");
            cmd.AppendLine("				where am.status_operacao = 1 and ap.fk_ordemproducao = " + codigoOP.ToString() + " ");
            cmd.AppendLine("				union all ");
            cmd.AppendLine("				select 'MAO DE OBRA MAQUINA' as componente, o.pk_id as codigo_componente, o.nome as nome_componente, null as data_apt_inicial, ap.data_apontamento as data_apt_final,   ");
            cmd.AppendLine("				null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, opm.tempo as tempo_previsto, mo.custo_mao_obra as custo_previsto ");
            cmd.AppendLine("				from tb_chf_apontamento ap ");
            cmd.AppendLine("				inner join tb_chf_apontamento_maquina am on am.fk_apontamento = ap.pk_id ");
            cmd.AppendLine("				inner join tb_chf_op_maquina opm on opm.pk_id = am.fk_maquina ");
            cmd.AppendLine("				inner join tb_pcp_maquina m on m.pk_id = opm.fk_maquina ");
            cmd.AppendLine("             inner join tb_chf_op_mao_obra_maquina mom on mom.fk_op_maquina = opm.pk_id");
            cmd.AppendLine("             inner join tb_chf_op_mao_obra mo on mom.fk_op_mao_obra = mo.pk_id ");
            cmd.AppendLine("             inner join tb_pcp_operador o on o.pk_id = mo.fk_operador");
            cmd.AppendLine("				where am.status_operacao = 2 and ap.fk_ordemproducao = " + codigoOP.ToString() + ") as tab_itemcomponentes ");
            cmd.AppendLine("		group by componente, codigo_componente , nome_componente, tempo_previsto, custo_previsto) as tab_groupcomp ");
            cmd.AppendLine("	 group by componente, codigo_componente, nome_componente, tempo_previsto, custo_previsto) as tab_custoscomponentes ");
            // This group by includes tempo_gasto. The result is one row per component and distinct
            // worked interval, which the outermost select then sums.
            cmd.AppendLine("group by componente, codigo_componente, nome_componente,quantidade_prevista, custo_previsto, tempo_gasto ");
            cmd.AppendLine("union all ");
            // Pause branch: quantidade is fixed at 0 and the summed pause interval, converted to
            // hours like the worked time, goes into quantidade_pausa. For the same component,
            // worked and paused hours therefore stay in separate columns until the outer sum.
            cmd.AppendLine("select componente, codigo_componente, nome_componente,0 as quantidade, coalesce((extract (epoch from tempo_pausa) / 3600), 0) as quantidade_pausa,  quantidade_prevista, custo_previsto  ");
            cmd.AppendLine("from (  ");
            cmd.AppendLine(" select componente, codigo_componente as codigo_componente, nome_componente,  ");
            cmd.AppendLine("sum(cast(data_apt_final || ' '|| hora_apt_final as timestamp) - cast(data_apt_inicial || ' '|| hora_apt_inicial as timestamp)) as tempo_pausa,   ");
            cmd.AppendLine("sum(((cast(substring(tempo_previsto,1, 4) as float8)*60*60) + cast(substring(tempo_previsto, 6,2) as float8)*60 + cast(substring(tempo_previsto, 9, 2) as float8))/3600) as quantidade_prevista,  ");
            cmd.AppendLine("sum(custo_previsto) as custo_previsto  ");
            cmd.AppendLine("    from (    ");
            cmd.AppendLine("        select 'CENTRO DE TRABALHO' as componente, opct.pk_id  as codigo_componente,  ");
            cmd.AppendLine("        ct.nome as nome_componente, ap.data_apontamento as data_apt_inicial,  ");
            cmd.AppendLine("        min(ap2.data_apontamento) as data_apt_final, ap.hora_apontamento as hora_apt_inicial,  ");
            cmd.AppendLine("         min(ap2.hora_apontamento) as hora_apt_final, 0 as status, opct.tempo as tempo_previsto,  ");
            cmd.AppendLine("         opct.custo_operacao as custo_previsto  ");
            cmd.AppendLine("         from tb_chf_apontamento ap  ");
            cmd.AppendLine("         left join tb_chf_apontamento_centrotrabalho act on act.fk_apontamento = ap.pk_id  ");
            // Pairing by self-join: each apontamento with status_operacao 5 is joined to every
            // later apontamento (higher pk_id) of the same order. Min over those later rows gives
            // the end date and hour. The WHERE test on act2 discards rows where no later
            // work-centre row with status 6 exists, so an unmatched 5 contributes nothing.
            cmd.AppendLine("         left join tb_chf_apontamento ap2 on ap2.fk_ordemproducao = ap.fk_ordemproducao and ap2.pk_id > ap.pk_id ");
            cmd.AppendLine("         left join tb_chf_apontamento_centrotrabalho act2 on act2.fk_apontamento = ap2.pk_id  ");
            cmd.AppendLine("         left join tb_chf_op_centro_trabalho opct on opct.pk_id = act.fk_centrotrabalho ");
            cmd.AppendLine("         left join tb_pcp_centro_trabalho ct on ct.pk_id = opct.fk_centrotrabalho   ");
            cmd.AppendLine("         where act.status_operacao = 5  ");
            cmd.AppendLine("         and act2.status_operacao  = 6  ");
            cmd.AppendLine("         and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            // Grouping per starting apontamento collapses the many later rows joined above into
            // one pause interval for each start.
            cmd.AppendLine("         group by opct.pk_id, ct.nome, ap.data_apontamento, ap.hora_apontamento ");
            cmd.AppendLine("         union all  ");
            cmd.AppendLine("         select 'MAO DE OBRA C.TRABALHO' as componente, o.pk_id as codigo_componente,  ");
            cmd.AppendLine("         o.nome as nome_componente,  ap.data_apontamento as data_apt_inicial, min(ap2.data_apontamento) as data_apt_final,  ");
            cmd.AppendLine("         ap.hora_apontamento as hora_apt_inicial, min(ap2.hora_apontamento) as hora_apt_final,  ");
            cmd.AppendLine("         1 as status, tpct.tempo as tempo_previsto, mo.custo_mao_obra as custo_previsto   ");
            cmd.AppendLine("        from tb_chf_apontamento ap   ");
            cmd.AppendLine("        inner join tb_chf_apontamento_centrotrabalho tcac  on tcac.fk_apontamento = ap.pk_id ");
            cmd.AppendLine("        left join tb_chf_apontamento ap2 on ap2.fk_ordemproducao = ap.fk_ordemproducao and ap2.pk_id > ap.pk_id ");
            cmd.AppendLine("        left join tb_chf_apontamento_centrotrabalho act2 on act2.fk_apontamento = ap2.pk_id  ");
            cmd.AppendLine("       inner join tb_chf_op_centro_trabalho tpct on tpct.pk_id = tcac.fk_centrotrabalho    ");
            cmd.AppendLine("       inner join tb_chf_op_mao_obra mo on tpct.pk_id  = mo.fk_centrotrabalho    ");
            cmd.AppendLine("       inner join tb_pcp_operador o on o.pk_id = mo.fk_operador  ");
            cmd.AppendLine("       where tcac.status_operacao = 5  ");
            cmd.AppendLine("       and act2.status_operacao  = 6  ");
            cmd.AppendLine("      and ap.fk_ordemproducao  = " + codigoOP.ToString());
            cmd.AppendLine("       and mo.pk_id not in (select fk_op_mao_obra from tb_chf_op_mao_obra_estacao_trabalho)  ");
            cmd.AppendLine("       and mo.pk_id not in (select fk_op_mao_obra from tb_chf_op_mao_obra_maquina)  ");
            // Labour pauses group per operator and starting apontamento. The same station and
            // machine link-table exclusions apply as in the worked-time branch.
            cmd.AppendLine("      group by o.pk_id, ap.data_apontamento, ap.hora_apontamento, tpct.tempo, mo.custo_mao_obra ");
            cmd.AppendLine("       union all  ");
            cmd.AppendLine("      select 'ESTAÇÃO DE TRABALHO' as componente, opet.pk_id  as codigo_componente,  ");
            cmd.AppendLine("      et.nome as nome_componente, ap.data_apontamento as data_apt_inicial,  ");
            cmd.AppendLine("      min(ap2.data_apontamento) as data_apt_final, ap.hora_apontamento as hora_apt_inicial,  ");
            cmd.AppendLine("      min(ap2.hora_apontamento) as hora_apt_final, 0 as status, opet.tempo as tempo_previsto,  ");
            cmd.AppendLine("      opet.custo_operacao as custo_previsto  ");
            cmd.AppendLine("      from tb_chf_apontamento ap  ");
            cmd.AppendLine("      left join tb_chf_apontamento_estacaotrabalho aet on aet.fk_apontamento = ap.pk_id  ");
            // The same later-apontamento pairing is used for workstations, requiring a later
            // station row with status 6.
            cmd.AppendLine("      left join tb_chf_apontamento ap2 on ap2.fk_ordemproducao = ap.fk_ordemproducao and ap2.pk_id > ap.pk_id ");
            cmd.AppendLine("       left join tb_chf_apontamento_estacaotrabalho aet2 on aet2.fk_apontamento = ap2.pk_id  ");
            cmd.AppendLine("       left join tb_chf_op_estacao_trabalho opet on opet.pk_id = aet.fk_estacaotrabalho ");
            cmd.AppendLine("       left join tb_pcp_estacao_trabalho et on et.pk_id = opet.fk_estacaotrabalho   ");
            cmd.AppendLine("       where aet.status_operacao = 5  ");
            cmd.AppendLine("       and aet2.status_operacao  = 6  ");
            cmd.AppendLine("       and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            cmd.AppendLine("       group by opet.pk_id, et.nome, ap.data_apontamento, ap.hora_apontamento ");
            cmd.AppendLine("       union all  ");
            cmd.AppendLine("       select 'MAO DE OBRA E. DE TRABALHO' as componente, o.pk_id as codigo_componente, o.nome as nome_componente, ap.data_apontamento as data_apt_inicial,  ");
            cmd.AppendLine("       min(ap2.data_apontamento) as data_apt_final, ap.hora_apontamento as hora_apt_inicial,  ");
            cmd.AppendLine("       min(ap2.hora_apontamento) as hora_apt_final, 0 as status, opet.tempo as tempo_previsto, mo.custo_mao_obra as custo_previsto   ");
            cmd.AppendLine("       from tb_chf_apontamento ap   ");
            cmd.AppendLine("       inner join tb_chf_apontamento_estacaotrabalho aet  on aet.fk_apontamento = ap.pk_id   ");
            cmd.AppendLine("       left join tb_chf_apontamento ap2 on ap2.fk_ordemproducao = ap.fk_ordemproducao and ap2.pk_id > ap.pk_id ");
            cmd.AppendLine("       left join tb_chf_apontamento_estacaotrabalho aet2 on aet2.fk_apontamento = ap2.pk_id  ");
            cmd.AppendLine("       inner join tb_chf_op_estacao_trabalho opet on opet.pk_id = aet.fk_estacaotrabalho    ");
            cmd.AppendLine("       inner join tb_chf_op_mao_obra_estacao_trabalho moet on moet.fk_op_estacao_trabalho = opet.pk_id ");
            cmd.AppendLine("       inner join tb_chf_op_mao_obra mo on moet.fk_op_mao_obra = mo.pk_id  ");
            cmd.AppendLine("       inner join tb_pcp_operador o on o.pk_id = mo.fk_operador ");
            cmd.AppendLine("       inner join tb_pcp_estacao_trabalho et on et.pk_id = opet.fk_estacaotrabalho  ");
            cmd.AppendLine("       where aet.status_operacao = 5  ");
            cmd.AppendLine("         and aet2.status_operacao  = 6 ");
            cmd.AppendLine("		and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            cmd.AppendLine("		group by o.pk_id, et.nome, ap.data_apontamento, ap.hora_apontamento,opet.tempo,mo.custo_mao_obra ");
            cmd.AppendLine("		union all ");
            cmd.AppendLine("		select 'MAQUINA' as componente, opm.pk_id  as codigo_componente, ");
            cmd.AppendLine("		m.nome as nome_componente, ap.data_apontamento as data_apt_inicial, ");
            cmd.AppendLine("		min(ap2.data_apontamento) as data_apt_final, ap.hora_apontamento as hora_apt_inicial, ");
            cmd.AppendLine("		min(ap2.hora_apontamento) as hora_apt_final, 0 as status, opm.tempo as tempo_previsto, ");
            cmd.AppendLine("		opm.custo_operacao as custo_previsto ");
            cmd.AppendLine("		from tb_chf_apontamento ap ");
            cmd.AppendLine("		left join tb_chf_apontamento_maquina am on am.fk_apontamento = ap.pk_id ");
            // The same pairing is used for machines, requiring a later machine row with status 6.
            cmd.AppendLine("		left join tb_chf_apontamento ap2 on ap2.fk_ordemproducao = ap.fk_ordemproducao and ap2.pk_id > ap.pk_id ");
            cmd.AppendLine("		left join tb_chf_apontamento_maquina am2 on am2.fk_apontamento = ap2.pk_id ");
            cmd.AppendLine("		left join tb_chf_op_maquina opm on opm.pk_id = am.fk_maquina ");
            cmd.AppendLine("		left join tb_pcp_maquina m on m.pk_id = opm.fk_maquina ");
            cmd.AppendLine("		where am.status_operacao = 5 ");
            cmd.AppendLine("		and am2.status_operacao  = 6 ");
            cmd.AppendLine("		and ap.fk_ordemproducao  =  " + codigoOP.ToString() + " ");
            cmd.AppendLine("		group by opm.pk_id, m.nome, ap.data_apontamento, ap.hora_apontamento ");
            cmd.AppendLine("		union all ");
            cmd.AppendLine("		select 'MAO DE OBRA MAQUINA' as componente, o.pk_id as codigo_componente, o.nome as nome_componente, ap.data_apontamento as data_apt_inicial, ");
            cmd.AppendLine("		min(ap2.data_apontamento) as data_apt_final, ap.hora_apontamento as hora_apt_inicial, ");
            cmd.AppendLine("		min(ap2.hora_apontamento) as hora_apt_final, 0 as status , opm.tempo as tempo_previsto, mo.custo_mao_obra as custo_previsto ");
            cmd.AppendLine("		from tb_chf_apontamento ap ");
            cmd.AppendLine("		inner join tb_chf_apontamento_maquina am on am.fk_apontamento = ap.pk_id ");
            cmd.AppendLine("		left join tb_chf_apontamento ap2 on ap2.fk_ordemproducao = ap.fk_ordemproducao and ap2.pk_id > ap.pk_id ");
            cmd.AppendLine("		left join tb_chf_apontamento_maquina am2 on am2.fk_apontamento = ap2.pk_id ");
            cmd.AppendLine("		inner join tb_chf_op_maquina opm on opm.pk_id = am.fk_maquina ");
            cmd.AppendLine("		inner join tb_pcp_maquina m on m.pk_id = opm.fk_maquina ");
            cmd.AppendLine(" 		inner join tb_chf_op_mao_obra_maquina mom on mom.fk_op_maquina = opm.pk_id ");
            cmd.AppendLine(" 		inner join tb_chf_op_mao_obra mo on mom.fk_op_mao_obra = mo.pk_id ");
            cmd.AppendLine(" 		inner join tb_pcp_operador o on o.pk_id = mo.fk_operador ");
            cmd.AppendLine("		where am.status_operacao = 5 ");
            cmd.AppendLine("		and am2.status_operacao  = 6 ");
            cmd.AppendLine("		and ap.fk_ordemproducao  =  " + codigoOP.ToString() + " ");
            cmd.AppendLine("		group by o.pk_id, m.nome, ap.data_apontamento, ap.hora_apontamento, opm.tempo,mo.custo_mao_obra ");
            cmd.AppendLine("		) as tabela ");
            cmd.AppendLine("group by componente, codigo_componente, nome_componente) as tabpausa ");
            cmd.AppendLine("	 union all ");
            // Consumed-items branch: quantity comes straight from the product apontamento with no
            // pause part, and quantidade_prevista is the planned item quantity, not hours.
            cmd.AppendLine("	 	select componente , codigo_componente , nome_componente , quantidade, 0 as quantidade_pausa, quantidade_prevista, custo_previsto ");
            cmd.AppendLine("	 	from ( ");
            cmd.AppendLine(" 		select 'MATÉRIA PRIMA' as componente, amp.fk_materia_prima  as codigo_componente, pd.descricao  as nome_componente, ");
            // Predicted cost is custo_unitario times the planned quantity, or times 1 when that
            // quantity is 0 or less. Unit cost 2.50 with quantity 8 gives 20.00; with quantity 0
            // it gives 2.50.
            cmd.AppendLine(" 			approd.quantidade as quantidade, opmp.quantidade as quantidade_prevista, (opmp.custo_unitario * case when opmp.quantidade > 0 then opmp.quantidade else 1 end) as custo_previsto ");
            cmd.AppendLine("			from tb_chf_apontamento ap ");
            cmd.AppendLine("			inner join tb_chf_apontamento_produto approd on approd.fk_apontamento = ap.pk_id ");
            cmd.AppendLine("			inner join tb_chf_apontamento_materia_prima amp on amp.fk_apontamentoproduto = approd.pk_id ");
            cmd.AppendLine("			inner join tb_chf_op_materia_prima opmp on opmp.pk_id = amp.fk_materia_prima ");
            cmd.AppendLine("			inner join produto pd on pd.codigo = opmp.fk_materiaprima ");
            // Only product apontamentos with status_operacao below 4 are counted, the same test in
            // all four item branches.
            cmd.AppendLine("		where approd.status_operacao < 4 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            cmd.AppendLine("		union all ");
            cmd.AppendLine("		select 'PRODUTO INTERMEDIÁRIO' as componente, api.fk_produto_intermediario  as codigo_componente, pd.descricao  as nome_componente, ");
            cmd.AppendLine(" 			approd.quantidade as quantidade, oppi.quantidade as quantidade_prevista, (oppi.custo_unitario * case when oppi.quantidade > 0 then oppi.quantidade else 1 end) as custo_previsto  ");
            cmd.AppendLine("			from tb_chf_apontamento ap ");
            cmd.AppendLine("			inner join tb_chf_apontamento_produto approd on approd.fk_apontamento = ap.pk_id ");
            cmd.AppendLine("			inner join tb_chf_apontamento_produto_intermediario api  on api.fk_apontamentoproduto = approd.pk_id ");
            cmd.AppendLine("			inner join tb_chf_op_produto_intermediario oppi on oppi.pk_id = api.fk_produto_intermediario ");
            cmd.AppendLine("			inner join produto pd on pd.codigo = oppi.fk_produtoacabado ");
            cmd.AppendLine("		where approd.status_operacao < 4 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            cmd.AppendLine("		union all ");
            cmd.AppendLine("		select 'REFUGO INUTILIZAVEL' as componente, apr.fk_refugo as codigo_componente, pd.descricao  as nome_componente, ");
            cmd.AppendLine(" 			approd.quantidade as quantidade, opr.quantidade as quantidade_prevista, (opr.custo_unitario * case when opr.quantidade > 0 then opr.quantidade else 1 end) as custo_previsto  ");
            cmd.AppendLine("			from tb_chf_apontamento ap ");
            cmd.AppendLine("			inner join tb_chf_apontamento_produto approd on approd.fk_apontamento = ap.pk_id ");
            cmd.AppendLine("			inner join tb_chf_apontamento_refugo apr on apr.fk_apontamentoproduto = approd.pk_id ");
            cmd.AppendLine("			inner join tb_chf_op_refugo opr on opr.pk_id = apr.fk_refugo ");
            // Refuse rows are split by tipo_refugo: 2 here, below 2 in the reusable branch. Each
            // refuse row lands in exactly one of the two.
            cmd.AppendLine("			inner join produto pd on pd.codigo =opr.fk_refugo and  opr.tipo_refugo = 2 ");
            cmd.AppendLine("		where approd.status_operacao < 4 and ap.fk_ordemproducao  = " + codigoOP.ToString() + " ");
            cmd.AppendLine("		union all ");
            cmd.AppendLine("		select 'REFUGO REUTILIZAVEL' as componente, apr.fk_refugo as codigo_componente, pd.descricao  as nome_componente, ");
            // Reusable refuse has its cost negated, so it lowers the total. Unit cost 3.00 with
            // quantity 5 becomes -15.00.
            cmd.AppendLine(" 			(approd.quantidade) as quantidade, (opr.quantidade) as quantidade_prevista, ((opr.custo_unitario * case when opr.quantidade > 0 then opr.quantidade else 1 end) * (-1)) as custo_previsto  ");
            cmd.AppendLine("			from tb_chf_apontamento ap ");
            cmd.AppendLine("			inner join tb_chf_apontamento_produto approd on approd.fk_apontamento = ap.pk_id ");
            cmd.AppendLine("			inner join tb_chf_apontamento_refugo apr on apr.fk_apontamentoproduto = approd.pk_id ");
            cmd.AppendLine("			inner join tb_chf_op_refugo opr on opr.pk_id = apr.fk_refugo ");
            cmd.AppendLine("			inner join produto pd on pd.codigo = opr.fk_refugo  and opr.tipo_refugo < 2 ");
            cmd.AppendLine("		where approd.status_operacao < 4 and ap.fk_ordemproducao  = " + codigoOP.ToString() + ") as tab_itemprodutos ");
            cmd.AppendLine(" 	group by componente, codigo_componente ,nome_componente , quantidade, quantidade_prevista, custo_previsto  ) as tab_custos ");
            // This grouping closes the consumed-items branch before it is unioned with the time
            // branches into the outermost sum.
            cmd.AppendLine("     group by componente, codigo_componente ,nome_componente , quantidade_prevista, custo_previsto");
            // Rows are ordered by the componente label, so kinds come out in text order.
            cmd.AppendLine(" order by componente ");

            try
            {
                ICursor cursor = ObtenhaComando(cmd.ToString()).ObtenhaCursor();
                while (cursor.Proximo())
                {
                    // Each row's actual cost is derived in PreencherCustoProducao from the summed
                    // quantities.
                    retorno.Add(PreencherCustoProducao(cursor));
                }
            }
            catch
            {
                // Errors return the rows read so far. PreencherDominioProblema then stores that
                // list on the order without any error signal.
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// Método para preencher o C.P
        /// </summary>
        /// <param name="cursor">cursor com os dados do C.P</param>
        private ICustoProducao PreencherCustoProducao(ICursor cursor)
        {
            // Maps one summed component row and derives its actual cost and its producing
            // quantity.
            CustoProducao custo = new CustoProducao();
            custo.Componente = cursor.ObtenhaString("componente");
            custo.CodigoComponente = cursor.ObtenhaLongo("codigo_componente");
            custo.NomeComponente = cursor.ObtenhaString("nome_componente");
            custo.Quantidade = cursor.ObtenhaDecimal("quantidade");
            custo.QuantidadePrevista = cursor.ObtenhaDecimal("quantidade_prevista");
            custo.CustoPrevisto = cursor.ObtenhaDecimal("custo_previsto");
            custo.QuantidadePausa = cursor.ObtenhaDecimal("quantidade_pausa");
            // Cost per predicted unit times net quantity, where a zero prediction divides by 1
            // instead. CustoPrevisto 300, QuantidadePrevista 2, Quantidade 3 and QuantidadePausa
            // 0.5 give 150 × 2.5 = 375.
            custo.Custo = (custo.CustoPrevisto / (custo.QuantidadePrevista == 0 ? 1 : custo.QuantidadePrevista)) * (custo.Quantidade - custo.QuantidadePausa);
            // The same net quantity, worked minus paused: 3 − 0.5 = 2.5 in the example above.
            custo.QuantidadeProduzindo = (custo.Quantidade - custo.QuantidadePausa);
            return custo;
        }

        /// <summary>
        /// Método para obter os dados para o Grid de Saida do Produto Acabado
        /// </summary>
        /// <param name="codigoOP">codigo da Ordem de Producao</param>
        /// <param name="ComCancelados">Flag indicativo se busca também os produtos acabados cancelados</param>
        public List<DtoDadosSaidaPA> ObterDadosSaidaPA(long codigoOP, bool ComCancelados = false)
        {
            StringBuilder cmd = new StringBuilder();
            List<DtoDadosSaidaPA> retorno = new List<DtoDadosSaidaPA>();

            // Lists the finished-product output apontamentos of one order, one row per apontamento
            // and product plus any traceability data.
            cmd.AppendLine(" select tca.pk_id as codigo, tca.numero, tca.data_apontamento as data, tca.hora_apontamento as hora, ");
            // Traceability joins are left joins; coalesce gives '' for lot and identifier and 0
            // for weights when no traceability record exists.
            cmd.AppendLine(" coalesce(rl.numero_lote,'')as numero_lote, coalesce(rl.peso_liquido, 0) as peso_liquido, coalesce(rl.peso_bruto, 0) as peso_bruto, ");
            cmd.AppendLine(" coalesce(r.identificador, '')as id_rastreabilidade, ");
            cmd.AppendLine(" tcap.fk_produto as codigo_produto, p.descricao as nome_produto, tcap.quantidade, u.unidade, tcap.status_operacao as status ");
            cmd.AppendLine(" from tb_chf_apontamento tca ");
            cmd.AppendLine(" inner join tb_chf_apontamento_produto tcap on tca.pk_id = tcap.fk_apontamento  ");
            cmd.AppendLine(" inner join tb_chf_apontamento_produto_acabado tcapa on tcap.pk_id = tcapa.fk_apontamentoproduto ");
            cmd.AppendLine(" inner join produto p on p.codigo = tcap.fk_produto ");
            cmd.AppendLine(" inner join cadastro_unidades u on u.codigo = tcap.fk_unidade ");
            // A product apontamento can link to several traceability records, each adding a row.
            // The group by below only merges rows that are fully identical.
            cmd.AppendLine(" left join tb_rastreabilidade_movimento_documento rmd on tcap.pk_id = rmd.fk_apontamento_produto ");
            cmd.AppendLine(" left join tb_rastreabilidade_movimento rm on rmd.fk_rastreabilidade_movimento = rm.pk_rastreabilidade_movimento ");
            cmd.AppendLine(" left join tb_rastreabilidade r on rm.fk_rastreabilidade = r.pk_rastreabilidade ");
            cmd.AppendLine(" left join tb_rastreabilidade_lote rl on r.pk_rastreabilidade = rl.fk_rastreabilidade ");
            cmd.AppendLine(" where tca.fk_ordemproducao = " + codigoOP.ToString());
            // By default only status_operacao 1 and 2 are included. ComCancelados true drops the
            // filter and returns every status.
            if (!ComCancelados)
            {
                cmd.AppendLine(" and tcap.status_operacao in (1,2) ");
            }
            cmd.AppendLine(" group by tca.pk_id, tca.numero , tca.data_apontamento , tca.hora_apontamento ,tcap.fk_produto, p.descricao ,");
            cmd.AppendLine(" u.unidade, tcap.quantidade , tcap.status_operacao, rl.numero_lote, rl.peso_liquido, rl.peso_bruto, r.identificador ");
            // Sorted by product first, then by apontamento key.
            cmd.AppendLine(" order by tcap.fk_produto asc, tca.pk_id asc ");

            try
            {
                ICursor cursor = ObtenhaComando(cmd.ToString()).ObtenhaCursor();
                while (cursor.Proximo())
                {
                    retorno.Add(PreencherDadosSaidaPA(cursor));
                }
            }
            catch
            {
                // Query errors return the rows read so far.
                return retorno;
            }

            return retorno;
        }

        /// <summary>
        /// Método para preencher os dados do Grid e Saida de Produto Acabado
        /// </summary>
        /// <param name="cursor">Cursor com os dados do Produto a ser preeenchido</param>
        private DtoDadosSaidaPA PreencherDadosSaidaPA(ICursor cursor)
        {
            // Fills the fields in order; if one read throws, the catch returns the object with
            // only the fields set before it.
            DtoDadosSaidaPA retorno = new DtoDadosSaidaPA();            
            try
            {
                retorno.CodigoApontamento = cursor.ObtenhaLongo("codigo");
                retorno.NumeroApontamento = cursor.ObtenhaString("numero");     
                retorno.CodigoProduto = cursor.ObtenhaString("codigo_produto");
                retorno.NomeProduto = cursor.ObtenhaString("nome_produto");
                retorno.UnidadeSaida = cursor.ObtenhaString("unidade");
                retorno.DataApontamento = cursor.ObtenhaData("data");
                // The hour is read as a DateTime, printed with the current culture's short time
                // pattern and parsed as a TimeSpan. In a 24-hour culture 14:35:20 becomes "14:35"
                // and then 14:35:00, so seconds are dropped.
                retorno.HoraApontamento = TimeSpan.Parse(cursor.ObtenhaData("hora").ToShortTimeString());
                retorno.QuantidadeApontamento = cursor.ObtenhaDecimal("quantidade");
                retorno.Status = (EStatus)cursor.ObtenhaInteiro("status");
                retorno.IdentificadorRastreabilidade = cursor.ObtenhaString("id_rastreabilidade");
                retorno.NumeroLoteRastreabilidade = cursor.ObtenhaString("numero_lote");
                retorno.PesoLiquido = cursor.ObtenhaDecimal("peso_liquido");
                retorno.PesoBruto = cursor.ObtenhaDecimal("peso_bruto");
            }
            catch
            {
                // Returns the partly filled DTO instead of propagating the error, so the list
                // caller keeps one row per cursor row.
                return retorno;
            }

            return retorno;
        }        

        /// <summary>
        /// Método que retorna os dados necessários para a conclusão da Ordem de Produção
        /// </summary>
        /// <param name="CodigoOP">Código da Ordem de Produção corrente</param>
        public DtoDadosConclusaoOP ObterDadosConclusaoOP(long CodigoOP)
        {
            StringBuilder cmd = new StringBuilder();
            DtoDadosConclusaoOP retorno = new DtoDadosConclusaoOP();

            // Gives an order's overall start and finish from tb_chf_apontamento_producao. Status-1
            // rows fill the start columns, status-2 rows fill the end columns, and max keeps the
            // latest of each.
            cmd.Append(" select componente, codigo_componente, nome_componente, max(data_apt_inicial) as data_inicio, max(hora_apt_inicial) as hora_inicio, ");
            cmd.Append(" 	max(data_apt_final) as data_conclusao, max(hora_apt_final) as hora_conclusao, tempo_previsto ");
            cmd.Append(" 	from(  ");
            cmd.Append(" 	select 'PRODUCAO' as componente, op.pk_id as codigo_componente, op.numero as nome_componente, ap.data_apontamento as data_apt_inicial, ");
            cmd.Append(" 	null as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status, op.tempo_producao as tempo_previsto ");
            cmd.Append(" 	from tb_chf_apontamento ap ");
            cmd.Append(" 	inner join tb_chf_apontamento_producao tcap on tcap.fk_apontamento = ap.pk_id ");
            cmd.Append(" 	inner join tb_chf_ordem_producao op on op.pk_id = ap.fk_ordemproducao   ");
            // The order key is concatenated into both branches, so grouping by the order's fields
            // yields at most one row.
            cmd.Append(" 	where tcap.status_operacao = 1 and ap.fk_ordemproducao  = " + CodigoOP.ToString() + " ");
            cmd.Append(" 	union all ");
            cmd.Append(" 	select 'PRODUCAO' as componente, op.pk_id as codigo_componente, op.numero as nome_componente,  null as data_apt_inicial, ");
            cmd.Append(" 	ap.data_apontamento as data_apt_final, null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, op.tempo_producao as tempo_previsto ");
            cmd.Append(" 	from tb_chf_apontamento ap ");
            cmd.Append(" 	inner join tb_chf_apontamento_producao tcap on tcap.fk_apontamento = ap.pk_id ");
            cmd.Append(" 	inner join tb_chf_ordem_producao op on op.pk_id = ap.fk_ordemproducao   ");
            cmd.Append(" 	where tcap.status_operacao = 2 and ap.fk_ordemproducao  = " + CodigoOP.ToString() + " ");
            cmd.Append(") as tabela");
            cmd.Append(" group by componente, codigo_componente, nome_componente, tempo_previsto ");

            try
            {
                ICursor cursor = ObtenhaComando(cmd.ToString()).ObtenhaCursor();
                // Without a row the default DTO is returned, with no start or finish.
                if (cursor.Proximo())
                {
                    // Iniciada and Concluida compare the short-date text with "01/01/0001", which
                    // is what a year-1 date prints in a dd/MM/yyyy or MM/dd/yyyy culture. The
                    // result follows the current culture's format.
                    retorno.Iniciada = cursor.ObtenhaData("data_inicio").ToShortDateString() != "01/01/0001";
                    retorno.Concluida = cursor.ObtenhaData("data_conclusao").ToShortDateString() != "01/01/0001";
                    retorno.CodigoOP = cursor.ObtenhaLongo("codigo_componente");
                    retorno.DataInicio = cursor.ObtenhaData("data_inicio");
                    // Hours are read as DateTime and only TimeOfDay is kept.
                    retorno.HoraInicio = cursor.ObtenhaData("hora_inicio").TimeOfDay;
                    retorno.DataConclusao = cursor.ObtenhaData("data_conclusao");
                    retorno.HoraConclusao = cursor.ObtenhaData("hora_conclusao").TimeOfDay;
                    // Pause time comes from a separate query on the same order.
                    retorno.TempoPausa = ObterTempoPausaPorOP(CodigoOP);
                    // Start and end are rebuilt by joining short-date text and TimeSpan text and
                    // parsing them back in the current culture. Both instants go to
                    // UtlCalculo.CalcularIntervalo.
                    retorno.TempoGasto = UtlCalculo.CalcularIntervalo(DateTime.Parse(retorno.DataInicio.ToShortDateString() + " " + retorno.HoraInicio.ToString()),
                                                                                     DateTime.Parse(retorno.DataConclusao.ToShortDateString() + " " + retorno.HoraConclusao.ToString()));
                }
            }
            catch
            {
                // Any error returns a fresh DTO, dropping fields that were already set on retorno.
                return new DtoDadosConclusaoOP();
            }

            return retorno;
        }

        /// <summary>
        /// Método que retorna o tempo de pausa que a Ordem possui
        /// </summary>
        /// <param name="CodigoOP">Código da Ordem de Produção corrente</param>
        /// <returns>TimeSpan</returns>
        public TimeSpan ObterTempoPausaPorOP(long CodigoOP)
        {
            StringBuilder cmd = new StringBuilder();
            TimeSpan retorno = new TimeSpan();

            // Sums, for one order, the intervals between each production apontamento with status 5
            // and the earliest later apontamento with status 6. The same pairing is used in
            // ObterCustosProducao.
            cmd.Append(" select componente, codigo_componente as codigo_componente, nome_componente, ");
            cmd.Append(" sum(cast(data_apt_final || ' '|| hora_apt_final as timestamp) - cast(data_apt_inicial || ' '|| hora_apt_inicial as timestamp)) as tempo_pausa,   ");
            // quantidade_prevista and custo_previsto are computed here, but only tempo_pausa is
            // read below.
            cmd.Append(" sum(((cast(substring(tempo_previsto,1, 4) as float8)*60*60) + cast(substring(tempo_previsto, 6,2) as float8)*60 + cast(substring(tempo_previsto, 9, 2) as float8))/3600) as quantidade_prevista,  ");
            cmd.Append(" sum(custo_previsto) as custo_previsto  ");
            cmd.Append(" 	from (    ");
            cmd.Append(" 	select 'PRODUCAO' as componente, op.pk_id  as codigo_componente,  ");
            cmd.Append(" 		op.numero as nome_componente, ap.data_apontamento as data_apt_inicial,  ");
            cmd.Append(" 		min(ap2.data_apontamento) as data_apt_final, ap.hora_apontamento as hora_apt_inicial,  ");
            cmd.Append(" 		min(ap2.hora_apontamento) as hora_apt_final, 0 as status, op.tempo_producao as tempo_previsto,  ");
            cmd.Append(" 		0 as custo_previsto  ");
            cmd.Append(" 		from tb_chf_apontamento ap  ");
            cmd.Append(" 		left join tb_chf_apontamento_producao app on app.fk_apontamento = ap.pk_id  ");
            // Joins every later apontamento (higher pk_id) of the same order. Min then takes the
            // earliest date and hour among those whose production row has status 6.
            cmd.Append(" 		left join tb_chf_apontamento ap2 on ap2.fk_ordemproducao = ap.fk_ordemproducao and ap2.pk_id > ap.pk_id ");
            cmd.Append(" 		left join tb_chf_apontamento_producao app2 on app2.fk_apontamento = ap2.pk_id  ");
            cmd.Append(" 		left join tb_chf_ordem_producao op on op.pk_id = ap.fk_ordemproducao  ");
            cmd.Append(" 		where app.status_operacao = 5  ");
            cmd.Append(" 		and app2.status_operacao  = 6  ");
            // Only this order's apontamentos are used, so the outer grouping gives at most one
            // row.
            cmd.Append(" 		and ap.fk_ordemproducao  = " + CodigoOP.ToString() + " ");
            cmd.Append(" 		group by op.pk_id, op.numero, ap.data_apontamento, ap.hora_apontamento) as tabela ");
            cmd.Append(" 	group by componente, codigo_componente, nome_componente ");

            try
            {
                ICursor cursor = ObtenhaComando(cmd.ToString()).ObtenhaCursor();
                if (cursor.Proximo())
                {
                    // The interval value is unboxed straight to TimeSpan. Without any paired rows
                    // the method returns the zero TimeSpan created above.
                    retorno = (TimeSpan)cursor.ObtenhaValor("tempo_pausa");
                }
            }
            catch (Exception)
            {
                // A query error or a value that cannot be unboxed returns zero instead of
                // propagating.
                return new TimeSpan(0, 0, 0);
            }

            return retorno;
        }
    }
}
