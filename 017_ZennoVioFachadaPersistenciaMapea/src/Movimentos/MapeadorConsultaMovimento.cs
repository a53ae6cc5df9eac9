/*
 * Runs filtered lookups over movement records. A FiltrosConsulta picks the record kind
 * (eConsulta), the column label to filter on, the comparison and the value, and these are turned
 * into one SQL SELECT and a list of RetornoConsulta rows. ObterConsulta assembles the statement
 * from three helpers: ObterCamposConsulta for the select list, ObterCampoFiltro for the filtered
 * column and ObterCriterioComCondicao for the operator and quoted value. Consultar then runs it
 * and maps each row by kind. The select lists and the row mapping must name the same columns, so
 * adding a kind means changing all four switches together.
 */
using SabreFramework.Persistencia;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.Utilitarios;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorConsultaMovimento : SabreFramework.Persistencia.ConexaoBancoDados.MapeadorAbstrato
    {
        public List<RetornoConsulta> Consultar(FiltrosConsulta filtro)
        {
            List<RetornoConsulta> lstRetorno = new List<RetornoConsulta>();
            try
            {
                // ObterConsulta returns an empty string for ApontamentoProducao and for unlisted
                // kinds. Any exception raised while running or reading is swallowed by the empty
                // catch, so the caller gets the rows read so far, possibly none.
                ICursor cursor = this.ObtenhaComando(ObterConsulta(filtro)).ObtenhaCursor();
                while (cursor.Proximo())
                {
                    // Each kind reads pk_id and a name column into Codigo and Nome as strings.
                    // OrdemProducao also reads the product code and description, while
                    // OrdemManutencao and Turno read no status, matching their select lists.
                    switch (filtro.eConsulta)
                    {
                        case EConsultaIndustria.Apontamento:
                            lstRetorno.Add(new RetornoConsulta() { Codigo = cursor.ObtenhaString("pk_id"), Nome = cursor.ObtenhaString("numero"),
                                            Adicional_1 = cursor.ObtenhaString("status") });
                            break;
                        case EConsultaIndustria.ApontamentoProducao:
                            lstRetorno.Add(new RetornoConsulta() { Codigo = cursor.ObtenhaString("pk_id"), Nome = cursor.ObtenhaString("numero"),
                                            Adicional_1 = cursor.ObtenhaString("status") });
                            break;
                        case EConsultaIndustria.Solicitacao:
                            lstRetorno.Add(new RetornoConsulta() { Codigo = cursor.ObtenhaString("pk_id"), Nome = cursor.ObtenhaString("numero"),
                                            Adicional_1 = cursor.ObtenhaString("status") });
                            break;
                        case EConsultaIndustria.LoteProducao:
                            lstRetorno.Add(new RetornoConsulta() { Codigo = cursor.ObtenhaString("pk_id"), Nome = cursor.ObtenhaString("numero"),
                                            Adicional_1 = cursor.ObtenhaString("status") });
                            break;
                        case EConsultaIndustria.OrdemProducao:
                            lstRetorno.Add(new RetornoConsulta() { Codigo = cursor.ObtenhaString("pk_id"), Nome = cursor.ObtenhaString("numero"),
                                            Adicional_1 = cursor.ObtenhaString("status"), Adicional_2 = cursor.ObtenhaString("codigo"), Adicional_3 = cursor.ObtenhaString("descricao") });
                            break;
                        case EConsultaIndustria.OrdemManutencao:
                            lstRetorno.Add(new RetornoConsulta() { Codigo = cursor.ObtenhaString("pk_id"), Nome = cursor.ObtenhaString("numero") });
                            break;
                        case EConsultaIndustria.Turno:
                            // Turno reads nome instead of numero, as the Turno select list
                            // provides.
                            lstRetorno.Add(new RetornoConsulta() { Codigo = cursor.ObtenhaString("pk_id"), Nome = cursor.ObtenhaString("nome") });
                            break;
                        default:
                            lstRetorno.Add(new RetornoConsulta() { Codigo = cursor.ObtenhaString("pk_id"), Nome = cursor.ObtenhaString("numero"),
                                            Adicional_1 = cursor.ObtenhaString("status") });
                            break;
                    }
                }
            }
            catch { }
            return lstRetorno;
        }

        private string ObterConsulta(FiltrosConsulta filtro)
        {
            StringBuilder sql = new StringBuilder();
            string campos = ObterCamposConsulta(filtro);
            string campoFiltro = ObterCampoFiltro(filtro);
            string criterio = ObterCriterioComCondicao(filtro);
            // FiltroAdicional is raw SQL placed right after the criterion, so it must carry its
            // own leading space and connector, for example " AND s.status = 1".
            if (filtro.FiltroAdicional != "") criterio += filtro.FiltroAdicional;

            switch(filtro.eConsulta)
            {
                case EConsultaIndustria.Apontamento:
                    // The two left joins bring in the production and control rows whose
                    // status_operacao the CASE in ObterCamposConsulta uses to derive the status.
                    sql.Append($"SELECT {campos} FROM tb_chf_apontamento apt " +
                                "LEFT JOIN tb_chf_apontamento_producao aptp ON apt.pk_id = aptp.fk_apontamento " +
                                "LEFT JOIN tb_chf_apontamento_controle aptc ON apt.pk_id = aptc.fk_apontamento " +
                                $" WHERE {campoFiltro} {criterio} ORDER BY apt.pk_id ASC");
                    return sql.ToString();
                case EConsultaIndustria.ApontamentoProducao:
                    return "";
                case EConsultaIndustria.Solicitacao:
                    // With Campo "Número", Texto, Contem and Condicao A1, this builds SELECT
                    // s.pk_id, s.numero, s.status FROM tb_chf_solicitacao_producao s WHERE
                    // s.numero ILIKE '%A1%' followed by ORDER BY s.pk_id ASC.
                    sql.Append($"SELECT {campos} FROM tb_chf_solicitacao_producao s " +
                                $" WHERE {campoFiltro} { criterio}ORDER BY s.pk_id ASC");
                    return sql.ToString();
                case EConsultaIndustria.LoteProducao:
                    sql.Append($"SELECT {campos} FROM tb_chf_lote_producao lt " +
                                $" WHERE {campoFiltro} { criterio}ORDER BY lt.pk_id ASC");
                    return sql.ToString();
                case EConsultaIndustria.OrdemProducao:
                    // The inner join drops orders whose fk_pcp_produtoacabado matches no
                    // produto.codigo, and it supplies pd.codigo and pd.descricao for Adicional_2
                    // and Adicional_3.
                    sql.Append($"SELECT {campos} FROM tb_chf_ordem_producao op " +
                                " INNER JOIN produto pd ON pd.codigo =  op.fk_pcp_produtoacabado " +
                                $" WHERE {campoFiltro} { criterio} ORDER BY op.pk_id ASC");
                    return sql.ToString();
                case EConsultaIndustria.OrdemManutencao:
                    sql.Append($"SELECT {campos} FROM tb_chf_ordem_manutencao om " +
                                $" WHERE {campoFiltro} { criterio} ORDER BY om.pk_id ASC");
                    return sql.ToString();
                case EConsultaIndustria.Turno:
                    // The left join keeps shifts that have no tb_pcp_turno row.
                    sql.Append($" SELECT {campos} FROM tb_chf_turno t LEFT JOIN tb_pcp_turno tt ON tt.pk_id = t.fk_turno " +
                                $" WHERE {campoFiltro} {criterio} ORDER BY t.pk_id ASC");
                    return sql.ToString();
                default:
                    return "";
            }
        }

        private string ObterCampoFiltro(FiltrosConsulta Filtro)
        {
            // Campo is compared against exact label text. Any label not matched falls back to the
            // number column, or to nome for Turno.
            switch (Filtro.eConsulta)
            {
                case EConsultaIndustria.Apontamento:
                    if (Filtro.Campo == "Código")
                        return "apt.pk_id";
                    else
                        return "numero";
                case EConsultaIndustria.ApontamentoProducao:
                    if (Filtro.Campo == "Código")
                        return "apt.pk_id";
                    else
                        return "numero";
                case EConsultaIndustria.Solicitacao:
                    if (Filtro.Campo == "Código")
                        return "s.pk_id";
                    else
                        return "s.numero";
                case EConsultaIndustria.LoteProducao:
                    if (Filtro.Campo == "Código")
                        return "lt.pk_id";
                    else
                        return "lt.numero_lote";
                case EConsultaIndustria.OrdemProducao:
                    if (Filtro.Campo == "Código")
                        return "op.pk_id";
                    else if (Filtro.Campo == "Status")
                        return "op.status";
                    else if (Filtro.Campo == "Cód. Produto")
                        return "pd.codigo";
                    else
                        return "op.numero"; 
                case EConsultaIndustria.OrdemManutencao:
                    if (Filtro.Campo == "Código")
                        return "om.pk_id";
                    else
                        return "om.numero";
                case EConsultaIndustria.Turno:
                    if (Filtro.Campo == "Código")
                        return "t.pk_id";
                    else
                        return "nome";
                default:
                    if(Filtro.Campo == "Código")
                        return "apt.pk_id";
                    else
                        return "numero";
            }
        }
        private string ObterCamposConsulta(FiltrosConsulta Filtro)
        {
            switch (Filtro.eConsulta)
            {
                case EConsultaIndustria.Apontamento:
                    // Status prefers the production row's status_operacao, then the control row's,
                    // and is '-1' when the entry has neither.
                    return "apt.pk_id, numero, CASE WHEN aptp.fk_apontamento is not null THEN aptp.status_operacao WHEN aptc.fk_apontamento is not null THEN aptc.status_operacao ELSE '-1' END as status";
                case EConsultaIndustria.ApontamentoProducao:
                    // The empty select list matches ObterConsulta building no statement for
                    // ApontamentoProducao.
                    return "";
                case EConsultaIndustria.Solicitacao:
                    return "s.pk_id, s.numero, s.status ";
                case EConsultaIndustria.LoteProducao:
                    return "lt.pk_id, lt.numero_lote as numero, lt.status ";
                case EConsultaIndustria.OrdemProducao:
                    return "op.pk_id, op.numero, op.status, pd.codigo, pd.descricao ";
                case EConsultaIndustria.OrdemManutencao:
                    return "om.pk_id, om.numero ";
                case EConsultaIndustria.Turno:
                    return "t.pk_id, nome ";
                default:
                    return "";
            }
        }
        private string ObterCriterioComCondicao(FiltrosConsulta Filtro)
        {
            // The value is quote-doubled once here and then always placed inside single quotes, so
            // every comparison is against a literal.
            string condicao = EscaparTexto(Filtro.Condicao);
            switch (Filtro.TipoDeDado)
            {
                // Numeric values are still quoted: MaiorQue with Condicao 100 gives " > '100'".
                case ETipoDeDado.Numerico:
                    if (Filtro.Criterio == ECriterioConsulta.DiferenteA)
                        return " <> '" + condicao + "'";
                    if (Filtro.Criterio == ECriterioConsulta.IgualA)
                        return " = '" + condicao + "'";
                    if (Filtro.Criterio == ECriterioConsulta.MaiorQue)
                        return " > '" + condicao + "'";
                    if (Filtro.Criterio == ECriterioConsulta.MenorQue)
                        return " < '" + condicao + "'";
                    // Any other criterion on numbers becomes equality.
                    return " = '" + condicao + "'";
                case ETipoDeDado.Texto:
                    if (Filtro.Criterio == ECriterioConsulta.DiferenteA)
                        return " NOT ILIKE '%" + condicao + "%'";
                    if (Filtro.Criterio == ECriterioConsulta.IgualA)
                        return " = '" + condicao + "'";
                    if (Filtro.Criterio == ECriterioConsulta.MaiorQue)
                        return " > '" + condicao + "'";
                    if (Filtro.Criterio == ECriterioConsulta.MenorQue)
                        return " < '" + condicao + "'";
                    if (Filtro.Criterio == ECriterioConsulta.Contem)
                        return " ILIKE '%" + condicao + "%'";
                    // Any remaining criterion on text is an ends-with match: Condicao "01" gives
                    // ILIKE '%01'.
                    return " ILIKE '%" + condicao + "'";
            }
            // A data type other than Numerico or Texto is compared by equality.
            return " = '" + condicao + "'";
        }

        private string EscaparTexto(string valor)
        {
            // A null value stays null, and once concatenated into the criterion it yields the
            // empty literal ''.
            return valor?.Replace("'", "''");
        }

        /// <summary>
        /// There is no setup here; the class has no fields and builds each query per call.
        /// </summary>
        protected override void iniciar()
        {
            
        }

    }
}
