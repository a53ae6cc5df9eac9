/*
 * Reads units of measure for ERP products: a product's main unit from produto.codigo_unidade, plus
 * any secondary units reached through the barcode link table. Criar and Editar throw
 * NotSupportedException, so units cannot be written through this mapper. Both queries alias their
 * columns to codigo, nome, sigla and fator_conversao for PreencherDominioProblema. They order rows
 * by a literal P or S so that the main unit comes first.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadUnidade : MapeadorCRUD<IUnidadeMedida>
    {
        public override Retorno Criar(IUnidadeMedida objeto)
        {
            throw new NotSupportedException();
        }

        public override Retorno Editar(IUnidadeMedida objeto)
        {
            throw new NotSupportedException();
        }

        protected override IUnidadeMedida PreencherDominioProblema(SabreFramework.Persistencia.Interfaces.ICursor cursor)
        {
            return new UnidadeMedida()
            {
                Codigo = cursor.ObtenhaLongo("codigo"),
                Nome = cursor.ObtenhaString("nome"),
                Sigla = cursor.ObtenhaString("sigla"),
                FatorConversao = cursor.ObtenhaDecimal("fator_conversao")
            };
        }

        /// <summary>
        /// Returns the main unit with factor 1, followed by the secondary units with their stored
        /// factors. UNION ALL keeps duplicates, so a secondary unit linked by several barcode rows
        /// appears once per row. A product with no matching unit join yields an empty list.
        /// </summary>
        public List<IUnidadeMedida> ObterUnidadesMedidaPorProduto(string codigoProdutoERP)
        {
            StringBuilder sql = new StringBuilder();
            var lista = new List<IUnidadeMedida>();

            // The outer select exists only to sort the combined rows, and 'P' sorts before 'S'.
            sql.Append("select codigo, nome, sigla, fator_conversao, ordem from(( ");
            sql.Append("select un.codigo, un.descricao as nome, un.unidade as sigla, 1 as fator_conversao, 'P' as ordem ");
            sql.Append("from cadastro_unidades un ");
            sql.Append("inner join produto PD on PD.codigo_unidade = un.codigo ");
            sql.Append("where PD.codigo = '" + codigoProdutoERP?.Replace("'", "''") + "' ");
            sql.Append("union all ");
            sql.Append("SELECT UN.codigo, UN.descricao as nome,UN.unidade as sigla, US.fator_conversao, 'S' as ordem ");
            sql.Append(" FROM produto PD ");
            sql.Append("INNER JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = PD.codigo ");
            sql.Append("INNER JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            sql.Append("INNER JOIN cadastro_unidades UN ON UN.codigo = US.fk_unidade_secundaria ");
            sql.Append("WHERE PD.codigo = '" + codigoProdutoERP?.Replace("'", "''") + "' ");
            sql.Append(")) as tabela ORDER BY ordem ASC ");

            var cursor = base.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                lista.Add(PreencherDominioProblema(cursor));
            }

            return lista;
        }

        /// <summary>
        /// Looks up one unit of the product by unit code and prefers the main unit because of the
        /// P/S ordering. If neither branch matches, a blank UnidadeMedida is returned instead of
        /// null.
        /// </summary>
        public IUnidadeMedida ObterUnidadeMedidaPorProdutoCodigoUnidade(string codigoProdutoERP, long codigoUnidade)
        {
            StringBuilder sql = new StringBuilder();
            IUnidadeMedida retorno = new UnidadeMedida();

            sql.Append("select codigo, nome, sigla, fator_conversao, ordem from(( ");
            sql.Append("select un.codigo, un.descricao as nome, un.unidade as sigla, 1 as fator_conversao, 'P' as ordem ");
            sql.Append("from cadastro_unidades un ");
            sql.Append("inner join produto PD on PD.codigo_unidade = un.codigo ");
            sql.Append("where PD.codigo = '" + codigoProdutoERP?.Replace("'", "''") + "' ");
            sql.Append("and un.codigo = " + codigoUnidade.ToString() + " ");
            sql.Append("union all ");
            sql.Append("SELECT UN.codigo, UN.descricao as nome,UN.unidade as sigla, US.fator_conversao, 'S' as ordem ");
            sql.Append(" FROM produto PD ");
            sql.Append("INNER JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = PD.codigo ");
            sql.Append("INNER JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            sql.Append("INNER JOIN cadastro_unidades UN ON UN.codigo = US.fk_unidade_secundaria ");
            // Unlike the list query, this branch also requires the barcode to exist in
            // codigo_barras for the same empresa as the link row.
            sql.Append("INNER JOIN codigo_barras CB ON CB.codigo_barras = RUC.fk_codigo_barras AND RUC.fk_empresa = CB.empresa ");
            sql.Append("WHERE PD.codigo = '" + codigoProdutoERP?.Replace("'", "''") + "' ");
            sql.Append("AND UN.codigo = " + codigoUnidade.ToString() + " ");
            sql.Append(")) as tabela ORDER BY ordem ASC ");

            var cursor = base.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            // Only the first row is read. For a unit that is both the main unit and a secondary
            // unit, the main row with factor 1 wins.
            if (cursor.Proximo())
                retorno = PreencherDominioProblema(cursor);


            return retorno;
        }
    }
}
