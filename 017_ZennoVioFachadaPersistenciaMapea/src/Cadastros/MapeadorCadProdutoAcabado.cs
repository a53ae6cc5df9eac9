/*
 * Reads finished products from the general produto table with their production unit. Both lookups
 * share one select, which joins the product's unit from cadastro_unidades. It optionally adds a
 * secondary unit through tb_unidadesecundaria_codigobarras to obtain a conversion factor. Every
 * row is turned into a ProdutoAcabado by PreencherDominioProblema. One lookup fetches a single
 * product by its text code. The other fetches products whose industria_revenda is 'I', optionally
 * limited to a list of codes.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Relatórios;
using System.Collections.Generic;
using System;
using System.Text;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;


namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadProdutoAcabado: MapeadorCRUD<ProdutoAcabado>
    {
        /// <summary>
        /// Here the key column codigo is read as text, so product keys are strings, unlike the
        /// numeric pk_id keys of the other mappers.
        /// </summary>
        public MapeadorCadProdutoAcabado() : base()
        {
            Tabela = "produto";
            CampoIdentificador = "codigo";
        }

        public override Retorno Criar(ProdutoAcabado objeto)
        {
            return null;
        }

        public override Retorno Editar(ProdutoAcabado objeto)
        {
            return null;
        }

        /// <summary>
        /// Returns an empty ProdutoAcabado, not null, when no product has the code. The left joins
        /// keep a product that has no secondary unit, and coalesce gives it a factor of 1. When
        /// several secondary units match, only the first row read is used.
        /// </summary>
        public ProdutoAcabado ObterProdutoAcabado(string codigoProdutoAcabado)
        {
            StringBuilder sql = new StringBuilder();
            ProdutoAcabado produto = new ProdutoAcabado();
            // lote_minimo is a constant 0 so that the shared filler finds the column.
            sql.Append("select pd.codigo, pd.descricao as nome, pd.custo, pd.custo_medio, 0 as lote_minimo, " );
            sql.Append(" un.codigo as codigo_unidade, un.descricao as nome_unidade, un.unidade as sigla, coalesce(US.fator_conversao, 1) as fator_conversao ");
            sql.Append(" FROM  produto pd ");
            sql.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = pd.codigo ");
            sql.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            sql.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = pd.codigo_unidade ");
            sql.Append(" WHERE pd.codigo = '" + Escapar(codigoProdutoAcabado) + "'");
            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (cursor.Proximo()) produto = PreencherDominioProblema(cursor);
            return produto;

        }

        /// <summary>
        /// The unit's sigla is read into both UnidadeProducao.Sigla and UnidadeSigla.
        /// </summary>
        protected override ProdutoAcabado PreencherDominioProblema(ICursor cursor)
        {
            
            return new ProdutoAcabado
            {
                Codigo = cursor.ObtenhaString("codigo"),
                LoteMinimo = cursor.ObtenhaDecimal("lote_minimo"),
                Nome = cursor.ObtenhaString("nome"),
                CustoUnitario = cursor.ObtenhaDecimal("custo"),
                CustoMedioUnitario = cursor.ObtenhaDecimal("custo_medio"),
                UnidadeProducao = new UnidadeMedida
                {
                    Codigo = cursor.ObtenhaLongo("codigo_unidade"),
                    Nome = cursor.ObtenhaString("nome_unidade"),
                    FatorConversao = cursor.ObtenhaDecimal("fator_conversao"),
                    Sigla = cursor.ObtenhaString("sigla")
                },
                UnidadeSigla = cursor.ObtenhaString("sigla"),
            };
        }

        public Retorno Destruir(long Codigo)
        {
            return null;
        }

        /// <summary>
        /// With an empty filter every 'I' product is returned; otherwise only those whose code is
        /// in the list from ObterFiltros. A product joined to several secondary units yields one
        /// entry per joined row.
        /// </summary>
        public List<ProdutoAcabado> ObterListaProdutoAcabado(FiltroRelatorio filtro)
        {
            StringBuilder sql = new StringBuilder();
            List<ProdutoAcabado> lista = new List<ProdutoAcabado>();
            sql.Append("select pd.codigo, pd.descricao as nome, pd.custo, pd.custo_medio, 0 as lote_minimo, ");
            sql.Append(" un.codigo as codigo_unidade, un.descricao as nome_unidade, un.unidade as sigla, coalesce(US.fator_conversao, 1) as fator_conversao  ");
            sql.Append(" FROM  produto pd ");
            sql.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = pd.codigo ");
            sql.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            sql.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = pd.codigo_unidade ");
            sql.Append(" WHERE pd.industria_revenda = 'I' ");
            if (filtro.Valores.Count > 0) sql.Append("AND pd.codigo in (" + ObterFiltros(filtro) + ")");
            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
                lista.Add(PreencherDominioProblema(cursor));

            return lista;
        }
        /// <summary>
        /// Joins the filter values as escaped, quoted literals for an IN list: A1 and B'2 give
        /// 'A1', 'B''2'.
        /// </summary>
        private string ObterFiltros(FiltroRelatorio filtro)
        {
            StringBuilder sql = new StringBuilder();
            for (int i = 0; i < filtro.Valores.Count; i++)
            {
                if (i > 0) sql.Append(",");
                sql.Append(" '" + Escapar(filtro.Valores[i].ToString()) + "'");
            }
            return sql.ToString();
        }

        private static string Escapar(string valor)
        {
            return (valor ?? string.Empty).Replace("'", "''");
        }
    }
}
