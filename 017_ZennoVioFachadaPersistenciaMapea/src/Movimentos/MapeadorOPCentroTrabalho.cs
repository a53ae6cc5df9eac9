/*
 * Stores and reloads the work centres of one production order in tb_chf_op_centro_trabalho, along
 * with the lists attached to each centre. Criar and Editar first write the centre row. They then
 * stamp each child item with that row's key and pass it to its own mapper, creating items an
 * existence check does not find and, for every list except controls, editing the rest. Stations
 * and machines go before labour because creating them copies their new keys into matching labour
 * items. Reads run one centre query, then PreencherDominioProblema asks each child mapper for its
 * list, passing CustosAtualizados to most of them.
 */
using SabreFramework.DominioProblema;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;
using SabreFramework.Utilitarios;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorOPCentroTrabalho : MapeadorCRUD<ICentroTrabalho>
    {
        #region Propriedades
        /// <summary>
        /// Order key written into fk_ordemproducao by Criar, used by VerificarExistenciaOPCentro
        /// and given to the child mappers; only the constructor sets it.
        /// </summary>
        private long CodigoOP { get; set; }
        /// <summary>
        /// When true, ObterCentrosTrabalhoPorOrdemProducao reads custo_operacao from the catalogue
        /// centre instead of the value stored for the order, and the flag is handed to most
        /// read-side child mappers. The write paths build child mappers with false.
        /// </summary>
        private bool CustosAtualizados { get; set; }
        #endregion
        #region Construtores
        public MapeadorOPCentroTrabalho(
            long codigoOP,
            bool custosAtualizados = false)
        {
            Tabela = "tb_chf_op_centro_trabalho";
            CampoIdentificador = "pk_id";
            CodigoOP = codigoOP;
            CustosAtualizados = custosAtualizados;
        }
        #endregion

        #region Criar
        /// <summary>
        /// Salva o centro de trabalho da OP e todos seus dados integrantes
        /// </summary>
        /// <returns>Retorno de Criar</returns>
        public override Retorno Criar(ICentroTrabalho objeto)
        {
            var retornoOP = new Retorno();

            StringBuilder sbC = new StringBuilder();
            StringBuilder sbV = new StringBuilder();

            sbC.Clear();
            sbV.Clear();

            // Columns and values must stay in the same order. CustoOperacao has its decimal comma
            // turned into a point, so 12,5 under a comma culture becomes 12.5. TempoProducao is
            // quoted with any single quote doubled, so 01:30 becomes '01:30'. Status goes in as
            // its integer value and SaidaPA unquoted.
            sbC.Append("fk_ordemproducao, fk_centrotrabalho, fk_planoproducao, sequencia_producao, status, custo_operacao, tempo, saida_pa ");

            sbV.Append(CodigoOP.ToString() + ", ");
            sbV.Append(objeto.Codigo.ToString() + ", ");
            sbV.Append(objeto.CodigoVinculoPlano.ToString() + ", ");
            sbV.Append(objeto.SequenciaPlano.ToString() + ", ");
            sbV.Append(((int)objeto.Status).ToString() + ", ");
            sbV.Append(objeto.CustoOperacao.ToString().Replace(",", ".") + ", ");
            sbV.Append("'" + objeto.TempoProducao.ToString().Replace("'", "''") + "', ");
            sbV.Append(objeto.SaidaPA);

            try
            {
                retornoOP = CriarRegistro(sbC.ToString(), sbV.ToString(), false, false);

                if (!retornoOP.Status)
                {
                    retornoOP.Mensagem = "Não foi possível salvar o cadastro! Motivo: " +
                        retornoOP.Mensagem;
                }
                else
                {
                    retornoOP.Mensagem = "Cadastro salvo!";
                    // The generated centre row key becomes CodigoNoMovimento, the parent key every
                    // child list below is stamped with; no child can be linked before this.
                    objeto.CodigoNoMovimento = retornoOP.CodigoRegistro;
                    // The child steps' results are discarded, so retornoOP reports only the centre
                    // insert. An exception from any child is caught below and reports failure,
                    // although the centre row and earlier children are already written. Stations
                    // and machines must run before labour, which reads the keys they copy into
                    // CodigoCompMov.
                    ManterMateriasPrimas(objeto.MateriasPrimas, objeto.CodigoNoMovimento, CodigoOP);
                    ManterProdutosIntermediarios(objeto.ProdutosIntermediarios, objeto.CodigoNoMovimento, CodigoOP);
                    ManterVinculoControles(objeto.Controles, objeto.CodigoNoMovimento);
                    ManterVinculoEstTrabalho(objeto);
                    ManterVinculoMaquinas(objeto);
                    ManterVinculoRefugos(objeto.Refugos, objeto.CodigoNoMovimento);
                    ManterVinculoMaoDeObra(objeto.MaoDeObras, objeto.CodigoNoMovimento, CodigoOP);
                }
                return retornoOP;
            }
            catch (Exception excecao)
            {
                retornoOP.Mensagem = excecao.Message;
                retornoOP.Status = false;
                return retornoOP;
            }
        }
        #endregion

        #region Editar
        /// <summary>
        /// Edição do centro de trabalho da Ordem de Produção
        /// </summary>
        /// <returns>Retorno da Edição</returns>
        public override Retorno Editar(ICentroTrabalho objeto)
        {
            var retornoOP = new Retorno();

            StringBuilder sb = new StringBuilder();
            // Only these six columns change; the order and catalogue centre keys keep their
            // inserted values. The row is located by CodigoNoMovimento, so that must hold the
            // centre row key. Cost and time follow the same formatting as in Criar.
            sb.Append("custo_operacao = " + objeto.CustoOperacao.ToString().Replace(",", ".") + ", ");
            sb.Append("tempo = '" + objeto.TempoProducao.ToString().Replace("'", "''") + "', ");
            sb.Append("sequencia_producao = " + objeto.SequenciaPlano.ToString() + ", ");
            sb.Append("fk_planoproducao = " + objeto.CodigoVinculoPlano.ToString() + ", ");
            sb.Append("status = " + ((int)objeto.Status).ToString() + ", ");
            sb.Append("saida_pa = " + objeto.SaidaPA.ToString());

            try
            {
                retornoOP = EditarRegistro(sb.ToString(), objeto.CodigoNoMovimento, false, false);

                if (!retornoOP.Status)
                {
                    retornoOP.Mensagem = "Não foi possível alterar o cadastro! Motivo: " +
                        retornoOP.Mensagem;
                }
                else
                {
                    // Same child steps as Criar in a different order; the dependency kept is
                    // labour last, after stations and machines. The success message is set only
                    // once every child step has finished without throwing.
                    ManterVinculoControles(objeto.Controles, objeto.CodigoNoMovimento);
                    ManterVinculoEstTrabalho(objeto);
                    ManterVinculoMaquinas(objeto);
                    ManterMateriasPrimas(objeto.MateriasPrimas, objeto.CodigoNoMovimento, CodigoOP);
                    ManterProdutosIntermediarios(objeto.ProdutosIntermediarios, objeto.CodigoNoMovimento, CodigoOP);
                    ManterVinculoRefugos(objeto.Refugos, objeto.CodigoNoMovimento);
                    ManterVinculoMaoDeObra(objeto.MaoDeObras, objeto.CodigoNoMovimento, CodigoOP);
                    retornoOP.Mensagem = "Cadastro alterado!";
                }
                return retornoOP;
            }
            catch (Exception excecao)
            {
                retornoOP.Mensagem = excecao.Message;
                retornoOP.Status = false;
                return retornoOP;
            }
        }
        #endregion
        #region ManterVinculo..
        /// <summary>
        /// Controles...
        /// </summary>
        private void ManterVinculoControles(List<IControle> controles, long codigoVinculo)
        {
            // A fresh control mapper is built per item with this order's key. Existing links are
            // left untouched; only missing ones are created.
            if (controles.Count > 0)
            {

                foreach (var controle in controles)
                {
                    var mapeadorOPCTControle = new MapeadorOPCentroTrabControle(CodigoOP);

                    // CodigoDeVinculo must hold the centre row key before the check, since both
                    // the check and the later link insert use it together with the control's
                    // CodigoNoMovimento.
                    controle.CodigoDeVinculo = codigoVinculo;
                    

                    if (!mapeadorOPCTControle.VerificarSeExisteVinculo(controle))
                    {
                        mapeadorOPCTControle.Criar(controle);
                    }
                }
            }
        }

        /// <summary>
        /// Est Trabalho...
        /// </summary>
        private void ManterVinculoEstTrabalho(ICentroTrabalho centro)
        {
            if(centro.EstacoesTrabalho.Count > 0)
            {
                foreach (var estTrabalho in centro.EstacoesTrabalho)
                {
                    estTrabalho.CodigoVinculoCTrabalho = centro.CodigoNoMovimento;
                    // A station is looked up by centre row key plus catalogue station code. When
                    // it is missing, the key returned by the station mapper's Criar becomes its
                    // CodigoNoMovimento and is copied into labour items that reference this
                    // station; otherwise the existing row is edited.
                    if (!VerificarSeExisteVinculoEstTrab(estTrabalho))
                    {
                        estTrabalho.CodigoNoMovimento = new MapeadorOPEstacaoTrabalho(CodigoOP, false).Criar(estTrabalho).CodigoRegistro;
                        AtualizarCodigoVinculoCompMaoDeObra(ETipoComponente.Estacao_Trabalho, estTrabalho.Codigo, estTrabalho.CodigoNoMovimento, centro.MaoDeObras);

                    }
                    else
                        new MapeadorOPEstacaoTrabalho(CodigoOP, false).Editar(estTrabalho);
                }
            }
        }
        /// <summary>
        /// Verificar Se Existe Vinculo da Estação de Trabalho no Centro de Trabalho
        /// </summary>
        /// <returns>Existe</returns>
        private bool VerificarSeExisteVinculoEstTrab(IEstacaoTrabalho objeto)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT pk_id, fk_estacaotrabalho, fk_centrotrabalho ");
            sb.Append(" FROM tb_chf_op_estacao_trabalho ");
            // Example: centre row 120 and station 7 match a row with fk_centrotrabalho 120 and
            // fk_estacaotrabalho 7; only existence is checked, no column is read.
            sb.Append(" WHERE fk_centrotrabalho = " + objeto.CodigoVinculoCTrabalho.ToString());
            sb.Append(" AND fk_estacaotrabalho = " + objeto.Codigo.ToString());

            ICursor cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
                return true;
            else
                return false;
        }
        /// <summary>
        /// Maquinas...
        /// </summary>
        private void ManterVinculoMaquinas(ICentroTrabalho centro)
        {
            if (centro.Maquinas.Count > 0)
            {

                foreach (var maquina in centro.Maquinas)
                {
                    var mapeadorOpMaquina = new MapeadorOPMaquina(CodigoOP, false);

                    maquina.CodigoVinculoCTrabalho = centro.CodigoNoMovimento;

                    // Same pattern as stations, except the Criar result is not read here. The key
                    // copied into labour is whatever maquina.CodigoNoMovimento holds after
                    // mapeadorOpMaquina.Criar returns.
                    if (!VerificarSeExisteVinculoMaquina(maquina))
                    {
                        mapeadorOpMaquina.Criar(maquina);
                        AtualizarCodigoVinculoCompMaoDeObra(ETipoComponente.Maquina, maquina.Codigo, maquina.CodigoNoMovimento, centro.MaoDeObras);
                    }
                    else
                        mapeadorOpMaquina.Editar(maquina);
                }
            }
        }
        /// <summary>
        /// Verificar Se Existe Vinculo da Máquina no Centro de Trabalho
        /// </summary>
        /// <returns>Existe</returns>
        private bool VerificarSeExisteVinculoMaquina(IMaquina objeto)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT pk_id, fk_maquina, fk_centrotrabalho ");
            sb.Append(" FROM tb_chf_op_maquina ");
            sb.Append(" WHERE fk_centrotrabalho = " + objeto.CodigoVinculoCTrabalho.ToString());
            sb.Append(" AND fk_maquina = " + objeto.Codigo.ToString());

            ICursor cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Refugos...
        /// </summary>
        private void ManterVinculoRefugos(List<IRefugo> refugos, long codigoVinculo)
        {
            if(refugos.Count > 0)
            {
                foreach (var refugo in refugos)
                {
                    // The centre row key is set first because the existence check filters on it.
                    refugo.CodigoVinculoCT = codigoVinculo;
                    var mapeador = new MapeadorOPRefugo(false);
                    if (!VerificarSeExisteVinculoRefugo(refugo))
                        mapeador.Criar(refugo);
                    else
                        mapeador.Editar(refugo);
                }
                    
            }
        }
        /// <summary>
        /// Verificar Se Existe Vinculo do Refugo no Centro de Trabalho
        /// </summary>
        /// <returns>Existe</returns>
        private bool VerificarSeExisteVinculoRefugo(IRefugo objeto)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT pk_id, fk_refugo, fk_centrotrabalho ");
            sb.Append(" FROM tb_chf_op_refugo ");
            sb.Append(" WHERE fk_centrotrabalho = " + objeto.CodigoVinculoCT.ToString());
            // fk_refugo is compared as a quoted text literal with single quotes doubled, so code
            // 15 yields fk_refugo = '15'.
            sb.Append(" AND fk_refugo = '" + objeto.Codigo.ToString().Replace("'", "''") + "' ");

            ICursor cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
                return true;
            else
                return false;
        }
        /// <summary>
        /// Verificar Se Existe Ordem de Produção no Centro de Trabalho
        /// </summary>
        /// <returns>Existe</returns>
        public bool VerificarExistenciaOPCentro(long codigoCentro)
        {
            StringBuilder sb = new StringBuilder();
            // Finds the centre row only if it belongs to this instance's order. A matching row has
            // pk_id equal to codigoCentro, so the result is true for an existing row of this order
            // with a positive key. It is false for no row or a row of another order. Example:
            // codigoCentro 120 checked under order 9, with the row stored for order 8, gives
            // false.
            sb.Append("select coalesce(pk_id, 0) as id ");
            sb.Append("FROM tb_chf_op_centro_trabalho ");
            sb.Append("WHERE pk_id = " + codigoCentro.ToString());
            sb.Append(" AND fk_ordemproducao = " + CodigoOP.ToString());
            ICursor cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
            {
                cursor.Proximo();
                return cursor.ObtenhaLongo("id") > 0;
            }
            else
                return false;
        }

        /// <summary>
        /// Atualiza o vinculo entre a máquina/estação de trabalho e o centro de trabalho na mao de obras
        /// </summary> 
        private bool AtualizarCodigoVinculoCompMaoDeObra(ETipoComponente eTipo, long CodigoComponente, long CodigoVinculo, List<IMaoDeObra> maoDeObras)
        {
            // Every labour item with the given component type and code is updated, so duplicates
            // all get the same key, while items of another type with the same code are left alone.
            // Example: Maquina, 7, 130 sets CodigoCompMov 130 on each machine-type item for
            // component 7. The result is always true and callers ignore it.
            foreach (var item in maoDeObras)
            {
                if(item.TipoComponente == eTipo && item.CodigoComponente == CodigoComponente)
                    item.CodigoCompMov = CodigoVinculo;
            }

            return true;
        }

        /// <summary>
        /// MP...
        /// </summary>
        private void ManterMateriasPrimas(List<IMateriaPrima> mps, long codigoCT, long codigoOP)
        {
            if (mps.Count > 0)
            {
                foreach (var mp in mps)
                {
                    // Raw materials are matched by VerificarExistencia using both the centre row
                    // key and the order key; the mapper is built with the order key and false for
                    // costs.
                    mp.CodigoVinculoCT = codigoCT;


                    var mapeadorOPmp = new MapeadorOPMateriaPrima(codigoOP, false);

                    if (!mapeadorOPmp.VerificarExistencia(mp, codigoCT, codigoOP))
                    {
                        mapeadorOPmp.Criar(mp);
                    }
                    else
                    {
                        mapeadorOPmp.Editar(mp);
                    }
                }
            }
        }
        /// <summary>
        /// Produtos Intermediarios...
        /// </summary>
        private void ManterProdutosIntermediarios(List<IProdutoAcabado> prodIntermediarios, long codigoCT, long codigoOP)
        {
            if (prodIntermediarios.Count > 0)
            {
                foreach (var mp in prodIntermediarios)
                {
                    mp.CodigoVinculoCT = codigoCT;

                    // This mapper takes no order key; the order key only reaches the existence
                    // check.
                    var mapeadorOPmp = new MapeadorOPProdutoIntermediario(false);

                    if (!mapeadorOPmp.VerificarExistencia(mp, codigoCT, codigoOP))
                    {
                        mapeadorOPmp.Criar(mp);
                    }
                    else
                    {
                        mapeadorOPmp.Editar(mp);
                    }
                }
            }
        }
        /// <summary>
        /// Mao de Obra...
        /// </summary>
        private Retorno ManterVinculoMaoDeObra(List<IMaoDeObra> maosDeObra, long codigoCT, long codigoOP)
        {
            // Starts as success so an empty list returns true. Otherwise the Retorno of the last
            // item's Criar or Editar is returned, earlier results are overwritten, and both
            // callers discard it.
            var retorno = new Retorno() { Status = true };
            if (maosDeObra.Count > 0)
            {
                foreach (var maoDeObra in maosDeObra)
                {
                    var mapeador = new MapeadorOPMO(codigoOP, false);

                    maoDeObra.CodigoVinculoCT = codigoCT;
                    if (!mapeador.VerificarSeExisteMaoDeObra(maoDeObra))
                        retorno = mapeador.Criar(maoDeObra);
                    else
                        retorno = mapeador.Editar(maoDeObra);
                }
            }
            return retorno;
        }
        #endregion

        /// <summary>
        /// Filters by the codigoOP argument, while the child lists loaded per row use mappers built
        /// with the field CodigoOP. Rows come back in sequencia_producao order. If the query or
        /// cursor throws, the centres read so far are returned with no error signalled.
        /// </summary>
        public List<ICentroTrabalho> ObterCentrosTrabalhoPorOrdemProducao(long codigoOP)
        {
            var listaCT = new List<ICentroTrabalho>();
            StringBuilder sb = new StringBuilder();
            sb.Append(" select oct.pk_id, oct.fk_centrotrabalho, ct.nome, oct.tempo as tempo_producao, ");
            sb.Append((CustosAtualizados ? " ct.custo_operacao," : " oct.custo_operacao,"));
            sb.Append(" oct.sequencia_producao, oct.fk_planoproducao, oct.fk_ordemproducao, oct.status, oct.saida_pa ");
            sb.Append(" FROM tb_chf_op_centro_trabalho oct ");
            sb.Append(" INNER JOIN tb_pcp_centro_trabalho ct ON ct.pk_id = oct.fk_centrotrabalho ");
            sb.Append(" WHERE fk_ordemproducao = " + codigoOP.ToString());
            sb.Append(" ORDER BY oct.sequencia_producao ASC ");

            try
            {
                ICursor cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();
                while (cursor.Proximo())
                {
                    listaCT.Add(PreencherDominioProblema(cursor));
                }
            }
            catch
            {
                return listaCT;
            }
            return listaCT;
        }

        /// <summary>
        /// Returns an empty CentroTrabalho, not null, when the key is missing or the query fails.
        /// This query also reads the saida_pa column.
        /// </summary>
        public ICentroTrabalho ObterCentroTrabalhoOPPorCodigo(long codigoCT)
        {
            var centroTrabalho = new CentroTrabalho();
            StringBuilder sb = new StringBuilder();
            // Unlike the list query, this always reads the stored oct.custo_operacao, whatever
            // CustosAtualizados holds.
            sb.Append(" select oct.pk_id, oct.fk_centrotrabalho, ct.nome, oct.custo_operacao, oct.tempo as tempo_producao, ");
            sb.Append(" oct.sequencia_producao, oct.fk_planoproducao, oct.fk_ordemproducao, oct.status, oct.saida_pa ");
            sb.Append(" FROM tb_chf_op_centro_trabalho oct ");
            sb.Append(" INNER JOIN tb_pcp_centro_trabalho ct ON ct.pk_id = oct.fk_centrotrabalho ");
            sb.Append(" WHERE oct.pk_id = " + codigoCT.ToString());

            try
            {
                ICursor cursor = ObtenhaComando(sb.ToString()).ObtenhaCursor();
                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();
                    return PreencherDominioProblema(cursor);
                }
            }
            catch 
            {
                return centroTrabalho;
            }
            return centroTrabalho;
        }

        /// <summary>
        /// Fills the centre and then loads every child list with a separate query per list. If any
        /// read fails, for example a column missing from the query, the partly filled entity is
        /// returned and the later lists keep their defaults.
        /// </summary>
        protected override ICentroTrabalho PreencherDominioProblema(ICursor cursor)
        {
            ICentroTrabalho entidade = new CentroTrabalho();

            try
            {
                // Codigo is the catalogue centre key and CodigoNoMovimento the order centre row
                // key; pk_id is also the key every child query below filters by.
                entidade.Codigo = cursor.ObtenhaLongo("fk_centrotrabalho");
                entidade.CodigoNoMovimento = cursor.ObtenhaLongo("pk_id");
                entidade.CodigoVinculoPlano = cursor.ObtenhaLongo("fk_planoproducao");
                entidade.Nome = cursor.ObtenhaString("nome");
                entidade.CustoOperacao = cursor.ObtenhaDecimal("custo_operacao");
                entidade.Status = (EStatus)cursor.ObtenhaInteiro("status");
                entidade.SequenciaPlano = cursor.ObtenhaInteiro("sequencia_producao");
                // tempo_producao is the alias both select queries give to oct.tempo.
                entidade.TempoProducao = cursor.ObtenhaString("tempo_producao");
                entidade.SaidaPA = cursor.ObtenhaInteiro("saida_pa");
                // Seven further mapper calls per centre, each passed pk_id; all of these read-side
                // mappers except the controls one receive CustosAtualizados, unlike the write
                // paths.
                entidade.MateriasPrimas = new MapeadorOPMateriaPrima(CodigoOP, CustosAtualizados).ObterListaMateriaPrimaOrdemProducaoPorCT(cursor.ObtenhaLongo("pk_id"));
                entidade.ProdutosIntermediarios = new MapeadorOPProdutoIntermediario(CustosAtualizados).ObterListaProdutoIntermediario(cursor.ObtenhaLongo("pk_id"));
                entidade.Controles = new MapeadorOPCentroTrabControle(CodigoOP).ObterListaDeControlesOPCentroTrabalho(cursor.ObtenhaLongo("pk_id"));
                entidade.EstacoesTrabalho = new MapeadorOPEstacaoTrabalho(CodigoOP, CustosAtualizados).ObterEstTrabPorCentroTrabalho(cursor.ObtenhaLongo("pk_id"));
                entidade.Maquinas = new MapeadorOPMaquina(CodigoOP, CustosAtualizados).ObterOPMaquinaPorCT(cursor.ObtenhaLongo("pk_id"));
                entidade.Refugos = new MapeadorOPRefugo(CustosAtualizados).ObterListaRefugoOrdemProducaoPorCT(cursor.ObtenhaLongo("pk_id"));
                entidade.MaoDeObras = new MapeadorOPMO(CodigoOP, CustosAtualizados).ObterMaoDeObrasPorCentroTrabalho(cursor.ObtenhaLongo("pk_id"));
            }
            catch
            {
                return entidade;
            }

            return entidade;
        }
        /// <summary>
        /// Atualizar o status da operação do Centro de trabalho
        /// </summary>
        public Retorno AtualizarStatusOperacao(EStatus eStatus, long codigoCT)
        {
            StringBuilder sb = new StringBuilder();
            // Writes the enum's integer value into one centre row. Status is true only when a row
            // was updated, so an unknown codigoCT gives false with no message, and an exception
            // gives false with its text.
            sb.AppendLine("UPDATE tb_chf_op_centro_trabalho SET status = " + ((int)eStatus).ToString() + " ");
            sb.AppendLine(" WHERE pk_id = " + codigoCT.ToString());

            try
            {
                int retorno = ObtenhaComando(sb.ToString()).Execute();
                return new Retorno() { Status = retorno > 0 };
            }
            catch(Exception excecao)
            {
                return new Retorno() { Status = false, Mensagem = excecao.Message };
            }
        }
    }
}
