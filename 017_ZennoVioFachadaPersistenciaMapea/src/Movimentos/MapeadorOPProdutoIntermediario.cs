/*
 * Reads and writes the intermediate products attached to a production order's work centers in
 * tb_chf_op_produto_intermediario through the MapeadorCRUD base. Rows are keyed by pk_id, which
 * the entity carries as CodigoNoMovimento, while Codigo holds the product reference stored in
 * fk_produtoacabado. The single-row reader joins the finished-product table and returns stored
 * costs. The list reader joins produto directly and, when CustosAtualizados is set, recomputes
 * costs from the product's current cost. Both readers alias their columns so one
 * PreencherDominioProblema fills every object.
 */
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using GalraRex.FachadaPersistencia.Mapeadores;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorOPProdutoIntermediario : MapeadorCRUD<IProdutoAcabado>
    {
        /// <summary>
        /// Verdadeiro caso os custos devem ser recalculados antes das consultas.
        /// </summary>
        private Boolean CustosAtualizados { get; set; }

        /// <summary>
        /// Tabela and CampoIdentificador are set for the base CRUD calls; custosAtualizados only
        /// changes the cost columns of ObterListaProdutoIntermediario.
        /// </summary>
        public MapeadorOPProdutoIntermediario(bool custosAtualizados = false)
        {
            this.Tabela = "tb_chf_op_produto_intermediario";
            this.CampoIdentificador = "pk_id";
            this.CustosAtualizados = custosAtualizados;
        }

        public override Retorno Criar(IProdutoAcabado objeto)
        {
            Retorno resposta = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // The column order here must match the eight values appended below.
            campos.Append("quantidade, status, fk_unidade, fk_produtoacabado, fk_centrotrabalho, custo_unitario, custo_total, utilizar_custo_medio ");
            // Decimal ToString follows the current culture, so commas become dots in the SQL
            // literal, e.g. 2,75 is written as 2.75.
            valores.Append(objeto.Quantidade.ToString().Replace(",", ".") + ", ");
            // Status is stored as the enum's integer value.
            valores.Append((int)objeto.Status + ", ");
            valores.Append(objeto.UnidadeProducao.Codigo.ToString() + ", ");
            // Codigo is written as quoted text with each single quote doubled, so a'b becomes
            // 'a''b'; a null Codigo yields an empty quoted text.
            valores.Append("'" + objeto.Codigo?.Replace("'", "''") + "', ");
            valores.Append(objeto.CodigoVinculoCT.ToString() + ", ");
            valores.Append(objeto.CustoUnitario.ToString().Replace(",", ".") + ", ");
            valores.Append(objeto.CustoTotal.ToString().Replace(",", ".") + ", ");
            valores.Append(objeto.UtilizarCustoMedio);
           

            try
            {
                resposta = this.CriarRegistro(campos.ToString(), valores.ToString());

                if (!resposta.Status)
                    resposta.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + resposta.Mensagem;

                else
                    resposta.Mensagem = "Cadastro salvo!";

                return resposta;
            }
            catch (Exception ex)
            {
                resposta.Mensagem = ex.Message;
                resposta.Status = false;
                return resposta;
            }
        }

        public override Retorno Editar(IProdutoAcabado objeto)
        {
            Retorno resposta = new Retorno();
           
            StringBuilder sqlUpdate = new StringBuilder();
            
            sqlUpdate.Append( " quantidade = " + objeto.Quantidade.ToString().Replace(",", ".") + ", ");
            sqlUpdate.Append( " custo_unitario = " + objeto.CustoUnitario.ToString().Replace(",", ".") + ", ");
            sqlUpdate.Append(" custo_total = " + objeto.CustoTotal.ToString().Replace(",", ".") + ", ");
            sqlUpdate.Append(" fk_unidade = " + objeto.UnidadeProducao.Codigo.ToString() + ", ");
            sqlUpdate.Append(" fk_centrotrabalho = " + objeto.CodigoVinculoCT.ToString() + ", ");
            // The product reference gets the same quoting as in Criar.
            sqlUpdate.Append(" fk_produtoacabado = '" + objeto.Codigo?.Replace("'", "''") + "', ");
            sqlUpdate.Append(" status = " + (int)objeto.Status + ", ");
            sqlUpdate.Append(" utilizar_custo_medio = " + objeto.UtilizarCustoMedio);

            try
            {
                // The row is located by CodigoNoMovimento, the pk_id of this order row, not by the
                // product code.
                resposta = this.EditarRegistro( sqlUpdate.ToString(), objeto.CodigoNoMovimento);
                if (!resposta.Status)
                    resposta.Mensagem = "Não foi possível Alterar o cadastro! " + resposta.Mensagem;

                else
                    resposta.Mensagem = "Cadastro Alterado!";

                return resposta;
            }
            catch (Exception ex)
            {
                resposta.Mensagem = ex.Message;
                resposta.Status = false;
                return resposta;
            }
        }

        public bool VerificarExistencia(IProdutoAcabado pi, long codigoCT,long codigoOP)
        {
            StringBuilder sqlVerify = new StringBuilder();

            sqlVerify.Append(" SELECT opi.pk_id ");
            sqlVerify.Append(" FROM tb_chf_op_produto_intermediario opi");
            sqlVerify.Append(" INNER JOIN tb_chf_op_centro_trabalho oct ON oct.pk_id = opi.fk_centrotrabalho ");
            // Only a row with this id that belongs to codigoCT and whose work-center row exists
            // through the inner join is matched.
            sqlVerify.Append(" WHERE opi.fk_centrotrabalho = " + codigoCT.ToString());
            sqlVerify.Append(" AND opi.pk_id = " + pi.CodigoNoMovimento.ToString());

            ICursor cursor = this.ObtenhaComando(sqlVerify.ToString()).ObtenhaCursor();

            // True when the cursor yields at least one row.
            return cursor.Proximo();
        }

        public IProdutoAcabado ObterProdutoIntermediarioOrdemProducaoPorCodigo(long codigoOPPI)
        {
            StringBuilder sqlselect = new StringBuilder();
            IProdutoAcabado mp = new ProdutoAcabado();

            sqlselect.Append("select pi.pk_id as codigo_movimento, pa.pk_id as codigo, pa.fk_produto, pd.descricao as nome, pi.quantidade, pa.codigo_personalizado, ");
            // coalesce gives a conversion factor of 1 when the left joins find no secondary unit
            // for the product.
            sqlselect.Append(" pi.fk_unidade, un.descricao as nome_unidade, coalesce(US.fator_conversao, 1) as fator_conversao, ");
            sqlselect.Append(" pi.fk_centrotrabalho, pi.status, pi.custo_unitario, pi.custo_total, pi.utilizar_custo_medio ");
            sqlselect.Append(" FROM tb_chf_op_produto_intermediario pi");
            // Here fk_produtoacabado is joined to the finished-product table's pk_id and the
            // product is reached through pa.fk_produto; the costs are always the stored ones.
            sqlselect.Append(" INNER JOIN tb_pcp_produto_acabado pa ON pa.pk_id = pi.fk_produtoacabado ");
            sqlselect.Append(" INNER JOIN produto pd ON pd.codigo = pa.fk_produto ");
            sqlselect.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = pa.fk_produto ");
            sqlselect.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            sqlselect.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = pi.fk_unidade ");
            sqlselect.Append(" WHERE pi.pk_id = " + codigoOPPI.ToString());

            ICursor cursor = this.ObtenhaComando(sqlselect.ToString()).ObtenhaCursor();

            // With no match, an unfilled ProdutoAcabado is returned instead of null.
            if (cursor.ExisteProximo())
            {
                cursor.Proximo();
                mp = this.PreencherDominioProblema(cursor);
            }

            return mp;
        }

        public List<IProdutoAcabado> ObterListaProdutoIntermediario(long codigoEngCT)
        {
            StringBuilder sqlselect = new StringBuilder();
            List<IProdutoAcabado> listaPI = new List<IProdutoAcabado>();

            sqlselect.Append("select pi.pk_id as codigo_movimento, pd.codigo as codigo, pd.descricao as nome, pi.quantidade, ");
            sqlselect.Append(" pi.fk_unidade, un.descricao as nome_unidade, coalesce(US.fator_conversao, 1) as fator_conversao, ");
            sqlselect.Append(" pi.fk_centrotrabalho, pi.status, pi.utilizar_custo_medio ");

            // With CustosAtualizados the unit cost is the product's current custo and the total is
            // recomputed, e.g. quantity 4 at cost 2.5 gives 10; otherwise the stored costs are
            // read. Each branch starts with a comma because it follows the last fixed column.
            sqlselect.Append(this.CustosAtualizados ? " ,pd.custo as custo_unitario, (pi.quantidade * pd.custo) as custo_total " : " ,pi.custo_unitario, pi.custo_total ");

            sqlselect.Append(" FROM tb_chf_op_produto_intermediario pi");
            // Unlike the single-row reader, fk_produtoacabado is matched directly against
            // produto.codigo here.
            sqlselect.Append(" INNER JOIN  produto pd ON pd.codigo = pi.fk_produtoacabado ");
            sqlselect.Append(" LEFT JOIN tb_unidadesecundaria_codigobarras RUC ON RUC.fk_produto = pi.fk_produtoacabado ");
            sqlselect.Append(" LEFT JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria ");
            sqlselect.Append(" INNER JOIN cadastro_unidades UN ON UN.codigo = pi.fk_unidade ");
            sqlselect.Append(" WHERE pi.fk_centrotrabalho = " + codigoEngCT);
            sqlselect.Append(" ORDER BY pi.pk_id ASC ");

            ICursor cursor = this.ObtenhaComando(sqlselect.ToString()).ObtenhaCursor();

            while (cursor.Proximo())
            {
                listaPI.Add(this.PreencherDominioProblema(cursor));
            }

            return listaPI;
        }

        /// <summary>
        /// Every column read here must appear in the query, and both readers supply them all; with
        /// no catch, a missing column or bad value reaches the caller.
        /// </summary>
        protected override IProdutoAcabado PreencherDominioProblema(ICursor cursor)
        {
            IProdutoAcabado produto = new ProdutoAcabado();

            produto.Codigo = cursor.ObtenhaString("codigo");
            produto.CodigoNoMovimento = cursor.ObtenhaLongo("codigo_movimento");
            produto.CodigoVinculoCT = cursor.ObtenhaLongo("fk_centrotrabalho");
            produto.Quantidade = cursor.ObtenhaDecimal("quantidade");
            // The stored integer is cast back to EStatus.
            produto.Status = (EStatus)cursor.ObtenhaInteiro("status");
            produto.Nome = cursor.ObtenhaString("nome");
            produto.UnidadeProducao = new UnidadeMedida { Codigo = cursor.ObtenhaLongo("fk_unidade"), Nome = cursor.ObtenhaString("nome_unidade"), FatorConversao = cursor.ObtenhaDecimal("fator_conversao") };
            produto.CustoUnitario = cursor.ObtenhaDecimal("custo_unitario");
            produto.CustoTotal = cursor.ObtenhaDecimal("custo_total");
            produto.UtilizarCustoMedio = cursor.ObtenhaBoleano("utilizar_custo_medio");

            return produto;
        }

        public Retorno ExcluirOPPI(long Codigo)
        {
            // Codigo is handed to the base DestruirRegistro, with pk_id set as CampoIdentificador
            // in the constructor.
            Retorno resposta = this.DestruirRegistro(Codigo);

            if (resposta.Status)
                resposta.Mensagem = "Cadastro excluido!";
            else
                resposta.Mensagem = "Não foi possível excluir o cadastro!" + resposta.Mensagem;

            return resposta;
        }

        public Retorno AtualizarStatusOperacao(EStatus status, long codigoMP)
        {
            // Concluido is stored as 1 and every other status as 2, not as the enum's integer
            // value that Criar and Editar write.
            string statusOperacao = status == EStatus.Concluido ? "1" : "2";
            StringBuilder sqlUpdate = new StringBuilder();

            sqlUpdate.AppendLine("UPDATE tb_chf_op_produto_intermediario SET status = " + statusOperacao + " ");
            sqlUpdate.AppendLine(" WHERE pk_id = " + codigoMP.ToString());
            try
            {
                int linhasAfetadas = this.ObtenhaComando(sqlUpdate.ToString()).Execute();
                // Zero affected rows, e.g. an unknown codigoMP, gives Status false with no
                // message; an exception becomes a failed Retorno with its text.
                return new Retorno { Status = linhasAfetadas > 0 };
            }
            catch (Exception ex)
            {
                return new Retorno { Status = false, Mensagem = ex.Message };
            }
        }
    }
}
