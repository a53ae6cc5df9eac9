/*
 * Maps a product engineering record to the table tb_pcp_engenharia_produto by building SQL text
 * and passing it to the base class helpers CriarRegistro, EditarRegistro, Destruir and
 * ObtenhaComando. After the main row is saved, the engineering code is stamped on its controls,
 * work centers and similar products, which other mappers then store, so these link steps depend on
 * the code from the insert or from the object. Reads join the engineering row with the product,
 * plan and unit tables. PreencherDominioProblema then loads the work centers and similar products
 * through further mappers. Deletion is refused while a production order refers to the engineering;
 * otherwise the children of each work center are removed first, then the similar products, the
 * controls and the main row.
 */
using System;
using System.Collections.Generic;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.DominioProblema;
using System.Text;
using GalraRex.FachadaPersistencia.Mapeadores;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    /// <summary>
    /// Table and key column set in the constructor drive every base class call made from here.
    /// </summary>
    public class MapeadorEngenhariaProduto : MapeadorCRUD<EngenhariaProduto>
    {
        public MapeadorEngenhariaProduto()
        {
            Tabela = "tb_pcp_engenharia_produto";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(EngenhariaProduto objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // Columns are listed in the same order as the values appended below, and the two lists
            // must stay aligned.
            campos.Append(" fk_produtoacabado, fk_planoproducao, lote_minimo, " +
                                                " fk_unidade, ciclo, engenharia_padrao, producao_sequenciada, quantidade_carga ");

            // Text values are wrapped in single quotes after Escapar doubles any quote inside
            // them.
            valores.Append("'" + Escapar(objeto.ProdutoAcabado.Codigo) + "', ");
            valores.Append(objeto.Plano.Codigo.ToString() + ", ");
            // Decimal ToString follows the current culture, so a comma decimal separator is
            // swapped for a dot, e.g. 12,5 becomes 12.5 in the SQL.
            valores.Append(objeto.LoteMinimo.ToString().Replace(",", ".") + ", ");
            // The unit stored for the engineering is read from the finished product's production
            // unit, not from a field of the engineering itself.
            valores.Append(objeto.ProdutoAcabado.UnidadeProducao.Codigo.ToString() + ", ");
            valores.Append("'" + Escapar(objeto.TempoProducao) + "', ");
            valores.Append(objeto.EngenhariaPadrao.ToString() + ", ");
            // A bool formats as True or False, which is written here as a quoted text literal.
            valores.Append("'" + objeto.ProducaoSequenciada.ToString() + "', ");
            valores.Append(objeto.QuantidadePorCarga.ToString().Replace(",", "."));

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());
                if (retorno.Status == false)
                    retorno.Mensagem = "Não foi possível salvar a engenharia de produto! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Engenharia de Produto salva!";
                    // The new code must be set before the link steps, because each of them stamps
                    // it on the child items.
                    objeto.Codigo = retorno.CodigoRegistro;
                    // Link steps run only after a successful insert. If one of them throws, the
                    // catch below returns status false with the exception message, although
                    // CriarRegistro had already reported success.
                    ManterVinculoControles(objeto.Controles, objeto.Codigo);
                    CriarCentrosTrabalhoDaEngenharia(objeto.Plano.CentrosTrabalho, objeto.Codigo);
                    ProdutosSimilares(objeto.ProdutoSimilares, objeto.Codigo);
                }

                return retorno;
            }
            catch (Exception ex)
            {

                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        public override Retorno Editar(EngenhariaProduto objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();

            // Same columns and formatting as Criar, written as SET assignments for the row keyed
            // by objeto.Codigo.
            campos.Append(" fk_produtoacabado = '" + Escapar(objeto.ProdutoAcabado.Codigo) + "', ");
            campos.Append(" fk_planoproducao = " + objeto.Plano.Codigo.ToString() + ", ");
            campos.Append(" lote_minimo = " + objeto.LoteMinimo.ToString().Replace(",", ".") + ", ");
            campos.Append(" fk_unidade = " + objeto.ProdutoAcabado.UnidadeProducao.Codigo.ToString() + ", ");
            campos.Append(" ciclo = '" + Escapar(objeto.TempoProducao) + "', ");
            campos.Append(" engenharia_padrao = " + objeto.EngenhariaPadrao.ToString() + ", ");
            campos.Append(" producao_sequenciada = '" + objeto.ProducaoSequenciada.ToString() + "', ");
            campos.Append(" quantidade_carga = " + objeto.QuantidadePorCarga.ToString().Replace(",", "."));


            try
            {
                retorno = EditarRegistro(campos.ToString(), objeto.Codigo);
                if (retorno.Status == false)
                    retorno.Mensagem = "Não foi possível alterar a engenharia de produto! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Engenharia de Produto alterada!";
                    // The object's own code is copied into CodigoRegistro, so callers read the
                    // code from the same place as after Criar.
                    retorno.CodigoRegistro = objeto.Codigo;
                    // The same link steps as in Criar run here. Existing control links are left as
                    // they are, and nothing is removed by an edit.
                    ManterVinculoControles(objeto.Controles, objeto.Codigo);
                    CriarCentrosTrabalhoDaEngenharia(objeto.Plano.CentrosTrabalho, objeto.Codigo);
                    ProdutosSimilares(objeto.ProdutoSimilares, objeto.Codigo);
                }
                return retorno;
            }
            catch (Exception ex)
            {
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Creates a link for each control that has none yet. Controls already linked are skipped,
        /// and this method never edits or deletes links.
        /// </summary>
        private void ManterVinculoControles(List<IControle> controles, long codigoEngProd)
        {
            if (controles.Count > 0)
            {
                foreach (IControle item in controles)
                {
                    MapeadorCadEngProdControle mapeadorModel = new MapeadorCadEngProdControle();
                    item.CodigoDeVinculo = codigoEngProd;
                    if (mapeadorModel.VerificarSeExisteVinculo(item) == false)
                        mapeadorModel.Criar(item);
                }
            }
        }

        /// <summary>
        /// Cria ou altera os centros de trabalho vinculados à engenharia de produto
        /// </summary>
        private void CriarCentrosTrabalhoDaEngenharia(List<ICentroTrabalho> centros, long codigoEngProd)
        {
            // Each work center is looked up by its CodigoNoMovimento for this engineering: a new
            // one is created, a known one is edited.
            if (centros.Count > 0)
            {
                foreach (ICentroTrabalho centro in centros)
                {
                    MapeadorEngProdCT mapeador = new MapeadorEngProdCT(codigoEngProd);
                    centro.CodigoVinculoEngenharia = codigoEngProd;
                    if (mapeador.VerificarExistenciaEngCentro(centro.CodigoNoMovimento) == false)
                        mapeador.Criar(centro);
                    else
                        mapeador.Editar(centro);
                }
            }
        }

        private void ProdutosSimilares(List<IProdutoAcabado> similares, long codigoEngProd)
        {
            // Unlike the two methods above, the guard is on the engineering code rather than on
            // the list size. An empty list simply loops zero times.
            if (codigoEngProd > 0)
            {
                foreach (IProdutoAcabado item in similares)
                {
                    MapeadorEngProdSI mapeador = new MapeadorEngProdSI(codigoEngProd);
                    item.CodigoVinculoEng = codigoEngProd;
                    // Same create-or-edit choice as for work centers, keyed by the similar
                    // product's CodigoNoMovimento.
                    if (mapeador.VerificarExistenciaPDSimilar(item.CodigoNoMovimento) == false)
                        mapeador.Criar(item);
                    else
                        mapeador.Editar(item);
                }
            }
        }


        /// <summary>
        /// Returns an empty EngenhariaProduto when no row matches and also when any exception
        /// occurs. The return value alone does not tell not-found from failure.
        /// </summary>
        public EngenhariaProduto ObterEngenhariaPorCodigo(long codigoEngenharia)
        {
            StringBuilder query = new StringBuilder();
            EngenhariaProduto produto = new EngenhariaProduto();

            query.Append(" SELECT e.pk_id as codigo_engenharia, e.fk_produtoacabado, p.descricao as nome_pa, p.codigo as codigo_erp, ");
            query.Append(" e.fk_planoproducao, pp.nome as nome_plano, e.lote_minimo,e.fk_unidade, u.descricao as nome_unidade, u.unidade as sigla, ");
            query.Append(" e.ciclo, e.engenharia_padrao, e.producao_sequenciada, e.quantidade_carga ");
            query.Append(" FROM public.tb_pcp_engenharia_produto e ");
            // Inner joins mean the engineering is returned only when its product, plan and unit
            // rows all exist.
            query.Append(" INNER JOIN produto p ON p.codigo = e.fk_produtoacabado ");
            query.Append(" INNER JOIN tb_pcp_plano_producao pp ON pp.pk_id = e.fk_planoproducao ");
            query.Append(" INNER JOIN cadastro_unidades u ON u.codigo = e.fk_unidade ");
            query.Append(" WHERE e.pk_id = " + codigoEngenharia.ToString());

            try
            {
                ICursor cursor = ObtenhaComando(query.ToString()).ObtenhaCursor();
                if (cursor.Proximo())
                    produto = PreencherDominioProblema(cursor);
            }
            catch
            {
                return produto;
            }
            return produto;
        }

        /// <summary>
        /// A product may have several engineering rows. Ordering by pk_id descending with LIMIT 1
        /// picks the highest, e.g. ids 3 and 7 yield 7.
        /// </summary>
        public EngenhariaProduto ObterEngenhariaPorProdutoAcabado(string codigoPA)
        {
            StringBuilder query = new StringBuilder();
            EngenhariaProduto produto = new EngenhariaProduto();

            query.Append(" SELECT e.pk_id as codigo_engenharia, e.fk_produtoacabado, p.descricao as nome_pa, p.codigo as codigo_erp, ");
            query.Append(" e.fk_planoproducao, pp.nome as nome_plano, e.lote_minimo,e.fk_unidade, u.descricao as nome_unidade, u.unidade as sigla, ");
            query.Append(" e.ciclo, e.engenharia_padrao, e.producao_sequenciada, e.quantidade_carga ");
            query.Append(" FROM public.tb_pcp_engenharia_produto e ");
            query.Append(" INNER JOIN produto p ON p.codigo = e.fk_produtoacabado ");
            query.Append(" INNER JOIN tb_pcp_plano_producao pp ON pp.pk_id = e.fk_planoproducao ");
            query.Append(" INNER JOIN cadastro_unidades u ON u.codigo = e.fk_unidade ");
            query.Append(" WHERE e.fk_produtoacabado = '" + Escapar(codigoPA) + "'");
            query.Append(" ORDER BY e.pk_id DESC LIMIT 1 ");
            try
            {
                ICursor cursor = ObtenhaComando(query.ToString()).ObtenhaCursor();
                if (cursor.Proximo())
                    produto = PreencherDominioProblema(cursor);
            }
            catch
            {
                return produto;
            }
            return produto;
        }

        /// <summary>
        /// Column names read here are the aliases produced by both Obter queries, and they must
        /// match those queries.
        /// </summary>
        protected override EngenhariaProduto PreencherDominioProblema(ICursor cursor)
        {
            EngenhariaProduto objeto = new EngenhariaProduto();
            objeto.Codigo = cursor.ObtenhaLongo("codigo_engenharia");
            objeto.ProdutoAcabado = new ProdutoAcabado()
            {
                Codigo = cursor.ObtenhaString("fk_produtoacabado"),
                Nome = cursor.ObtenhaString("nome_pa"),
                UnidadeProducao = new UnidadeMedida()
                {
                    Codigo = cursor.ObtenhaLongo("fk_unidade"),
                    Nome = cursor.ObtenhaString("nome_unidade"),
                    Sigla = cursor.ObtenhaString("sigla")
                }
            };

            objeto.Plano = new PlanoProducao()
            {
                Codigo = cursor.ObtenhaLongo("fk_planoproducao"),
                Nome = cursor.ObtenhaString("nome_plano"),
                CentrosTrabalho = new MapeadorEngProdCT(cursor.ObtenhaLongo("codigo_engenharia")).ObterCentrosTrabalhoPorEngenharia(cursor.ObtenhaLongo("codigo_engenharia"))
            };
           
            objeto.LoteMinimo = cursor.ObtenhaDecimal("lote_minimo");
            objeto.TempoProducao = cursor.ObtenhaString("ciclo");
            objeto.EngenhariaPadrao = cursor.ObtenhaInteiro("engenharia_padrao");
            objeto.ProducaoSequenciada = cursor.ObtenhaBoleano("producao_sequenciada");
            objeto.QuantidadePorCarga = cursor.ObtenhaDecimal("quantidade_carga");
            // Similar products are loaded by a further query keyed by the engineering code just
            // read.
            objeto.ProdutoSimilares = new MapeadorEngProdSI(0).ObterProdutoSimilar(objeto.Codigo);

            return objeto;
        }

        public Retorno ExcluirEngenhariaProduto(EngenhariaProduto objeto)
        {

           // Status false here means a production order uses this engineering, and the method
           // returns that message without deleting anything.
           Retorno retorno = VeificarExistenciaOrdemProducaoParaEng(objeto.Codigo);

            if (!retorno.Status)
                return retorno;
            
            // For each work center, its dependent rows are removed before the work center link
            // itself is destroyed. Each call replaces retorno with its own result.
            foreach (ICentroTrabalho centro in objeto.Plano.CentrosTrabalho)
            {
                retorno = new MapeadorEngProdET(objeto.Codigo).ExcluirETPorCodigoEngCentro(centro.CodigoNoMovimento);
                retorno = new MapeadorEngProdMaquina().ExcluirMaquinaPorCodigoEngCentro(centro.CodigoNoMovimento);
                retorno = new MapeadorEngenhariaMP().ExcluirMPsEng(centro.MateriasPrimas);
                retorno = new MapeadorEngProdPI().ExcluirPIsEng(centro.ProdutosIntermediarios);
                retorno = new MapeadorCadEngProdRefugo().ExluirRefugosEng(centro.Refugos);
                retorno = new MapeadorEngProdCTMO(objeto.Codigo).ExcluirMaoDeObrasEng(centro.MaoDeObras);
                retorno = new MapeadorEngProdCTControle(objeto.Codigo).ExluirVinculoControleCentroTrabalho(centro.CodigoNoMovimento);
                retorno = new MapeadorEngProdCT(objeto.Codigo).Destruir(centro.CodigoNoMovimento);
                retorno = new MapeadorEngProdSI(0).ExcluirPSsEng(centro.ProdutosSimilares);
            }
            // Status from the control deletion on the next line is the only one that decides
            // whether the main row is destroyed.
            retorno = new MapeadorEngProdSI(0).ExcluirPSsEng(objeto.ProdutoSimilares);
            retorno = new MapeadorCadEngProdControle().ExcluirControlesEngenharia(objeto.Codigo);
            // The main row goes last, after all rows that refer to it have been removed.
            if (retorno.Status)
                retorno = base.Destruir(objeto.Codigo);
            if (retorno.Status)
                retorno.Mensagem = "Engenharia de produto excluida!";
            else retorno.Mensagem = "Houve um problema ao excluir a engenharia de produto " + retorno.Mensagem;

            return retorno;
        }

        /// <summary>
        /// Verifica se ja existe ordem de producao para a engenharia
        /// </summary>
        public Retorno VeificarExistenciaOrdemProducaoParaEng(long codigoEng)
        {
            Retorno retorno = new Retorno();
            StringBuilder sql = new StringBuilder();
            // Status true means no production order references the engineering, which lets
            // deletion proceed.
            sql.Append("SELECT numero FROM public.tb_chf_ordem_producao where fk_engenharia = " + codigoEng.ToString());
            try
            {
                ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
                // ExisteProximo only tests for a row. Proximo is then called to move onto the
                // first row so its numero can be read into the message.
                retorno.Status = !cursor.ExisteProximo();
                if (!retorno.Status)
                {
                    cursor.Proximo();
                    retorno.Mensagem = "Engenharia já foi utilizada na Ordem de Produção Numero " + cursor.ObtenhaString("numero");
                }
            }
            catch (Exception ex)
            {
                // A query failure yields status false, which also blocks deletion.
                return new Retorno(false, ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// A null value becomes empty text, and each single quote is doubled, e.g. D'Agua becomes
        /// D''Agua.
        /// </summary>
        private static string Escapar(string valor)
        {
            return (valor ?? string.Empty).Replace("'", "''");
        }
    }
}
