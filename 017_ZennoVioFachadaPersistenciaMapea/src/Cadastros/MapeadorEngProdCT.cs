/*
 * Persists a work centre's entry within a production engineering record in
 * tb_pcp_eng_centro_trabalho and carries every save on to its dependent collections. Criar and
 * Editar build the SQL column and value text and write the main row. On success they pass that
 * row's key (CodigoNoMovimento) to helpers that create or edit raw materials, intermediate
 * products, checks, workstations, machines, scrap entries and labour, each through its own mapper.
 * Workstations and machines are saved before labour because saving them sets the movement key that
 * matching labour entries point to. Loading runs the other way: one query per engineering record,
 * then one query per child collection for each row.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    internal class MapeadorEngProdCT : MapeadorCRUD<ICentroTrabalho>
    {
        /// <summary>
        /// Engineering key given at construction. Only the workstation and machine mappers receive
        /// it; the other child saves take the engineering key from the work centre object itself.
        /// </summary>
        private long CodigoEngenharia { get; set; }

        public MapeadorEngProdCT(long codigoEng)
        {
            Tabela = "tb_pcp_eng_centro_trabalho";
            CampoIdentificador = "pk_id";
            CodigoEngenharia = codigoEng;
        }

        /// <summary>
        /// Inserts the row, then on success stores the new key on the object and saves every child
        /// collection with it. The children's own Retorno values are not inspected, so the returned
        /// message and status describe only the main row.
        /// </summary>
        public override Retorno Criar(ICentroTrabalho objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            campos.Clear();
            valores.Clear();

            // The column order here must match the value order below one for one, because
            // CriarRegistro is given both lists as plain text.
            campos.Append("fk_centrotrabalho, custo_operacao, tempo_producao, sequencia_producao, fk_planoproducao, fk_engenharia, saida_pa ");
            valores.Append(objeto.Codigo.ToString() + ", ");
            // The decimal is formatted with the current culture, so a comma separator is swapped
            // for the dot SQL expects; for example, 12,5 is written as 12.5.
            valores.Append(objeto.CustoOperacao.ToString().Replace(",",".") + ", ");
            // A null becomes an empty string and each single quote is doubled inside the literal,
            // so a time text of 2'30 is written as '2''30'.
            valores.Append("'" + (objeto.TempoProducao ?? "").Replace("'", "''") + "', ");
            valores.Append(objeto.SequenciaPlano.ToString() + ", ");
            valores.Append(objeto.CodigoVinculoPlano.ToString() + ", ");
            valores.Append(objeto.CodigoVinculoEngenharia.ToString() + ", ");
            // This is the last value, so it has no trailing comma.
            valores.Append(objeto.SaidaPA);

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                {
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                }
                else
                {
                    retorno.Mensagem = "Cadastro salvo!";
                    // The generated key becomes the link target for every child saved below.
                    objeto.CodigoNoMovimento = retorno.CodigoRegistro;
                    ManterMPs(objeto.MateriasPrimas, objeto.CodigoNoMovimento, objeto.CodigoVinculoEngenharia);
                    ManterIntermediarios(objeto.ProdutosIntermediarios, objeto.CodigoNoMovimento, objeto.CodigoVinculoEngenharia);
                    ManterVinculoControles(objeto.Controles, objeto.CodigoNoMovimento, objeto.CodigoVinculoEngenharia);
                    // Workstations and machines must run before labour, because they fill
                    // CodigoCompMov on the matching labour entries that ManterVinculoMaoDeObra
                    // then writes.
                    ManterVinculoEstTrabalho(objeto, objeto.CodigoNoMovimento);
                    ManterVinculoMaquinas(objeto, objeto.CodigoNoMovimento);
                    ManterVinculoRefugos(objeto.Refugos, objeto.CodigoNoMovimento, objeto.CodigoVinculoEngenharia);
                    ManterVinculoMaoDeObra(objeto.MaoDeObras, objeto.CodigoNoMovimento, objeto.CodigoVinculoEngenharia);
                }
                return retorno;
            }
            catch (Exception ex)
            {
                // Any exception lands here and turns the whole result into a failure carrying only
                // the exception message. That includes one thrown by a child save after the row
                // was already inserted.
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Creates or edits each raw material. Each item gets the centre and engineering keys, then
        /// a fresh mapper creates it when VerificarExistencia reports false and edits it otherwise.
        /// An empty list returns the initial success; otherwise the result is that of the last item
        /// only.
        /// </summary>
        private Retorno ManterMPs(List<IMateriaPrima> mps, long codigoCT, long codigoEng)
        {
            Retorno retorno = new Retorno { Status = true };
            if(mps.Count > 0)
            {
                foreach (IMateriaPrima mp in mps)
                {
                    mp.CodigoVinculoCT = codigoCT;
                    mp.CodigoVinculoEngenharia = codigoEng;
                    MapeadorEngenhariaMP mapeadorMpEng = new MapeadorEngenhariaMP();
                    if (!mapeadorMpEng.VerificarExistencia(mp).Status)
                        retorno = mapeadorMpEng.Criar(mp);
                    else
                        retorno = mapeadorMpEng.Editar(mp);
                }
            }
            return retorno; 
        }
        /// <summary>
        /// Runs the same create-or-edit loop for intermediate products, keyed through
        /// CodigoVinculoCT and CodigoVinculoEng.
        /// </summary>
        private Retorno ManterIntermediarios(List<IProdutoAcabado> Intermediarios, long codigoCT, long codigoEng)
        {
            Retorno retorno = new Retorno { Status = true };
            if (Intermediarios.Count > 0)
            {
                foreach (IProdutoAcabado pa in Intermediarios)
                {
                    MapeadorEngProdPI mapeadorPa = new MapeadorEngProdPI();
                    pa.CodigoVinculoCT = codigoCT;
                    pa.CodigoVinculoEng = codigoEng;
                    if (!mapeadorPa.VerificarExistencia(pa).Status)
                        retorno = mapeadorPa.Criar(pa);
                    else
                        retorno = mapeadorPa.Editar(pa);
                }
            }
            return retorno;
        }
        /// <summary>
        /// Runs the same create-or-edit loop for scrap entries.
        /// </summary>
        private Retorno ManterVinculoRefugos(List<IRefugo> refugos, long codigoCT, long codigoEng)
        {
            Retorno retorno = new Retorno { Status = true };
            if (refugos.Count > 0)
            {
                foreach (IRefugo refugo in refugos)
                {
                    MapeadorCadEngProdRefugo mapeadorRefugo = new MapeadorCadEngProdRefugo();
                    refugo.CodigoVinculoCT = codigoCT;
                    refugo.CodigoVinculoEng = codigoEng;
                    if (!mapeadorRefugo.VerificarExistencia(refugo).Status)
                        retorno = mapeadorRefugo.Criar(refugo);
                    else
                        retorno = mapeadorRefugo.Editar(refugo);
                }
            }
            return retorno;
        }
        /// <summary>
        /// Labour works differently: the engineering key goes to the mapper's constructor instead
        /// of onto the item, and VerificarSeExisteMaoDeObra decides between create and edit.
        /// </summary>
        private Retorno ManterVinculoMaoDeObra(List<IMaoDeObra> maosDeObra, long codigoCT, long codigoEng)
        {
            Retorno retorno = new Retorno { Status = true };
            if (maosDeObra.Count > 0)
            {
                foreach (IMaoDeObra mao in maosDeObra)
                {
                    MapeadorEngProdCTMO mapeadorMao = new MapeadorEngProdCTMO(codigoEng);
                    mao.CodigoVinculoCT = codigoCT;
                    if (!mapeadorMao.VerificarSeExisteMaoDeObra(mao))
                        retorno = mapeadorMao.Criar(mao);
                    else
                        retorno = mapeadorMao.Editar(mao);
                }
            }
            return retorno;
        }
        /// <summary>
        /// Points labour entries at the movement row of a saved component by setting CodigoCompMov
        /// on each entry whose type and catalogue code match. For example, a workstation with
        /// Codigo 7 saved as row 42 sets CodigoCompMov to 42 on every eEstacao entry with
        /// CodigoComponente 7. The result is always true.
        /// </summary>
        private bool AtualizarCodigoVinculoCompMaoDeObra(ETipoComponente eTipo, long CodigoComponente, long CodigoVinculo,
                                                         List<IMaoDeObra> maoDeObras)
        {
            foreach (IMaoDeObra m in maoDeObras)
            {
                if (m.TipoComponente == eTipo && m.CodigoComponente == CodigoComponente)
                    m.CodigoCompMov = CodigoVinculo;
            }
            return true;
        }

        /// <summary>
        /// Updates the row identified by CodigoNoMovimento, then re-runs the same child saves,
        /// again with workstations and machines ahead of labour. fk_engenharia is not in the SET
        /// list, so the row's engineering link is not changed here.
        /// </summary>
        public override Retorno Editar(ICentroTrabalho objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();

            campos.Append("fk_centrotrabalho  ='" + objeto.Codigo.ToString() + "',");
            // Applies the same separator swap as in Criar, so 12,5 is written as 12.5.
            campos.Append("custo_operacao = " + objeto.CustoOperacao.ToString().Replace(",",".") + ", ");
            campos.Append("tempo_producao = '" + (objeto.TempoProducao ?? "").Replace("'", "''") + "', ");
            campos.Append("sequencia_producao = " + objeto.SequenciaPlano.ToString() + ", ");
            campos.Append("fk_planoproducao = " + objeto.CodigoVinculoPlano.ToString() + ", ");
            campos.Append("saida_pa = " + objeto.SaidaPA.ToString());

            try
            {
                retorno = EditarRegistro(campos.ToString(), objeto.CodigoNoMovimento);
                if (!retorno.Status)
                {
                    retorno.Mensagem = "Não foi possível alterar o cadastro! Motivo: " + retorno.Mensagem;
                }
                else
                {
                    ManterVinculoControles(objeto.Controles, objeto.CodigoNoMovimento, objeto.CodigoVinculoEngenharia);
                    ManterVinculoEstTrabalho(objeto, objeto.CodigoNoMovimento);
                    ManterVinculoMaquinas(objeto, objeto.CodigoNoMovimento);
                    ManterMPs(objeto.MateriasPrimas, objeto.CodigoNoMovimento, objeto.CodigoVinculoEngenharia);
                    ManterIntermediarios(objeto.ProdutosIntermediarios, objeto.CodigoNoMovimento, objeto.CodigoVinculoEngenharia);
                    ManterVinculoRefugos(objeto.Refugos, objeto.CodigoNoMovimento, objeto.CodigoVinculoEngenharia);
                    ManterVinculoMaoDeObra(objeto.MaoDeObras, objeto.CodigoNoMovimento, objeto.CodigoVinculoEngenharia);
                    retorno.Mensagem = "Cadastro alterado!";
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
        /// Checks are only linked, never edited here. Each one gets the centre key as
        /// CodigoDeVinculo and is created only when no link row exists yet. Results are discarded.
        /// </summary>
        private void ManterVinculoControles(List<IControle> controles, long codigoVinculo, long codigoEng)
        {
            if (controles.Count > 0)
            {
                foreach (IControle control in controles)
                {
                    MapeadorEngProdCTControle mapeadorControle = new MapeadorEngProdCTControle(codigoEng);
                    control.CodigoDeVinculo = codigoVinculo;

                    if (!mapeadorControle.VerificarSeExisteVinculo(control))
                        mapeadorControle.Criar(control);
                }
            }
        }

        /// <summary>
        /// A CodigoNoMovimento of 0 marks a workstation not yet stored, so it is created and its
        /// generated key kept on the object; any other value is edited in place. After each
        /// workstation, the labour entries that refer to it receive that key.
        /// </summary>
        private void ManterVinculoEstTrabalho(ICentroTrabalho centro, long codigoVinculo)
        {
            if (centro.EstacoesTrabalho.Count > 0)
            {
                foreach (IEstacaoTrabalho estacao in centro.EstacoesTrabalho)
                {
                    MapeadorEngProdET mapeadorEngProdET = new MapeadorEngProdET(CodigoEngenharia);
                    estacao.CodigoVinculoCTrabalho = codigoVinculo;
                    if(estacao.CodigoNoMovimento == 0)
                    {
                        estacao.CodigoNoMovimento = mapeadorEngProdET.Criar(estacao).CodigoRegistro;
                    }
                    else
                        mapeadorEngProdET.Editar(estacao);
                    AtualizarCodigoVinculoCompMaoDeObra(ETipoComponente.eEstacao, estacao.Codigo, estacao.CodigoNoMovimento, centro.MaoDeObras);
                }
            }
        }
        /// <summary>
        /// Returns true only when a row with this key exists and its id is above 0. No row yields
        /// false, and so does a key of 0.
        /// </summary>
        public bool VerificarExistenciaEngCentro(long codigoCentro)
        {
            StringBuilder script = new StringBuilder();

            script.Append("select coalesce(pk_id, 0) as id ");
            script.Append("FROM tb_pcp_eng_centro_trabalho ");
            script.Append("WHERE pk_id = " + codigoCentro.ToString());

            ICursor cursor = ObtenhaComando(script.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
            {
                cursor.Proximo();
                return cursor.ObtenhaLongo("id") > 0;
            }
            else
                return false;
        }
        /// <summary>
        /// Follows the same create-or-edit rule as workstations, keyed on CodigoNoMovimento 0.
        /// Labour entries of type eMaquina are relinked after each machine.
        /// </summary>
        private void ManterVinculoMaquinas(ICentroTrabalho centro, long codigoVinculo)
        {
            if (centro.Maquinas.Count > 0)
            {
                foreach (IMaquina m in centro.Maquinas)
                {
                    MapeadorEngProdMaquina mapeadorMaquina = new MapeadorEngProdMaquina(CodigoEngenharia);
                    m.CodigoVinculoCTrabalho = codigoVinculo;
                    if(m.CodigoNoMovimento == 0)
                    {
                        m.CodigoNoMovimento = mapeadorMaquina.Criar(m).CodigoRegistro;
                    }
                    else
                        mapeadorMaquina.Editar(m);
                    AtualizarCodigoVinculoCompMaoDeObra(ETipoComponente.eMaquina, m.Codigo, m.CodigoNoMovimento, centro.MaoDeObras);
                }
            }
        }

        /// <summary>
        /// Lists an engineering record's work centres in ascending row-key order, taking each name
        /// from the joined catalogue table. The inner join drops rows whose catalogue centre is
        /// missing. Any exception ends the read and returns the centres gathered so far.
        /// </summary>
        public List<ICentroTrabalho> ObterCentrosTrabalhoPorEngenharia(long codigoEngenharia)
        {
            List<ICentroTrabalho> centros = new List<ICentroTrabalho>();
            StringBuilder script = new StringBuilder();

            script.Append(" select ect.pk_id, ect.fk_centrotrabalho, ct.nome, ect.custo_operacao, ect.tempo_producao, ");
            script.Append(" ect.sequencia_producao, ect.fk_planoproducao, ect.fk_engenharia,  ect.saida_pa ");
            script.Append(" FROM tb_pcp_eng_centro_trabalho ect ");
            script.Append(" INNER JOIN tb_pcp_centro_trabalho ct ON ct.pk_id = ect.fk_centrotrabalho ");
            script.Append(" WHERE fk_engenharia = " + codigoEngenharia.ToString());
            script.Append(" ORDER BY ect.pk_id ASC ");

            try
            {
                ICursor cursor = ObtenhaComando(script.ToString()).ObtenhaCursor();
                while (cursor.Proximo())
                {
                    centros.Add(PreencherDominioProblema(cursor));
                }
            }
            catch
            {
                return centros;
            }
            return centros;
        }

        /// <summary>
        /// Fills the scalar fields from the current row, then loads seven child collections through
        /// other mappers, each keyed by the row's pk_id, so each centre costs seven further
        /// queries. If any step throws, the object comes back with only the fields set before that
        /// point.
        /// </summary>
        protected override ICentroTrabalho PreencherDominioProblema(ICursor cursor)
        {
            ICentroTrabalho centroTrabalho = new CentroTrabalho();
            try
            {
                centroTrabalho.Codigo = cursor.ObtenhaLongo("fk_centrotrabalho");
                centroTrabalho.CodigoNoMovimento = cursor.ObtenhaLongo("pk_id");
                centroTrabalho.CodigoVinculoPlano = cursor.ObtenhaLongo("fk_planoproducao");
                centroTrabalho.Nome = cursor.ObtenhaString("nome");
                centroTrabalho.CustoOperacao = cursor.ObtenhaDecimal("custo_operacao");
                centroTrabalho.CodigoVinculoEngenharia = cursor.ObtenhaLongo("fk_engenharia");
                centroTrabalho.TempoProducao = cursor.ObtenhaString("tempo_producao");
                centroTrabalho.SequenciaPlano = cursor.ObtenhaInteiro("sequencia_producao");
                centroTrabalho.SaidaPA = cursor.ObtenhaInteiro("saida_pa");
                centroTrabalho.MateriasPrimas = new MapeadorEngenhariaMP().ObterListaMateriaPrimaEngenhariaPorCT(cursor.ObtenhaLongo("pk_id"));
                centroTrabalho.ProdutosIntermediarios = new MapeadorEngProdPI().ObterProdutoIntermediario(cursor.ObtenhaLongo("pk_id"));
                // The check, workstation and labour mappers are built with the row's
                // fk_engenharia, not the key given to this mapper.
                centroTrabalho.Controles = new MapeadorEngProdCTControle(cursor.ObtenhaLongo("fk_engenharia"))
                    .ObterListaDeControlesCentroTrabalho(cursor.ObtenhaLongo("pk_id"), cursor.ObtenhaLongo("fk_engenharia"));
                centroTrabalho.EstacoesTrabalho = new MapeadorEngProdET(cursor.ObtenhaLongo("fk_engenharia"))
                    .ObterEstTrabPorCentroTrabalho(cursor.ObtenhaLongo("pk_id"));
                centroTrabalho.Maquinas = new MapeadorEngProdMaquina().ObterEngMaquinaPorCT(cursor.ObtenhaLongo("pk_id"));
                centroTrabalho.Refugos = new MapeadorCadEngProdRefugo().ObterListaRefugoEngenhariaPorCT(cursor.ObtenhaLongo("pk_id"));
                centroTrabalho.MaoDeObras = new MapeadorEngProdCTMO(cursor.ObtenhaLongo("fk_engenharia"))
                    .ObterMaoDeObrabPorCentroTrabalho(cursor.ObtenhaLongo("pk_id"));
            }
            catch
            {
                return centroTrabalho;
            }
            return centroTrabalho;
        }
    }
}
