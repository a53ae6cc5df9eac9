/*
 * Reads a product from produto together with its stock quantity from estoque and attaches its
 * units of measure. Creating or editing through this mapper throws NotSupportedException.
 */
using System;
using System.Text;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.Utilitarios;
using SabreFramework.Persistencia.Interfaces;
using GalraRex.FachadaPersistencia.Mapeadores;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    class MapeadorProdutoERP : MapeadorCRUD<ProdutoERP>
    {
        public MapeadorProdutoERP() : base()
        {
            this.Tabela = "produto";
            this.CampoIdentificador = "codigo";
        }

        public override Retorno Criar(ProdutoERP objeto)
        {
            throw new NotSupportedException();
        }

        public override Retorno Editar(ProdutoERP objeto)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Matches on the quoted product code, with single quotes doubled. Because of the inner
        /// join, a product without an estoque row is not found, and a blank ProdutoERP is returned
        /// instead of null. Only the first row is mapped.
        /// </summary>
        public ProdutoERP ObterProdutoERPPorCodigo(string codigoProdutoERP)
        {
            ProdutoERP produtoERP = new ProdutoERP();
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT pd.codigo, pd.descricao as nome, e.quantidade as quantidade ");
            sql.Append(" FROM produto pd ");
            sql.Append(" INNER JOIN estoque e ON e.codigo_do_produto = pd.codigo ");
            sql.Append(" WHERE pd.codigo = '" + (codigoProdutoERP ?? "").Replace("'", "''") + "' ");

            ICursor cursor = this.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            if (cursor.Proximo())
                produtoERP = this.PreencherDominioProblema(cursor);

            return produtoERP;
        }

        /// <summary>
        /// Each mapped row triggers one more query, through a new MapeadorCadUnidade, to load the
        /// product's units by the same code.
        /// </summary>
        protected override ProdutoERP PreencherDominioProblema(ICursor cursor)
        {
            ProdutoERP pdErp = new ProdutoERP()
            {
                Codigo = cursor.ObtenhaString("codigo"),
                Nome = cursor.ObtenhaString("nome"),
                Quantidade = cursor.ObtenhaDecimal("quantidade"),
                Unidades = new MapeadorCadUnidade().ObterUnidadesMedidaPorProduto(cursor.ObtenhaString("codigo"))
            };

            return pdErp;
        }
    }
}
