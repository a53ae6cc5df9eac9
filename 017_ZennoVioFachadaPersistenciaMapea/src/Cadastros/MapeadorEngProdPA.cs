/*
 * Writes the finished-product part of a product engineering to tb_pcp_eng_produto_acabado. Criar
 * inserts the minimum lot, production unit, product code and engineering key, then stores the new
 * row key on ProdutoAcabado.CodigoVinculoEng. Editar rewrites the same four columns. The mapper
 * cannot load objects.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorEngProdPA : MapeadorCRUD<EngenhariaProduto>
    {
        public MapeadorEngProdPA()
        {
            Tabela = "tb_pcp_eng_produto_acabado";
            this.CampoIdentificador = "pk_id";
        }
        /// <summary>
        /// ProdutoAcabado, its UnidadeProducao and its Codigo must be non-null. The values are
        /// built before the try block, so a null throws to the caller instead of coming back as a
        /// failed Retorno. objeto.Codigo is the engineering key.
        /// </summary>
        public override Retorno Criar(EngenhariaProduto objeto)
        {
            Retorno resultado = new Retorno();
            StringBuilder camposAInserir = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            camposAInserir.Append(" lote_minimo, fk_unidade_producao, fk_produtoacabado, fk_engenharia ");
            // The decimal comma is turned into a point for the SQL literal; for example, 10,5
            // becomes 10.5.
            valores.Append(objeto.LoteMinimo.ToString().Replace(",",".") + ", ");
            valores.Append(objeto.ProdutoAcabado.UnidadeProducao.Codigo + ", ");
            // The product code is text: quoted, with any single quote doubled.
            valores.Append("'" + objeto.ProdutoAcabado.Codigo.Replace("'", "''") + "', ");
            valores.Append(objeto.Codigo);

            try
            {
                resultado = CriarRegistro(camposAInserir.ToString(), valores.ToString());
                if (!resultado.Status)
                    resultado.Mensagem = "Não foi possível salvar a engenharia de produto! Motivo: " + resultado.Mensagem;
                else
                {
                    resultado.Mensagem = "Engenharia de Produto salva!";
                    objeto.ProdutoAcabado.CodigoVinculoEng = resultado.CodigoRegistro;
                }

                return resultado;
            }
            catch (Exception ex)
            {
                resultado.Mensagem = ex.Message;
                resultado.Status = false;
                return resultado;
            }
        }

        /// <summary>
        /// The row is located by objeto.Codigo, the same value written to fk_engenharia. As in
        /// Criar, the SET text is built outside the try block, so null product data throws to the
        /// caller.
        /// </summary>
        public override Retorno Editar(EngenhariaProduto objeto)
        {
            Retorno resultado = new Retorno();
            StringBuilder query = new StringBuilder();
            query.Append("lote_minimo = " + objeto.LoteMinimo.ToString().Replace(",", ".") + ", ");
            query.Append("fk_unidade_producao = " + objeto.ProdutoAcabado.UnidadeProducao.Codigo + ", ");
            query.Append("fk_produtoacabado = '" + objeto.ProdutoAcabado.Codigo.Replace("'", "''") + "', ");
            query.Append("fk_engenharia = " + objeto.Codigo);
            try
            {
                resultado = EditarRegistro(query.ToString(), objeto.Codigo);
                if (!resultado.Status)
                    resultado.Mensagem = "Não foi possível alterar a engenharia de produto! Motivo: " + resultado.Mensagem;
                else
                {
                    resultado.Mensagem = "Engenharia de Produto alterada!";
                    objeto.Codigo = resultado.CodigoRegistro;
                }

                return resultado;
            }
            catch (Exception ex)
            {
                resultado.Mensagem = ex.Message;
                resultado.Status = false;
                return resultado;
            }
        }

        /// <summary>
        /// Always throws NotSupportedException, so any read path that needs to build an
        /// EngenhariaProduto from a row fails here.
        /// </summary>
        protected override EngenhariaProduto PreencherDominioProblema(ICursor cursor)
        {
            throw new NotSupportedException();
        }
    }

}
