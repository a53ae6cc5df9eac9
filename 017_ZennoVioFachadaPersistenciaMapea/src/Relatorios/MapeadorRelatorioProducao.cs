/*
 * Builds and runs two PostgreSQL production reports over production orders and their time, labour,
 * machine, station and material records, then maps the cursor rows into report DTOs. Both public
 * report methods follow the same path: ObterFiltros turns the caller's filter list into a WHERE
 * fragment with @filtroN placeholders, the two-argument ObtenhaComando binds each filter value to
 * the matching placeholder, and a fill method reads the cursor columns by alias. The fragment and
 * the bindings are both built from the same list by index, so they must stay in step. The class
 * keeps no state between calls; each report is built, run and read within one method call.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Relatórios;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Relatorios
{
    /// <summary>
    /// Holds no fields. Each report method builds its SQL, binds the filters and reads the cursor
    /// in one call, so calls don't affect each other.
    /// </summary>
    class MapeadorRelatorioProducao : MapeadorCRUD<MapeadorRelatorioProducao>
    {
        #region métodos protegidos

        protected override MapeadorRelatorioProducao PreencherDominioProblema(ICursor cursor)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Serviços Críticos

        public override SabreFramework.DominioProblema.Retorno Criar(MapeadorRelatorioProducao objeto)
        {
            throw new NotImplementedException();
        }

        public override SabreFramework.DominioProblema.Retorno Editar(MapeadorRelatorioProducao objeto)
        {            
            throw new NotImplementedException();
        }       

        #endregion        

        #region relatório custos de produção por op

        /// <summary>
        /// Returns a list holding one DTO whose Itens has one row per production order, or an empty
        /// list if any exception is thrown while running or reading the query. The column aliases
        /// in the outermost select must match the names read in
        /// PreencheDTOCustosProducaoPorOPItens.
        /// </summary>
        public List<DTORelatorioCustosPorOP> ObterDadosCustosPorOP(List<FiltroRelatorio> filtros)
        {
            StringBuilder SQL = new StringBuilder();
            // This single DTO is filled and wrapped in a list at the end. If the cursor reports no
            // row, it is returned with Itens as the DTO's own constructor leaves it.
            DTORelatorioCustosPorOP result = new DTORelatorioCustosPorOP();
            
            
            // Outermost level. It sums the per-component columns from the level below so that each
            // order ends up as one row. Each component column is non-zero in only one of the rows
            // being summed, so the sum picks that value.
            SQL.AppendLine(" select data_op, numero_op, codigo_produto, nome_produto, qtde_produzir, status as status_ordem,  ");
            // The hour totals become PostgreSQL intervals here, so tempo_gasto and tempo_planejado
            // come back as interval text and are read as strings. For example, 2.5 hours gives
            // 02:30:00.
            SQL.AppendLine(" (select interval '1 hour' * sum(tempo_gasto)) as tempo_gasto,  ");
            SQL.AppendLine(" (select interval '1 hour' * sum(tempo_planejado)) as tempo_planejado, ");
            SQL.AppendLine(" sum(mao_de_obra)as  mao_de_obra,  ");
            SQL.AppendLine(" sum(mao_de_obra_planejada) as mao_de_obra_planejada, ");
            SQL.AppendLine(" sum(maquinas_estacoes)as maquinas_estacoes,  ");
            SQL.AppendLine(" sum(maquinas_estacoes_planejado)as maquinas_estacoes_planejado,  ");
            SQL.AppendLine(" sum(insumos) as insumos,  ");
            SQL.AppendLine(" sum(insumos_planejado) as insumos_planejado,  ");
            SQL.AppendLine(" sum(produzido) as produzido ");
            SQL.AppendLine(" from ( ");
            // Second level. For each order and component, the CASE expressions send the summed
            // values into the column for that component and put 0 in the others. PRODUCAO and
            // PRODUZIDO use quantity (hours or produced units), while the other components use
            // cost.
            SQL.AppendLine(" select data_op, numero_op, codigo_produto, nome_produto, qtde_produzir, status, sum(qtde_planejada) as qtde_planejada, ");
            // For PRODUCAO rows, quantidade is hours worked and qtde_planejada is planned hours,
            // so they are written out as time columns and never as cost.
            SQL.AppendLine(" case when componente = 'PRODUCAO' then sum(quantidade) else 0 end as tempo_gasto, ");
            SQL.AppendLine(" case when componente = 'PRODUCAO' then sum(qtde_planejada) else 0 end as tempo_planejado, ");
            SQL.AppendLine(" case when componente = 'MAO DE OBRA' then sum(custo) else 0 end as mao_de_obra, ");
            SQL.AppendLine(" case when componente = 'MAO DE OBRA' then sum(custo_planejado) else 0 end as mao_de_obra_planejada, ");
            SQL.AppendLine(" case when componente = 'MAQUINAS E ESTACOES' then sum(custo) else 0 end as maquinas_estacoes, ");
            SQL.AppendLine(" case when componente = 'MAQUINAS E ESTACOES' then sum(custo_planejado) else 0 end as maquinas_estacoes_planejado, ");
            SQL.AppendLine(" case when componente = 'INSUMOS' then sum(custo) else 0 end as insumos, ");
            SQL.AppendLine(" case when componente = 'INSUMOS' then sum(custo_planejado) else 0 end as insumos_planejado, ");
            SQL.AppendLine(" case when componente = 'PRODUZIDO' then sum(quantidade) else 0 end as produzido ");
            SQL.AppendLine(" from ( ");
            // Third level. It joins the per-item rows to the order and its finished product, and
            // sums them per order and component. The order's quantity to produce is its quantity
            // times its load quantity, rounded to 4 places. For example, 10 × 2.5 gives 25.0000.
            SQL.AppendLine(" 	select op.data_criacao as data_op, op.numero as numero_op, op.fk_pcp_produtoacabado as codigo_produto ,p.descricao as nome_produto, op.status, ");
            SQL.AppendLine(" 	round(cast(op.quantidade * op.quantidade_carga as numeric), 4) as qtde_produzir,  componente,   ");
            // Actual cost is scaled from the planned cost by actual versus planned quantity, and a
            // planned quantity of 0 is treated as 1 to avoid division by zero. For example,
            // planned 2 h costing 100 with 3 h worked gives 100 / 2 × 3 = 150. With planned
            // quantity 0 the cost becomes custo_previsto × quantidade.
            SQL.AppendLine(" 	sum(tab_custos.quantidade) as quantidade, sum((custo_previsto / (case when quantidade_prevista = 0 then 1 else quantidade_prevista end)) *  tab_custos.quantidade) as custo, sum(quantidade_prevista)as qtde_planejada, sum(custo_previsto) as custo_planejado  ");
            SQL.AppendLine(" 	from ( ");
            // Time branch. It converts the summed interval to decimal hours through its epoch
            // seconds divided by 3600. For example, an interval of 9000 s gives 2.5. If no finish
            // was recorded the interval is null, and coalesce turns that into 0 hours.
            SQL.AppendLine(" 		select codigo_op, componente, codigo_componente, nome_componente, coalesce((extract (epoch from tempo_gasto) / 3600), 0) as quantidade,  quantidade_prevista, custo_previsto  ");
            SQL.AppendLine(" 			from (  ");
            SQL.AppendLine(" 			select codigo_op, componente, codigo_componente as codigo_componente, nome_componente,  ");
            // Date and time columns are joined into text and cast to timestamp, so each start and
            // finish value must parse as a PostgreSQL timestamp. If either side is null the
            // difference is null.
            SQL.AppendLine(" 			sum(cast(data_conclusao || ' '|| hora_conclusao as timestamp) - cast(data_inicio || ' '|| hora_inicio as timestamp)) as tempo_gasto,   ");
            // Planned time is read as fixed-position text: characters 1–4 are hours, 6–7 are
            // minutes and 9–10 are seconds, and the total is converted to hours. For example,
            // '0001:30:00' gives (3600 + 1800 + 0) / 3600 = 1.5.
            SQL.AppendLine(" 			sum(((cast(substring(tempo_previsto,1, 4) as float8)*60*60) + cast(substring(tempo_previsto, 6,2) as float8)*60 + cast(substring(tempo_previsto, 9, 2) as float8))/3600) as quantidade_prevista, sum(custo_previsto) as custo_previsto  ");
            SQL.AppendLine(" 				from (    ");
            // Each record below gives either a start (date and time filled, finish null) or a
            // finish (the reverse). Grouping by component identity, planned time and planned cost,
            // and taking max, merges the start and finish into one row. If a group has several
            // starts or finishes, only the latest of each is kept.
            SQL.AppendLine(" 				select codigo_op, componente, codigo_componente, nome_componente, max(data_apt_inicial) as data_inicio, max(hora_apt_inicial) as hora_inicio,  ");
            SQL.AppendLine(" 					max(data_apt_final) as data_conclusao, max(hora_apt_final) as hora_conclusao, tempo_previsto, custo_previsto  ");
            SQL.AppendLine(" 					from(   ");
            // Each resource type appears twice in the union, once for records with status_operacao
            // 1 (which fill the start columns) and once for records with status_operacao 2 (which
            // fill the finish columns). Both copies must keep the same grouping values so that max
            // can pair them.
            SQL.AppendLine(" 						select 'PRODUCAO' as componente, ordem.pk_id  as codigo_componente, ordem.numero  as nome_componente,ap.fk_ordemproducao as codigo_op, ap.data_apontamento as data_apt_inicial,  ");
            // PRODUCAO rows carry the order's production time as planned time and 0 as planned
            // cost, so they add only hours and never cost.
            SQL.AppendLine(" 						null as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status, ordem.tempo_producao as tempo_previsto, 0 as custo_previsto  ");
            SQL.AppendLine(" 						from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 						inner join tb_chf_apontamento_producao aptp on aptp.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 						inner join tb_chf_ordem_producao ordem on ordem.pk_id = ap.fk_ordemproducao   ");
            SQL.AppendLine(" 						where aptp.status_operacao = 1  ");
            SQL.AppendLine(" 					union all  ");
            SQL.AppendLine(" 						select 'PRODUCAO' as componente, ordem.pk_id  as codigo_componente,ordem.numero as nome_componente, ap.fk_ordemproducao as codigo_op, null as data_apt_inicial,  ");
            SQL.AppendLine(" 						ap.data_apontamento as data_apt_final, null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, ordem.tempo_producao  as tempo_previsto, 0 as custo_previsto  ");
            SQL.AppendLine(" 						from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 						inner join tb_chf_apontamento_producao tcap on tcap.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 						inner join tb_chf_ordem_producao ordem on ordem.pk_id = ap.fk_ordemproducao    ");
            SQL.AppendLine(" 						where tcap.status_operacao  = 2  ");
            SQL.AppendLine(" 					union all  ");
            // Work-centre time is reported under MAQUINAS E ESTACOES, with the work centre's
            // planned time and operation cost as the planned values.
            SQL.AppendLine(" 						select 'MAQUINAS E ESTACOES' as componente, act.fk_centrotrabalho as codigo_componente, ct.nome as nome_componente,ap.fk_ordemproducao as codigo_op, ap.data_apontamento as data_apt_inicial,  ");
            SQL.AppendLine(" 						null as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status, opct.tempo as tempo_previsto, opct.custo_operacao as custo_previsto  ");
            SQL.AppendLine(" 						from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 						inner join tb_chf_apontamento_centrotrabalho act on act.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 						inner join tb_chf_op_centro_trabalho opct on opct.pk_id = act.fk_centrotrabalho  ");
            SQL.AppendLine(" 						inner join tb_pcp_centro_trabalho ct on ct.pk_id = opct.fk_centrotrabalho   ");
            SQL.AppendLine(" 						where act.status_operacao = 1  ");
            SQL.AppendLine(" 					union all  ");
            SQL.AppendLine(" 						select 'MAQUINAS E ESTACOES' as componente, act.fk_centrotrabalho as codigo_componente,ct.nome as nome_componente, ap.fk_ordemproducao as codigo_op, null as data_apt_inicial,  ");
            SQL.AppendLine(" 						ap.data_apontamento as data_apt_final, null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, opct.tempo as tempo_previsto, opct.custo_operacao as custo_previsto  ");
            SQL.AppendLine(" 						from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 						inner join tb_chf_apontamento_centrotrabalho act on act.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 						inner join tb_chf_op_centro_trabalho opct on opct.pk_id = act.fk_centrotrabalho  ");
            SQL.AppendLine(" 						inner join tb_pcp_centro_trabalho ct on ct.pk_id = opct.fk_centrotrabalho  ");
            SQL.AppendLine(" 						where act.status_operacao = 2  ");
            SQL.AppendLine(" 					union all  ");
            // Labour tied directly to a work centre. The operator is the component, and the work
            // centre's planned time is paired with the labour cost.
            SQL.AppendLine(" 						select 'MAO DE OBRA' as componente, o.pk_id as codigo_componente, o.nome as nome_componente,ap.fk_ordemproducao as codigo_op, ap.data_apontamento as data_apt_inicial,    ");
            SQL.AppendLine(" 						null as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status , tpct.tempo  as tempo_previsto, mo.custo_mao_obra as custo_previsto   ");
            SQL.AppendLine(" 						from tb_chf_apontamento ap   ");
            SQL.AppendLine(" 						inner join tb_chf_apontamento_centrotrabalho tcac  on tcac.fk_apontamento = ap.pk_id    ");
            SQL.AppendLine(" 						inner join tb_chf_op_centro_trabalho tpct on tpct.pk_id = tcac.fk_centrotrabalho    ");
            SQL.AppendLine(" 						inner join tb_chf_op_mao_obra mo on tpct.pk_id  = mo.fk_centrotrabalho    ");
            SQL.AppendLine(" 						inner join tb_pcp_operador o on o.pk_id = mo.fk_operador  ");
            SQL.AppendLine(" 						where tcac.status_operacao = 1  ");
            // Labour entries also linked to a station or a machine are left out here, because the
            // station and machine labour branches below pick them up through those link tables.
            // Without this exclusion the same labour would be counted twice.
            SQL.AppendLine(" 			            and mo.pk_id not in (select fk_op_mao_obra from tb_chf_op_mao_obra_estacao_trabalho)  ");
            SQL.AppendLine(" 			            and mo.pk_id not in (select fk_op_mao_obra from tb_chf_op_mao_obra_maquina)  ");
            SQL.AppendLine(" 					union all   ");
            SQL.AppendLine(" 						select 'MAO DE OBRA' as componente, o.pk_id as codigo_componente, o.nome as nome_componente,ap.fk_ordemproducao as codigo_op, null as data_apt_inicial, ap.data_apontamento as data_apt_final,     ");
            SQL.AppendLine(" 						null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, tpct.tempo as tempo_previsto, mo.custo_mao_obra as custo_previsto   ");
            SQL.AppendLine(" 						from tb_chf_apontamento ap   ");
            SQL.AppendLine(" 						inner join tb_chf_apontamento_centrotrabalho tcac  on tcac.fk_apontamento = ap.pk_id    ");
            SQL.AppendLine(" 						inner join tb_chf_op_centro_trabalho tpct on tpct.pk_id = tcac.fk_centrotrabalho    ");
            SQL.AppendLine(" 						inner join tb_chf_op_mao_obra mo on tpct.pk_id  = mo.fk_centrotrabalho    ");
            SQL.AppendLine(" 						inner join tb_pcp_operador o on o.pk_id = mo.fk_operador  ");
            SQL.AppendLine(" 						where tcac.status_operacao = 2  ");
            SQL.AppendLine(" 			             and mo.pk_id not in (select fk_op_mao_obra from tb_chf_op_mao_obra_estacao_trabalho)  ");
            SQL.AppendLine(" 			             and mo.pk_id not in (select fk_op_mao_obra from tb_chf_op_mao_obra_maquina)  ");
            SQL.AppendLine(" 					union all  ");
            // Workstation time, also grouped under MAQUINAS E ESTACOES, using the station's
            // planned time and operation cost.
            SQL.AppendLine(" 						select 'MAQUINAS E ESTACOES' as componente, aet.fk_estacaotrabalho as codigo_componente, et.nome as nome_componente,ap.fk_ordemproducao as codigo_op, ap.data_apontamento as data_apt_inicial,  ");
            SQL.AppendLine(" 						null as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status, opet.tempo as tempo_previsto, opet.custo_operacao as custo_previsto  ");
            SQL.AppendLine(" 						from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 						inner join tb_chf_apontamento_estacaotrabalho aet  on aet.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 						inner join tb_chf_op_estacao_trabalho opet on opet.pk_id = aet.fk_estacaotrabalho  ");
            SQL.AppendLine(" 						inner join tb_pcp_estacao_trabalho et on et.pk_id = opet.fk_estacaotrabalho  ");
            SQL.AppendLine(" 						where aet.status_operacao = 1  ");
            SQL.AppendLine(" 					union all  ");
            SQL.AppendLine(" 						select 'MAQUINAS E ESTACOES' as componente, aet.fk_estacaotrabalho as codigo_componente, et.nome as nome_componente,ap.fk_ordemproducao as codigo_op, null as data_apt_inicial,  ");
            SQL.AppendLine(" 						ap.data_apontamento as data_apt_final, null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, opet.tempo as tempo_previsto, opet.custo_operacao as custo_previsto  ");
            SQL.AppendLine(" 						from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 						inner join tb_chf_apontamento_estacaotrabalho aet on aet.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 						inner join tb_chf_op_estacao_trabalho opet on opet.pk_id = aet.fk_estacaotrabalho  ");
            SQL.AppendLine(" 						inner join tb_pcp_estacao_trabalho et on et.pk_id = opet.fk_estacaotrabalho  ");
            SQL.AppendLine(" 						where aet.status_operacao = 2  ");
            SQL.AppendLine(" 					union all  ");
            // Labour linked to a workstation, reached through the station link table and costed
            // with the station's planned time.
            SQL.AppendLine(" 						select 'MAO DE OBRA' as componente, o.pk_id as codigo_componente, o.nome as nome_componente,ap.fk_ordemproducao as codigo_op, ap.data_apontamento as data_apt_inicial,  ");
            SQL.AppendLine(" 						null as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status, opet.tempo as tempo_previsto, mo.custo_mao_obra as custo_previsto   ");
            SQL.AppendLine(" 						from tb_chf_apontamento ap   ");
            SQL.AppendLine(" 						inner join tb_chf_apontamento_estacaotrabalho aet  on aet.fk_apontamento = ap.pk_id   ");
            SQL.AppendLine(" 						inner join tb_chf_op_estacao_trabalho opet on opet.pk_id = aet.fk_estacaotrabalho    ");
            SQL.AppendLine(" 			             inner join tb_chf_op_mao_obra_estacao_trabalho moet on moet.fk_op_estacao_trabalho = opet.pk_id ");
            SQL.AppendLine(" 			             inner join tb_chf_op_mao_obra mo on moet.fk_op_mao_obra = mo.pk_id  ");
            SQL.AppendLine(" 			             inner join tb_pcp_operador o on o.pk_id = mo.fk_operador ");
            SQL.AppendLine(" 						inner join tb_pcp_estacao_trabalho et on et.pk_id = opet.fk_estacaotrabalho  ");
            SQL.AppendLine(" 						where aet.status_operacao = 1  ");
            SQL.AppendLine(" 					union all  ");
            SQL.AppendLine(" 						select 'MAO DE OBRA' as componente, o.pk_id as codigo_componente, o.nome as nome_componente,ap.fk_ordemproducao as codigo_op, null as data_apt_inicial,  ");
            SQL.AppendLine(" 						ap.data_apontamento as data_apt_final, null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, opet.tempo as tempo_previsto, mo.custo_mao_obra  as custo_previsto   ");
            SQL.AppendLine(" 						from tb_chf_apontamento ap   ");
            SQL.AppendLine(" 						inner join tb_chf_apontamento_estacaotrabalho aet on aet.fk_apontamento = ap.pk_id   ");
            SQL.AppendLine(" 						inner join tb_chf_op_estacao_trabalho opet on opet.pk_id = aet.fk_estacaotrabalho   ");
            SQL.AppendLine(" 			             inner join tb_chf_op_mao_obra_estacao_trabalho moet on moet.fk_op_estacao_trabalho = opet.pk_id ");
            SQL.AppendLine(" 			             inner join tb_chf_op_mao_obra mo on moet.fk_op_mao_obra = mo.pk_id  ");
            SQL.AppendLine(" 			             inner join tb_pcp_operador o on o.pk_id = mo.fk_operador ");
            SQL.AppendLine(" 						inner join tb_pcp_estacao_trabalho et on et.pk_id = opet.fk_estacaotrabalho   ");
            SQL.AppendLine(" 						where aet.status_operacao = 2  ");
            SQL.AppendLine(" 					union all   ");
            // Machine time under MAQUINAS E ESTACOES, with the machine's planned time and
            // operation cost.
            SQL.AppendLine(" 						select 'MAQUINAS E ESTACOES' as componente, am.fk_maquina  as codigo_componente, m.nome as nome_componente,ap.fk_ordemproducao as codigo_op, ap.data_apontamento as data_apt_inicial,  ");
            SQL.AppendLine(" 						null as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status , opm.tempo as tempo_previsto, opm.custo_operacao as custo_previsto  ");
            SQL.AppendLine(" 						from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 						inner join tb_chf_apontamento_maquina am on am.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 						inner join tb_chf_op_maquina opm on opm.pk_id = am.fk_maquina  ");
            SQL.AppendLine(" 						inner join tb_pcp_maquina m on m.pk_id = opm.fk_maquina  ");
            SQL.AppendLine(" 						where am.status_operacao = 1  ");
            SQL.AppendLine(" 					union all  ");
            SQL.AppendLine(" 						select 'MAQUINAS E ESTACOES' as componente, am.fk_maquina  as codigo_componente, m.nome as nome_componente,ap.fk_ordemproducao as codigo_op, null as data_apt_inicial, ap.data_apontamento as data_apt_final,  ");
            SQL.AppendLine(" 						null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, opm.tempo as tempo_previsto, opm.custo_operacao as custo_previsto  ");
            SQL.AppendLine(" 						from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 						inner join tb_chf_apontamento_maquina am on am.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 						inner join tb_chf_op_maquina opm on opm.pk_id = am.fk_maquina  ");
            SQL.AppendLine(" 						inner join tb_pcp_maquina m on m.pk_id = opm.fk_maquina  ");
            SQL.AppendLine(" 				        where am.status_operacao = 2  ");
            SQL.AppendLine(" 					union all  ");
            // Labour linked to a machine through the machine link table, using the machine's
            // planned time.
            SQL.AppendLine(" 						select 'MAO DE OBRA' as componente, o.pk_id as codigo_componente, o.nome as nome_componente,ap.fk_ordemproducao as codigo_op, ap.data_apontamento as data_apt_inicial,   ");
            SQL.AppendLine(" 						null as data_apt_final, ap.hora_apontamento as hora_apt_inicial, null as hora_apt_final, 0 as status , opm.tempo as tempo_previsto, mo.custo_mao_obra as custo_previsto  ");
            SQL.AppendLine(" 						from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 						inner join tb_chf_apontamento_maquina am on am.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 						inner join tb_chf_op_maquina opm on opm.pk_id = am.fk_maquina  ");
            SQL.AppendLine(" 						inner join tb_pcp_maquina m on m.pk_id = opm.fk_maquina  ");
            SQL.AppendLine(" 			             inner join tb_chf_op_mao_obra_maquina mom on mom.fk_op_maquina = opm.pk_id ");
            SQL.AppendLine(" 			             inner join tb_chf_op_mao_obra mo on mom.fk_op_mao_obra = mo.pk_id  ");
            SQL.AppendLine(" 			             inner join tb_pcp_operador o on o.pk_id = mo.fk_operador ");
            SQL.AppendLine(" 						where am.status_operacao = 1  ");
            SQL.AppendLine(" 					union all  ");
            SQL.AppendLine(" 						select 'MAO DE OBRA' as componente, o.pk_id as codigo_componente, o.nome as nome_componente,ap.fk_ordemproducao as codigo_op, null as data_apt_inicial, ap.data_apontamento as data_apt_final,    ");
            SQL.AppendLine(" 						null as hora_apt_inicial, ap.hora_apontamento as hora_apt_final, 1 as status, opm.tempo as tempo_previsto, mo.custo_mao_obra as custo_previsto  ");
            SQL.AppendLine(" 						from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 						inner join tb_chf_apontamento_maquina am on am.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 						inner join tb_chf_op_maquina opm on opm.pk_id = am.fk_maquina  ");
            SQL.AppendLine(" 						inner join tb_pcp_maquina m on m.pk_id = opm.fk_maquina  ");
            SQL.AppendLine(" 			             inner join tb_chf_op_mao_obra_maquina mom on mom.fk_op_maquina = opm.pk_id ");
            SQL.AppendLine(" 			             inner join tb_chf_op_mao_obra mo on mom.fk_op_mao_obra = mo.pk_id  ");
            SQL.AppendLine(" 			             inner join tb_pcp_operador o on o.pk_id = mo.fk_operador ");
            SQL.AppendLine(" 						where am.status_operacao = 2  ");
            SQL.AppendLine(" 						) as tab_itemcomponentes  ");
            // Merges each start row with its finish row, as described above; the enclosing group
            // then sums the merged intervals.
            SQL.AppendLine(" 				group by codigo_op, componente, codigo_componente , nome_componente, tempo_previsto, custo_previsto) as tab_groupcomp  ");
            SQL.AppendLine(" 			 group by codigo_op, componente, codigo_componente, nome_componente, tempo_previsto, custo_previsto) as tab_custoscomponentes  ");
            SQL.AppendLine(" 		 union all  ");
            // Material and output branch. These rows already carry quantities instead of time
            // intervals, so they are unioned in after the time branch has been converted to hours.
            SQL.AppendLine(" 		 	select codigo_op, componente , codigo_componente , nome_componente , quantidade , quantidade_prevista, custo_previsto  ");
            SQL.AppendLine(" 		 	from (  ");
            SQL.AppendLine(" 		 		select 'INSUMOS' as componente, amp.fk_materia_prima  as codigo_componente, pd.descricao  as nome_componente, ap.fk_ordemproducao as codigo_op, ");
            // Planned cost is unit cost times planned quantity, with a quantity of 0 or less
            // treated as 1. For example, 2.50 × 4 = 10.00. The actual quantity comes from the
            // production record's quantity.
            SQL.AppendLine(" 					approd.quantidade as quantidade, opmp.quantidade as quantidade_prevista, (opmp.custo_unitario * case when opmp.quantidade > 0 then opmp.quantidade else 1 end) as custo_previsto  ");
            SQL.AppendLine(" 					from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 					inner join tb_chf_apontamento_produto approd on approd.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 					inner join tb_chf_apontamento_materia_prima amp on amp.fk_apontamentoproduto = approd.pk_id  ");
            SQL.AppendLine(" 					inner join tb_chf_op_materia_prima opmp on opmp.pk_id = amp.fk_materia_prima  ");
            SQL.AppendLine(" 					inner join produto pd on pd.codigo = opmp.fk_materiaprima  ");
            // Only product records with status_operacao below 4 count toward materials and output.
            SQL.AppendLine(" 				where approd.status_operacao < 4  ");
            SQL.AppendLine(" 			union all  ");
            // Intermediate products count as materials under INSUMOS, costed the same way as raw
            // materials.
            SQL.AppendLine(" 				select 'INSUMOS' as componente, api.fk_produto_intermediario  as codigo_componente, pd.descricao  as nome_componente, ap.fk_ordemproducao as codigo_op, ");
            SQL.AppendLine(" 		 			approd.quantidade as quantidade, oppi.quantidade as quantidade_prevista, (oppi.custo_unitario * case when oppi.quantidade > 0 then oppi.quantidade else 1 end) as custo_previsto   ");
            SQL.AppendLine(" 					from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 					inner join tb_chf_apontamento_produto approd on approd.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 					inner join tb_chf_apontamento_produto_intermediario api  on api.fk_apontamentoproduto = approd.pk_id  ");
            SQL.AppendLine(" 					inner join tb_chf_op_produto_intermediario oppi on oppi.pk_id = api.fk_produto_intermediario  ");
            SQL.AppendLine(" 					inner join produto pd on pd.codigo = oppi.fk_produtoacabado  ");
            SQL.AppendLine(" 				where approd.status_operacao < 4  ");
            SQL.AppendLine(" 			union all  ");
            // Scrap rows with tipo_refugo = 2 add their cost to INSUMOS like any other material.
            SQL.AppendLine(" 				select 'INSUMOS' as componente, apr.fk_refugo as codigo_componente, pd.descricao  as nome_componente, ap.fk_ordemproducao as codigo_op, ");
            SQL.AppendLine(" 		 			approd.quantidade as quantidade, opr.quantidade as quantidade_prevista, (opr.custo_unitario * case when opr.quantidade > 0 then opr.quantidade else 1 end) as custo_previsto   ");
            SQL.AppendLine(" 					from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 					inner join tb_chf_apontamento_produto approd on approd.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 					inner join tb_chf_apontamento_refugo apr on apr.fk_apontamentoproduto = approd.pk_id  ");
            SQL.AppendLine(" 					inner join tb_chf_op_refugo opr on opr.pk_id = apr.fk_refugo  ");
            SQL.AppendLine(" 					inner join produto pd on pd.codigo =opr.fk_refugo and  opr.tipo_refugo = 2  ");
            SQL.AppendLine(" 				where approd.status_operacao < 4  ");
            SQL.AppendLine(" 			union all  ");
            SQL.AppendLine(" 				select 'INSUMOS' as componente, apr.fk_refugo as codigo_componente, pd.descricao  as nome_componente, ap.fk_ordemproducao as codigo_op, ");
            // Scrap rows with tipo_refugo below 2 have their planned cost negated, so they lower
            // the INSUMOS total. For example, unit 3 × quantity 2 becomes −6.
            SQL.AppendLine(" 		 			(approd.quantidade) as quantidade, (opr.quantidade) as quantidade_prevista, ((opr.custo_unitario * case when opr.quantidade > 0 then opr.quantidade else 1 end) * (-1)) as custo_previsto   ");
            SQL.AppendLine(" 					from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 					inner join tb_chf_apontamento_produto approd on approd.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 					inner join tb_chf_apontamento_refugo apr on apr.fk_apontamentoproduto = approd.pk_id  ");
            SQL.AppendLine(" 					inner join tb_chf_op_refugo opr on opr.pk_id = apr.fk_refugo  ");
            SQL.AppendLine(" 					inner join produto pd on pd.codigo = opr.fk_refugo  and opr.tipo_refugo < 2  ");
            SQL.AppendLine(" 				where approd.status_operacao < 4  ");
            SQL.AppendLine(" 			union all  ");
            // PRODUZIDO rows sum the produced quantity per finished-product record. Planned
            // quantity is the order's quantity times its load quantity, and planned cost is the
            // product's cost times that amount, with 1 used when the amount is 0 or less.
            SQL.AppendLine(" 				select 'PRODUZIDO' as componente, appa.pk_id  as codigo_componente, pd.descricao  as nome_componente, ap.fk_ordemproducao as codigo_op, ");
            SQL.AppendLine(" 		 			sum(approd.quantidade) as quantidade, (ordem.quantidade * ordem.quantidade_carga  ) as quantidade_prevista, ((pd.custo  * case when (ordem.quantidade * ordem.quantidade_carga ) > 0 then (ordem.quantidade * ordem.quantidade_carga)  else 1 end)) as custo_previsto   ");
            SQL.AppendLine(" 					from tb_chf_apontamento ap  ");
            SQL.AppendLine(" 					inner join tb_chf_ordem_producao ordem on ordem.pk_id  = ap.fk_ordemproducao   ");
            SQL.AppendLine(" 					inner join tb_chf_apontamento_produto approd on approd.fk_apontamento = ap.pk_id  ");
            SQL.AppendLine(" 					inner join tb_chf_apontamento_produto_acabado  appa on appa.fk_apontamentoproduto = approd.pk_id  ");
            SQL.AppendLine(" 					inner join produto pd on pd.codigo = approd.fk_produto  ");
            SQL.AppendLine(" 				where approd.status_operacao < 4  ");
            SQL.AppendLine(" 				group by appa.pk_id, pd.descricao, ap.fk_ordemproducao, ordem.quantidade, ordem.quantidade_carga, pd.custo	 ");
            SQL.AppendLine(" 			) as tab_itemprodutos  ");
            // Grouping on all columns here also merges identical rows from the union above into
            // one.
            SQL.AppendLine(" 	 	group by codigo_op, componente, codigo_componente ,nome_componente , quantidade, quantidade_prevista, custo_previsto  ) as tab_custos  ");
            SQL.AppendLine(" 	 	inner join tb_chf_ordem_producao op on op.pk_id = codigo_op ");
            SQL.AppendLine(" 	 	inner join produto p on p.codigo = op.fk_pcp_produtoacabado  ");
            // The filter fragment is inserted after "and", so it must always be a valid boolean
            // expression; this is why ObterFiltros returns 1 = 1 when there are no filters. Filter
            // fields must name columns visible at this level, such as those of op, p, or the
            // tab_custos aliases.
            SQL.AppendLine(" 	where op.status <> 4 and " + ObterFiltros(filtros) + " ");
            SQL.AppendLine(" 	group by op.data_criacao, op.numero,op.pk_id , componente, op.fk_pcp_produtoacabado, p.descricao,op.status ");
            SQL.AppendLine(" 	order by  op.pk_id  asc,op.data_criacao asc, componente asc) as resultado ");
            SQL.AppendLine(" 	group by data_op, numero_op, codigo_produto, nome_produto, qtde_produzir, componente, status) as agrupamento ");
            SQL.AppendLine(" 	group by data_op, numero_op, codigo_produto, nome_produto, qtde_produzir,status_ordem ");
            // Order numbers are cast to bigint for numeric ordering, so a non-numeric numero makes
            // the query fail and the method returns an empty list.
            SQL.AppendLine(" 	order by cast(numero_op as bigint) asc, data_op asc ");
             
          
            try
            {
                // The SQL and its parameters are built from the same filter list, so each @filtroN
                // in the text has a bound value.
                ICursor cursor = ObtenhaComando(SQL.ToString(), filtros).ObtenhaCursor();

                // Itens is assigned only when the cursor reports a row. Otherwise the DTO goes
                // back with its default Itens.
                if (cursor.ExisteProximo())
                    result.Itens = PreencheDTOCustosProducaoPorOPItens(cursor);
            }
            catch (Exception e)
            {                
                return new List<DTORelatorioCustosPorOP>();
            }
            // Even without rows, the result still has one element, which sets it apart from the
            // empty list returned when an exception is thrown.
            return new List<DTORelatorioCustosPorOP>() { result };

        }

        /// <summary>
        /// Reads every remaining cursor row into an item, using the aliases of the outermost
        /// select. Decimal columns keep the summed costs and quantities, while the two time columns
        /// keep the interval text.
        /// </summary>
        private List<DTORelatorioCustosPorOPItem> PreencheDTOCustosProducaoPorOPItens(ICursor cursor)
        {
            List<DTORelatorioCustosPorOPItem> itens = new List<DTORelatorioCustosPorOPItem>();
            while (cursor.Proximo())
            {
                DTORelatorioCustosPorOPItem item = new DTORelatorioCustosPorOPItem();


                // The date is parsed and then reformatted with the current culture's short date
                // pattern, so the text depends on the thread's culture.
                item.DataOP = DateTime.Parse(cursor.ObtenhaString("data_op")).ToShortDateString();
                item.NumeroOP = cursor.ObtenhaString("numero_op");
                item.CodigoProduto = cursor.ObtenhaString("codigo_produto");
                item.NomeProduto = cursor.ObtenhaString("nome_produto");
                item.QtdeAProduzir = cursor.ObtenhaDecimal("qtde_produzir");
                item.StatusOP = cursor.ObtenhaString("status_ordem");
                // Read as strings because the query returns intervals here, not numbers.
                item.TempoGasto = cursor.ObtenhaString("tempo_gasto");
                item.TempoPlanejado = cursor.ObtenhaString("tempo_planejado");
                item.MaoDeObraConsumida = cursor.ObtenhaDecimal("mao_de_obra");
                item.MaoDeObraPlanejada = cursor.ObtenhaDecimal("mao_de_obra_planejada");
                item.CustoMaquinasEstacoesUtilizado = cursor.ObtenhaDecimal("maquinas_estacoes");
                item.CustoMaquinasEstacoesPlanejado = cursor.ObtenhaDecimal("maquinas_estacoes_planejado");
                item.CustoInsumosUtilizado = cursor.ObtenhaDecimal("insumos");
                item.CustoInsumosPlanejado = cursor.ObtenhaDecimal("insumos_planejado");
                item.QtdeProduzida = cursor.ObtenhaDecimal("produzido");

                itens.Add(item);
            }

            return itens;
        }

        private string ObterFiltros(List<FiltroRelatorio> filtros)
        {
            StringBuilder filtroWhere = new StringBuilder();

            // An empty list gives the always-true " 1 = 1 ", so that the "and" before this
            // fragment in both queries still forms valid SQL.
            if (filtros.Count == 0)
                return " 1 = 1 ";

            for (int i = 0; i < filtros.Count; i++)
            {
                FiltroRelatorio item = filtros[i];
                // Each filter gets "and" after it except the last, so the fragment never ends with
                // a dangling "and".
                filtroWhere.Append($" {item.Campo} {item.Condicao} @filtro{i} {((i + 1) < filtros.Count ? " and " : " ")}");
            }

            return filtroWhere.ToString();
        }

        private IComando ObtenhaComando(string sql, List<FiltroRelatorio> filtros)
        {
            IComando comando = ObtenhaComando(sql);
            for (int i = 0; i < filtros.Count; i++)
                comando.AdicioneParametroSemTipo("filtro" + i, filtros[i].Valor);
            return comando;
        }

        #endregion
        #region relatório producao por produto

        /// <summary>
        /// Returns one row per finished product, with the total quantity produced and the stock
        /// quantity joined from estoque, ordered by description. Any exception while running the
        /// query or reading rows gives an empty list.
        /// </summary>
        public List<DTORelatorioProducaoPorProduto> ObterDadosProducaoPorProduto(List<FiltroRelatorio> filtros)
        {
            StringBuilder SQL = new StringBuilder();
            List<DTORelatorioProducaoPorProduto> result = new List<DTORelatorioProducaoPorProduto>();

            SQL.AppendLine("	select  pd.codigo as codigo_produto, pd.descricao  as nome_produto, pd.unidade, ");
            // Stock is part of the GROUP BY, so a product with more than one stock row appears
            // once for each distinct stock quantity.
            SQL.AppendLine("	sum(approd.quantidade) as quantidade_produzida, est.quantidade as estoque");
            SQL.AppendLine("		from tb_chf_apontamento ap  ");
            SQL.AppendLine("		inner join tb_chf_ordem_producao op on op.pk_id = ap.fk_ordemproducao");
            SQL.AppendLine("		inner join tb_chf_apontamento_produto approd on approd.fk_apontamento = ap.pk_id ");
            SQL.AppendLine("		inner join tb_chf_apontamento_produto_acabado  appa on appa.fk_apontamentoproduto = approd.pk_id ");
            SQL.AppendLine("		inner join produto pd on pd.codigo = appa.fk_produto_acabado ");
            SQL.AppendLine("		inner join estoque est on est.codigo_do_produto = pd.codigo");
            // Only product records whose status_operacao is not 4 are counted. Filter fields must
            // refer to columns of ap, op, approd, appa, pd or est.
            SQL.AppendLine(" where approd.status_operacao <> 4 and " + ObterFiltros(filtros) + " ");
            SQL.AppendLine("	group by pd.codigo, pd.descricao, pd.unidade, est.quantidade");
            SQL.AppendLine("	order by pd.descricao asc");


            try
            {
                ICursor cursor = ObtenhaComando(SQL.ToString(), filtros).ObtenhaCursor();

                // Every row is mapped one by one; the list keeps the query's ordering by
                // description.
                while (cursor.Proximo())
                    result.Add(PreencheDTOProducaoPorProdutos(cursor));
            }
            catch (Exception e)
            {
                return new List<DTORelatorioProducaoPorProduto>();
            }
            return result;
        }

        /// <summary>
        /// Maps one row by alias. If any column read throws, it returns an empty DTO for that row
        /// instead of a partly filled one, and reading continues with the next row.
        /// </summary>
        private DTORelatorioProducaoPorProduto PreencheDTOProducaoPorProdutos(ICursor cursor)
        {
            DTORelatorioProducaoPorProduto producaoPorProduto = new DTORelatorioProducaoPorProduto();

            try
            {
                producaoPorProduto.CodigoProduto = cursor.ObtenhaString("codigo_produto");
                producaoPorProduto.NomeProduto = cursor.ObtenhaString("nome_produto");
                producaoPorProduto.UnidadeProduto = cursor.ObtenhaString("unidade");
                producaoPorProduto.QtdeProduzida = cursor.ObtenhaDecimal("quantidade_produzida");
                producaoPorProduto.QtdeEstoque = cursor.ObtenhaDecimal("estoque");                
            }
            catch (Exception e)
            {
                return new DTORelatorioProducaoPorProduto();
            }
            return producaoPorProduto;
        }

        #endregion
    }
}
