/*
 * Stores the raw materials consumed by a production order, each tied to a work center row, and
 * optionally links each one to a machine or a workstation of that order. Criar and Editar write
 * the tb_chf_op_materia_prima row and then call ManterVinculoMaquinaEstacao. That method asks
 * VerificarExistenciaVinculoMaquinaEstacao first and inserts a link only when the same pair is not
 * stored yet. The read methods pass each row to PreencherDominioProblema, which also fills
 * TipoComponenteVinculo and CodigoVinculoComponente from the link tables, so a loaded object can
 * be saved back with its link intact. Destruir removes the links before the row itself.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    internal class MapeadorOPMateriaPrima : MapeadorCRUD<IMateriaPrima>
    {
        #region Propriedades

        /// <summary>
        /// Written as fk_ordemproducao by both Criar and Editar.
        /// </summary>
        private long CodigoOP { get; set; }
        /// <summary>
        /// When true, ObterListaMateriaPrimaOrdemProducaoPorCT takes costs from the current product
        /// price instead of the values stored on the row; the other reads ignore this flag.
        /// </summary>
        private bool CustosAtualizados { get; set; } = false;
        #endregion

        public MapeadorOPMateriaPrima(long codigoOP, bool custosAtualizados = false)
        {
            Tabela = "tb_chf_op_materia_prima";
            CampoIdentificador = "pk_id";
            CodigoOP = codigoOP;
            CustosAtualizados = custosAtualizados;
        }

        #region MétodosCrud
        public override Retorno Criar(IMateriaPrima objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            campos.Clear();
            valores.Clear();

            // The column order must match the order in which values are appended below, ending
            // with custo_total and no trailing comma.
            campos.Append("quantidade, status, fk_unidade, fk_ordemproducao, fk_materiaprima, fk_centrotrabalho, custo_unitario, custo_total ");
            // Decimals go through ToString, and any comma is then replaced by a dot, so a culture
            // that prints 2,5 still sends 2.5 in the SQL text.
            valores.Append(objeto.Quantidade.ToString().Replace(",", ".") + ", ");
            valores.Append(((int)objeto.Status).ToString() + ", ");
            valores.Append(objeto.UnidadeProducao.Codigo.ToString() + ", ");
            valores.Append(CodigoOP.ToString() + ", ");
            // Codigo is a string key. It is quoted, embedded single quotes are doubled, and null
            // is written as an empty string.
            valores.Append("'" + (objeto.Codigo ?? "").Replace("'", "''") + "', ");
            valores.Append(objeto.CodigoVinculoCT.ToString() + ", ");
            valores.Append(objeto.CustoUnitario.ToString().Replace(",", ".") + ", ");
            valores.Append(objeto.CustoTotal.ToString().Replace(",", "."));
            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString(), false, false);
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Cadastro salvo!";
                    // The new row key must be stored before the link step, because the link row
                    // references it as fk_op_mp.
                    objeto.CodigoMPMov = retorno.CodigoRegistro;
                    // Only an exactly empty TipoComponenteVinculo skips the link; the read methods
                    // set it to '' when the row has no machine or workstation link. When the link
                    // step runs, its Retorno replaces the insert's.
                    if (objeto.TipoComponenteVinculo != "")
                        retorno = ManterVinculoMaquinaEstacao(objeto);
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
        /// Updates the row by CodigoMPMov. A changed component replaces the old link with a new one.
        /// </summary>
        public override Retorno Editar(IMateriaPrima objeto)
        {

            var retorno = new Retorno();
            StringBuilder campos = new StringBuilder();

            campos.Append("fk_materiaprima = '" + (objeto.Codigo ?? "").Replace("'", "''") + "', ");
            campos.Append("fk_unidade = " + objeto.UnidadeProducao.Codigo.ToString() + ", ");
            campos.Append("fk_ordemproducao = " + CodigoOP.ToString() + ", ");
            campos.Append("fk_centrotrabalho = " + objeto.CodigoVinculoCT.ToString() + ", ");
            campos.Append("quantidade = " + objeto.Quantidade.ToString().Replace(",", ".") + ", ");
            campos.Append("custo_unitario = " + objeto.CustoUnitario.ToString().Replace(",", ".") + ", ");
            campos.Append("custo_total = " + objeto.CustoTotal.ToString().Replace(",", ".") + ", ");
            campos.Append("status = " + ((int)objeto.Status).ToString());

            try
            {
                // The row is located by CodigoMPMov, the key set by Criar or read from pk_id.
                retorno = EditarRegistro(campos.ToString(), objeto.CodigoMPMov, false, false);
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o cadastro! " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Cadastro Alterado!";
                    if (objeto.TipoComponenteVinculo != "")
                    {
                        // When the current component pair is not found, every link of this row is
                        // deleted from both tables before the new one is inserted. Switching from
                        // a machine to a workstation therefore leaves no stale row in the other
                        // table.
                        if (!VerificarExistenciaVinculoMaquinaEstacao(objeto).Status)
                        {
                            ObtenhaComando("DELETE FROM tb_chf_op_mp_maquina WHERE fk_op_mp = " + objeto.CodigoMPMov.ToString()).Execute();
                            ObtenhaComando("DELETE FROM tb_chf_op_mp_estacao_trabalho WHERE fk_op_mp = " + objeto.CodigoMPMov.ToString()).Execute();
                        }
                        // ManterVinculoMaquinaEstacao checks again. If the link was already
                        // present, the deletes above were skipped and it returns success without
                        // inserting.
                        retorno = ManterVinculoMaquinaEstacao(objeto);
                    }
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
        /// Returns a fresh successful Retorno at once when the pair already exists; otherwise it
        /// inserts the pair and reports the insert's outcome.
        /// </summary>
        private Retorno ManterVinculoMaquinaEstacao(IMateriaPrima objeto)
        {
            StringBuilder strSql = new StringBuilder();

            var retorno = VerificarExistenciaVinculoMaquinaEstacao(objeto);

            if (retorno.Status)
                return new Retorno(true);
            else
            {
                // Only the exact text "Máquina" selects the machine table. Any other value, such
                // as "Estação Trabalho", selects tb_chf_op_mp_estacao_trabalho with
                // fk_op_estacao_trabalho. VerificarExistenciaVinculoMaquinaEstacao repeats the
                // same rule, and both must stay in step.
                string tb = objeto.TipoComponenteVinculo == "Máquina" ? "tb_chf_op_mp_maquina" : "tb_chf_op_mp_estacao_trabalho";
                string campoFK = objeto.TipoComponenteVinculo == "Máquina" ? "fk_op_maquina" : "fk_op_estacao_trabalho";
                strSql.Append($"INSERT INTO " + tb + " (" + campoFK + ", fk_op_mp) ");
                strSql.Append("VALUES (");
                strSql.Append(objeto.CodigoVinculoComponente.ToString() + ", ");
                strSql.Append(objeto.CodigoMPMov.ToString() + ")");

                try
                {
                    // This CriarRegistro overload receives a complete INSERT statement rather than
                    // separate column and value lists.
                    retorno = CriarRegistro(strSql.ToString(), false, false);
                    if (!retorno.Status)
                    {
                        retorno.Mensagem = "Não foi possível salvar o vínculo do componente! Motivo: " + retorno.Mensagem;
                    }
                    else
                    {
                        retorno.Mensagem = "Cadastro salvo!";
                    }
                }
                catch (Exception ex)
                {
                    retorno.Mensagem = "Ocorreu um erro ao salvar o vínculo do componente! Erro: " + ex.Message;
                    retorno.Status = false;
                    return retorno;
                }
                return retorno;
            }

        }
        /// <summary>
        /// The Status of the result tells whether a link row with this component and this raw
        /// material row exists. The table is chosen by the same "Máquina" rule as in
        /// ManterVinculoMaquinaEstacao.
        /// </summary>
        private Retorno VerificarExistenciaVinculoMaquinaEstacao(IMateriaPrima objeto)
        {
            StringBuilder strSql = new StringBuilder();

            var retorno = new Retorno();

            string tb = objeto.TipoComponenteVinculo == "Máquina" ? "tb_chf_op_mp_maquina" : "tb_chf_op_mp_estacao_trabalho";
            string campoFK = objeto.TipoComponenteVinculo == "Máquina" ? "fk_op_maquina" : "fk_op_estacao_trabalho";
            strSql.Append("SELECT " + campoFK + ", fk_op_mp FROM " + tb + " WHERE (" + campoFK + ", fk_op_mp) ");
            strSql.Append(" = (");
            strSql.Append(objeto.CodigoVinculoComponente.ToString() + ", ");
            strSql.Append(objeto.CodigoMPMov.ToString() + ")");

            try
            {
                var cursor = ObtenhaComando(strSql.ToString()).ObtenhaCursor();
                retorno = new Retorno(cursor.ExisteProximo());
            }
            catch
            {
                // Any failure of the query is swallowed and a default-constructed Retorno is
                // returned, so the caller gets no error message from this check.
                retorno = new Retorno();
            }

            return retorno;
        }
        #endregion

        #region MétodosConsulta
        /// <summary>
        /// True when a raw material row with this key belongs to both the given work center row and
        /// the given order. The INNER JOIN also requires that work center row to exist in
        /// tb_chf_op_centro_trabalho.
        /// </summary>
        public bool VerificarExistencia(IMateriaPrima mp, long codigoCT, long codigoOP)
        {
            StringBuilder strsql = new StringBuilder();
            strsql.Append(" SELECT omp.pk_id ");
            strsql.Append(" FROM tb_chf_op_materia_prima omp");
            strsql.Append(" INNER JOIN tb_chf_op_centro_trabalho oct ON oct.pk_id = omp.fk_centrotrabalho ");
            strsql.Append(" WHERE omp.fk_centrotrabalho = " + codigoCT.ToString());
            strsql.Append(" AND omp.pk_id = " + mp.CodigoMPMov.ToString());
            strsql.Append(" AND omp.fk_ordemproducao = " + codigoOP.ToString());
            var cursor = ObtenhaComando(strsql.ToString()).ObtenhaCursor();

            return cursor.Proximo();
        }
        /// <summary>
        /// Never returns null. When no row has this key, a blank MateriaPrima comes back, so
        /// callers detect a miss by its fields, for example a CodigoMPMov never set.
        /// </summary>
        public IMateriaPrima ObterMateriaPrimaOrdemProducaoPorCodigo(long codigoMP)
        {
            StringBuilder strsql = new StringBuilder();
            IMateriaPrima retorno = new MateriaPrima();

            strsql.Append("select omp.pk_id, omp.fk_materiaprima as codigo_mp, mp.fk_produto, pd.descricao as nome, mp.codigo_personalizado, omp.quantidade, ");
            // When no secondary unit matches the product and unit, fator_conversao falls back to
            // 1.
            strsql.Append(" omp.fk_unidade, un.descricao as nome_unidade, un.unidade AS sigla, coalesce(US.fator_conversao, 1) as fator_conversao, ");
            strsql.Append(" ct.pk_id as fk_centrotrabalho, omp.status, omp.custo_unitario, omp.custo_total, ");
            // A machine link wins over a workstation link. With neither, codigo_componente is 0
            // and nome_componente is '', which later makes Criar and Editar skip the link step.
            // The names 'Máquina' and 'Estação Trabalho' match the strings the save path compares
            // against.
            strsql.Append(" CASE WHEN engmpmaq.fk_op_mp is not null THEN engmpmaq.fk_op_maquina ");
            strsql.Append(" WHEN engmpet.fk_op_mp is not null THEN engmpet.fk_op_estacao_trabalho ELSE ");
            strsql.Append(" 0 END as codigo_componente, ");
            strsql.Append(" CASE WHEN engmpmaq.fk_op_mp is not null THEN 'Máquina' ");
            strsql.Append(" WHEN engmpet.fk_op_mp is not null THEN 'Estação Trabalho' ELSE ");
            strsql.Append(" '' END as nome_componente ");
            strsql.Append(" FROM tb_chf_op_materia_prima omp");
            strsql.Append(" INNER JOIN tb_chf_op_centro_trabalho oct ON oct.pk_id = omp.fk_centrotrabalho ");
            strsql.Append(" INNER JOIN tb_pcp_centro_trabalho ct ON ct.pk_id = oct.fk_centrotrabalho ");
            strsql.Append(" INNER JOIN tb_pcp_materia_prima mp ON mp.pk_id = omp.fk_materiaprima ");
            strsql.Append(" INNER JOIN produto pd ON pd.codigo = mp.fk_produto ");
            strsql.Append(" LEFT JOIN tb_chf_op_mp_maquina engmpmaq ON engmpmaq.fk_op_mp = omp.pk_id ");
            strsql.Append(" LEFT JOIN tb_chf_op_mp_estacao_trabalho engmpet ON engmpet.fk_op_mp = omp.pk_id ");
            strsql.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = mp.fk_produto and ruc.fk_unidade_secundaria = omp.fk_unidade ");
            strsql.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            strsql.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = omp.fk_unidade ");
            strsql.Append(" WHERE omp.pk_id = " + codigoMP.ToString());

            var cursor = ObtenhaComando(strsql.ToString()).ObtenhaCursor();
            // Only the first row is read. ExisteProximo guards the read, and Proximo moves onto
            // the row before PreencherDominioProblema uses it.
            if (cursor.ExisteProximo())
            {
                cursor.Proximo();
                retorno = PreencherDominioProblema(cursor);
            }

            return retorno;
        }
        public List<IMateriaPrima> ObterListaMateriaPrimaOrdemProducaoPorCT(long codigoCT)
        {
            StringBuilder strsql = new StringBuilder();
            List<IMateriaPrima> retorno = new List<IMateriaPrima>();

            // Unlike the single-row query, this one joins produto directly on omp.fk_materiaprima
            // and reports that same value as both codigo_mp and fk_produto.
            strsql.Append("select omp.pk_id, omp.fk_materiaprima as codigo_mp, omp.fk_materiaprima as fk_produto, pd.descricao as nome, omp.quantidade, ");
            strsql.Append(" omp.fk_unidade, un.descricao as nome_unidade, un.unidade AS sigla, coalesce(US.fator_conversao, 1) as fator_conversao, ");
            strsql.Append(" ct.pk_id as fk_centrotrabalho, omp.status, ");
            // With CustosAtualizados the costs come from the product price. For example,
            // quantidade 4 and pd.custo 2.5 give custo_unitario 2.5 and custo_total 10, whatever
            // is stored on the row.
            strsql.Append(CustosAtualizados ? "pd.custo as custo_unitario, (omp.quantidade * pd.custo) as custo_total, " : "omp.custo_unitario, omp.custo_total, ");
            strsql.Append(" CASE WHEN engmpmaq.fk_op_mp is not null THEN engmpmaq.fk_op_maquina ");
            strsql.Append(" WHEN engmpet.fk_op_mp is not null THEN engmpet.fk_op_estacao_trabalho ELSE ");
            strsql.Append(" 0 END as codigo_componente, ");
            strsql.Append(" CASE WHEN engmpmaq.fk_op_mp is not null THEN 'Máquina' ");
            strsql.Append(" WHEN engmpet.fk_op_mp is not null THEN 'Estação Trabalho' ELSE ");
            strsql.Append(" '' END as nome_componente ");
            strsql.Append(" FROM tb_chf_op_materia_prima omp");
            strsql.Append(" INNER JOIN tb_chf_op_centro_trabalho oct ON oct.pk_id = omp.fk_centrotrabalho ");
            strsql.Append(" INNER JOIN tb_pcp_centro_trabalho ct ON ct.pk_id = oct.fk_centrotrabalho ");
            strsql.Append(" INNER JOIN produto pd ON pd.codigo = omp.fk_materiaprima ");
            strsql.Append(" LEFT JOIN tb_chf_op_mp_maquina engmpmaq ON engmpmaq.fk_op_mp = omp.pk_id ");
            strsql.Append(" LEFT JOIN tb_chf_op_mp_estacao_trabalho engmpet ON engmpet.fk_op_mp = omp.pk_id ");
            strsql.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = omp.fk_materiaprima and ruc.fk_unidade_secundaria = omp.fk_unidade ");
            strsql.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            strsql.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = omp.fk_unidade ");
            strsql.Append(" WHERE omp.fk_centrotrabalho = " + codigoCT.ToString());
            strsql.Append(" ORDER BY omp.pk_id ASC ");

            var cursor = ObtenhaComando(strsql.ToString()).ObtenhaCursor();

            while (cursor.Proximo())
                retorno.Add(PreencherDominioProblema(cursor));

            return retorno;
        }

        /// <summary>
        /// Both read queries must expose these aliases. MPAlternativas always starts here as a new
        /// empty list, and nothing in this mapper fills it.
        /// </summary>
        protected override IMateriaPrima PreencherDominioProblema(ICursor cursor)
        {
            IMateriaPrima retorno = new MateriaPrima()
            {
                Codigo = cursor.ObtenhaString("codigo_mp"),
                CodigoMPMov = cursor.ObtenhaLongo("pk_id"),
                CodigoVinculoCT = cursor.ObtenhaLongo("fk_centrotrabalho"),
                Nome = cursor.ObtenhaString("nome"),
                UnidadeProducao = new UnidadeMedida()
                {
                    Codigo = cursor.ObtenhaLongo("fk_unidade"),
                    Nome = cursor.ObtenhaString("nome_unidade"),
                    FatorConversao = cursor.ObtenhaDecimal("fator_conversao"),
                    Sigla = cursor.ObtenhaString("sigla")
                },
                Quantidade = cursor.ObtenhaDecimal("quantidade"),
                Status = (EStatus)cursor.ObtenhaInteiro("status"),
                MPAlternativas = new List<IMateriaPrima>(),
                CustoUnitario = cursor.ObtenhaDecimal("custo_unitario"),
                CustoTotal = cursor.ObtenhaDecimal("custo_total"),
                TipoComponenteVinculo = cursor.ObtenhaString("nome_componente"),
                CodigoVinculoComponente = cursor.ObtenhaLongo("codigo_componente")
            };

            return retorno;
        }
        #endregion

        /// <summary>
        /// Removes the machine and workstation links first, so no link row keeps referring to the
        /// raw material row, and then deletes the row by its key through DestruirRegistro. The link
        /// deletes are not wrapped in a try, so their errors reach the caller.
        /// </summary>
        public Retorno Destruir(long Codigo)
        {
            /* Remover todos os vinculos com os componentes */
            ObtenhaComando("DELETE FROM tb_chf_op_mp_maquina WHERE fk_op_mp = " + Codigo.ToString()).Execute();
            ObtenhaComando("DELETE FROM tb_chf_op_mp_estacao_trabalho WHERE fk_op_mp = " + Codigo.ToString()).Execute();

            Retorno retorno = DestruirRegistro(Codigo);

            if (retorno.Status)
                retorno.Mensagem = "Matéria Prima excluida!";
            else
                retorno.Mensagem = "Não foi possível excluir a MP!" + retorno.Mensagem;

            return retorno;
        }

        /// <summary>
        /// Sets the status of one raw material row. Without Cancelamento the value is narrowed to
        /// two states: FINALIZADO stays FINALIZADO and any other status is stored as INICIADO. With
        /// Cancelamento the given status is stored as passed. The result is true only if a row was
        /// updated; an exception returns its message with status false.
        /// </summary>
        public Retorno AtualizarStatusOperacao(EStatus status, long codigoMP, bool Cancelamento = false)
        {
            int valor;

            if (Cancelamento)
                valor = (int)status;
            else
                valor = status == EStatus.FINALIZADO ? (int)EStatus.FINALIZADO : (int)EStatus.INICIADO;

            StringBuilder stSql = new StringBuilder();
            stSql.AppendLine("UPDATE tb_chf_op_materia_prima SET status = " + valor.ToString() + " ");
            stSql.AppendLine(" WHERE pk_id = " + codigoMP.ToString());
            try
            {
                int resultado = ObtenhaComando(stSql.ToString()).Execute();

                return new Retorno() { Status = resultado > 0 };
            }
            catch (Exception ex)
            {
                return new Retorno() { Status = false, Mensagem = ex.Message };
            }
        }
        /// <summary>
        /// Delegates to Destruir with no extra work.
        /// </summary>
        public Retorno ExcluirOPMP(long Codigo)
        {
            return Destruir(Codigo);
        }
    }
}
