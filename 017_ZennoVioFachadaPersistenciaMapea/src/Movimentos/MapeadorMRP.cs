/*
 * Computes how much of each raw material must be provisioned for production orders. One SQL
 * statement sums the quantities in tb_chf_op_materia_prima per material and joins product, unit
 * and stock data. An outer query then derives demand plus minimum stock minus current stock.
 * ObterFiltros adds conditions inside the grouped subquery, while ObterFiltroQtdeDemanda adds a
 * condition on the summed demand outside it. Each row is then mapped by PreencherDominioProblema,
 * which clamps negative results to zero.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.Utilitarios;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorMRP : MapeadorAbstrato
    {
        public List<MrpProvisionamento> ObterProvisionamentoMP(List<FiltrosConsulta> filtros)
        {
            StringBuilder strSql = new StringBuilder();
            List<MrpProvisionamento> provisionamentos = new List<MrpProvisionamento>();

            // Worked example: demand 40, minimum 10 and stock 30 give (40 + 10) - 30 = 20 to
            // provision.
            strSql.AppendLine(" select codigo, nome_produto,sigla, qtde_demanda, qtde_estoque, estoque_minimo, ((qtde_demanda + estoque_minimo) - qtde_estoque) as qtde_provisionar from (");
            strSql.AppendLine("     select tcomp.fk_materiaprima as codigo, pd.descricao as nome_produto, u.unidade as sigla,");
            strSql.AppendLine("         sum(tcomp.quantidade) as qtde_demanda, pd.estoque_minimo, coalesce(es.quantidade, 0) as qtde_estoque");
            strSql.AppendLine("         from tb_chf_op_materia_prima tcomp");
            strSql.AppendLine("         inner join tb_chf_ordem_producao op on op.pk_id = tcomp.fk_ordemproducao ");
            strSql.AppendLine("         inner join produto pd on pd.codigo = tcomp.fk_materiaprima");
            strSql.AppendLine("         inner join cadastro_unidades u on u.codigo = pd.codigo_unidade");
            // Left join with estoque keeps materials that have no stock row, counting their stock
            // as zero.
            strSql.AppendLine("         left join estoque es on es.codigo_do_produto = pd.codigo");
            strSql.AppendLine("     where tcomp.status < 2");
            if(filtros.Count > 0)
                strSql.AppendLine("     " + ObterFiltros(filtros));
            // Because es.quantidade is part of the grouping, each distinct stock quantity joined
            // for a material yields its own output row.
            strSql.AppendLine("     group by tcomp.fk_materiaprima, pd.descricao, pd.estoque_minimo, u.unidade, es.quantidade) as tabela");
            string filtroQtdeDemanda = ObterFiltroQtdeDemanda(filtros);
            // The demand filter compares against the summed qtde_demanda, which exists only in the
            // outer query, so it cannot go with the inner filters.
            if (filtroQtdeDemanda != "")
                strSql.AppendLine(" where " + filtroQtdeDemanda);

            try
            {
                ICursor cursor = ObtenhaComando(strSql.ToString()).ObtenhaCursor();

                while (cursor.Proximo())
                    provisionamentos.Add(PreencherDominioProblema(cursor));
            }
            catch
            {
                throw;
            }

            return provisionamentos;
        }

        private MrpProvisionamento PreencherDominioProblema(ICursor cursor)
        {
            MrpProvisionamento mrp = new MrpProvisionamento();

            mrp.MP.Codigo = cursor.ObtenhaString("codigo");
            mrp.MP.Nome = cursor.ObtenhaString("nome_produto");
            mrp.MP.UnidadeProducao.Sigla = cursor.ObtenhaString("sigla");
            mrp.QuantidadeDemanda = cursor.ObtenhaDecimal("qtde_demanda");
            mrp.QuantidadeEstoque = cursor.ObtenhaDecimal("estoque_minimo");
            mrp.QuantidadeEstoque = cursor.ObtenhaDecimal("qtde_estoque");
            // A negative amount means stock already covers demand plus minimum: demand 40, minimum
            // 10 and stock 60 give -10, which is reported as 0.
            mrp.QuantidadeProvisionamento = cursor.ObtenhaDecimal("qtde_provisionar") < 0 ? 0 : cursor.ObtenhaDecimal("qtde_provisionar");

            return mrp;
        }

        private string ObterFiltros(List<FiltrosConsulta> filtros)
        {
            StringBuilder strFiltroPesquisa = new StringBuilder();

            foreach (FiltrosConsulta filtro in filtros)
            {
                // Fields not named in these cases, including qtde_demanda, are ignored here.
                switch (filtro.Campo)
                {
                    case "data_entrega":
                        // A non-empty second value turns the date filter into an inclusive BETWEEN
                        // range; otherwise the filter matches a single delivery date.
                        if (filtro.FiltroAdicional != "")
                            strFiltroPesquisa.AppendLine("and op.data_entrega between " + ValorTexto(filtro.Condicao) +
                                                                    " and " + ValorTexto(filtro.FiltroAdicional) + " ");
                        else
                            strFiltroPesquisa.AppendLine("and op.data_entrega = " + ValorTexto(filtro.Condicao) + " ");
                        break;
                    case "produto_acabado":
                        strFiltroPesquisa.AppendLine("and op.fk_pcp_produtoacabado = " + ValorTexto(filtro.Condicao) + " ");
                        break;
                    case "ordem_producao":
                        strFiltroPesquisa.AppendLine("and op.pk_id = " + ValorTexto(filtro.Condicao) + " ");
                        break;
                }
            }

            return strFiltroPesquisa.ToString();
        }

        private string ObterFiltroQtdeDemanda(List<FiltrosConsulta> filtros)
        {
            StringBuilder strFiltroPesquisa = new StringBuilder();

            foreach (FiltrosConsulta filtro in filtros)
            {
                switch (filtro.Campo)
                {
                    case "qtde_demanda":
                            // The comparison is strict, so only materials whose summed demand
                            // exceeds the given value are kept.
                            strFiltroPesquisa.AppendLine(" qtde_demanda > " + ValorTexto(filtro.Condicao) + " ");
                        break;
                }
            }

            return strFiltroPesquisa.ToString();
        }

        private static string ValorTexto(object valor)
        {
            // Every filter value, numbers included, becomes a quoted text literal with single
            // quotes doubled, so 10 becomes '10' and a'b becomes 'a''b'; a null value becomes ''.
            return "'" + Convert.ToString(valor).Replace("'", "''") + "'";
        }

        protected override void iniciar() { }
    }
}
