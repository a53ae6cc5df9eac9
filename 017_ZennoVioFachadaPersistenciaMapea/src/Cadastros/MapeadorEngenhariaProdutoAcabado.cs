/*
 * Stores a finished product's minimum lot and production unit in tb_pcp_eng_produto_acabado.
 * Editar locates the row to change by product code, not by an id held on the object. Reads come
 * from the general product table joined to units and an optional secondary unit, so the lot
 * minimum read back is always the constant 0 from the query.
 */
using System;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.DominioProblema;
using System.Text;
using GalraRex.FachadaPersistencia.Mapeadores;
using ZennoVio.DominioProblema.Entidades;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;


namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly.
    /// </summary>
    class MapeadorEngenhariaProdutoAcabado : MapeadorCRUD<ProdutoAcabado>
    {

        public MapeadorEngenhariaProdutoAcabado()
        {
            Tabela = "tb_pcp_eng_produto_acabado";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ProdutoAcabado objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            campos.Append("lote_minimo, fk_unidade_producao, fk_produtoacabado ");
            // Comma is swapped for a dot so a culture-formatted decimal such as 2,5 reaches SQL as
            // 2.5.
            valores.Append(objeto.LoteMinimo.ToString().Replace(",", ".") + ", ");
            valores.Append(objeto.UnidadeProducao.Codigo.ToString() + ", ");
            valores.Append("'" + Escapar(objeto.Codigo) + "'");

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());
                if (retorno.Status == false)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                    retorno.Mensagem = "Cadastro salvo!";
                return retorno;
            }
            catch (Exception ex)
            {

                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        public override Retorno Editar(ProdutoAcabado objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            campos.Append(" lote_minimo = " + objeto.LoteMinimo.ToString().Replace(",", ".") + ", ");
            campos.Append(" fk_unidade_producao = " + objeto.UnidadeProducao.Codigo.ToString() + ", ");
            campos.Append(" fk_produtoacabado = '" + Escapar(objeto.Codigo) + "'");

            try
            {
                // The pk_id of the row holding this product code is looked up and passed as the record key.
                ICursor cursorChave = ObtenhaComando("select pk_id from " + Tabela + " where fk_produtoacabado = '" + Escapar(objeto.Codigo) + "'").ObtenhaCursor();
                // When no row holds the product code, the method fails with a not-found message
                // and runs no update.
                if (!cursorChave.Proximo())
                {
                    retorno.Mensagem = "Não foi possível Alterar o cadastro! Cadastro não encontrado.";
                    retorno.Status = false;
                    return retorno;
                }
                // Only the first row returned by the lookup is edited if several share the product
                // code.
                retorno = EditarRegistro(campos.ToString(), cursorChave.ObtenhaLongo("pk_id"));
                if (retorno.Status == false)
                    retorno.Mensagem = "Não foi possível Alterar o cadastro! " + retorno.Mensagem;
                else
                    retorno.Mensagem = "Cadastro Alterado!";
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
        /// The numeric code is written as a quoted text literal to compare with pd.codigo. This
        /// method has no try block, so query errors reach the caller.
        /// </summary>
        public ProdutoAcabado ObterProdutoAcabado(long codigoProdutoAcabado)
        {
            StringBuilder query = new StringBuilder();
            ProdutoAcabado produto = new ProdutoAcabado();

            query.Append("select pd.codigo, pd.descricao as nome, 0 as lote_minimo, ");
            // Without a secondary unit the left joins yield null, and coalesce turns the
            // conversion factor into 1.
            query.Append(" pd.codigo_unidade as fk_unidade_producao, un.descricao as nome_unidade, coalesce(US.fator_conversao, 1) as fator_conversao  ");
            query.Append(" FROM produto pd ");
            query.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = pd.codigo ");
            query.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            query.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = pd.codigo_unidade ");
            query.Append(" WHERE pd.codigo = '" + codigoProdutoAcabado.ToString() + "'");

            ICursor cursor = ObtenhaComando(query.ToString()).ObtenhaCursor();

            // Only the first row is used, for example when a product has several secondary-unit
            // rows. With no match an empty ProdutoAcabado is returned.
            if (cursor.Proximo())
                produto = PreencherDominioProblema(cursor);
            return produto;
        }

        /// <summary>
        /// Reads the aliases produced by ObterProdutoAcabado, and the two must stay in step.
        /// </summary>
        protected override ProdutoAcabado PreencherDominioProblema(ICursor cursor)
        {
            ProdutoAcabado objeto = new ProdutoAcabado()
            {
                Codigo = cursor.ObtenhaString("codigo"),
                LoteMinimo = cursor.ObtenhaDecimal("lote_minimo"),
                Nome = cursor.ObtenhaString("nome"),
                UnidadeProducao = new UnidadeMedida()
                {
                    Codigo = cursor.ObtenhaLongo("fk_unidade_producao"),
                    Nome = cursor.ObtenhaString("nome_unidade"),
                    FatorConversao = cursor.ObtenhaDecimal("fator_conversao")
                }
            };

            return objeto;
        }

        /// <summary>
        /// Deletes by pk_id through DestruirRegistro and only adds a status message to its result.
        /// </summary>
        public Retorno Destruir(long Codigo)
        {
            Retorno retorno = base.DestruirRegistro(Codigo);
            if (retorno.Status)
                retorno.Mensagem = "Cadastro excluido!";
            else
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;
            return retorno;
        }

        /// <summary>
        /// Null becomes empty text, and single quotes are doubled before the value is placed inside
        /// quotes.
        /// </summary>
        private static string Escapar(string valor)
        {
            return (valor ?? string.Empty).Replace("'", "''");
        }
    }
}
