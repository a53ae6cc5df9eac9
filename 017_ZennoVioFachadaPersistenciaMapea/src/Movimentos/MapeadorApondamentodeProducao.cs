/*
 * Inserts a production entry row and, when the mapper is built with cost updating on, recalculates
 * the product's cost from that entry. Criar runs the insert first and calls AtualizarCustoProduto
 * only after the insert succeeds, so a failed insert never touches the product.
 * AtualizarCustoProduto reads current stock and average cost, passes them to
 * UtlCalculo.CalcularCustoMedio and writes the result back. Errors from either step come back in
 * the Retorno instead of being thrown.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.Utilitarios;
using System;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApondamentodeProducao : MapeadorCRUD<ApontamentoProducao>
    {

        /// <summary>
        /// Set only at construction; when true, each successful Criar is followed by the product
        /// cost update.
        /// </summary>
        private bool AtualizarCusto { get; set; }

        public MapeadorApondamentodeProducao(bool atualizarCusto = false)
        {
            Tabela = "tb_chf_apontamento_producao";
            CampoIdentificador = "pk_id";
            this.AtualizarCusto = atualizarCusto;
        }

        public override Retorno Criar(ApontamentoProducao objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            // Column order must match the values appended below: link code, approved quantity,
            // status.
            campos.Append("fk_apontamento, quantidade_aprovada, status_operacao");
            valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            // Current-culture text with commas turned to dots, so it reads as a SQL numeric
            // literal, e.g. 12,5 becomes 12.5.
            valores.Append(objeto.QuantidadeAprovada.ToString().Replace(",", ".") + ", ");
            valores.Append(objeto.Status);
            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                {
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                }
                else
                {
                    retorno.Mensagem = "Cadastro salvo!";
                    // In this branch the cost update's Retorno is returned, so its status and
                    // message replace "Cadastro salvo!".
                    if (this.AtualizarCusto)
                    {
                        retorno = AtualizarCustoProduto(objeto);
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
        /// Null becomes empty text, and each single quote is doubled so the value can sit between
        /// quotes in the SQL, e.g. a'b becomes a''b.
        /// </summary>
        private static string EscaparTexto(object valor)
        {
            return (Convert.ToString(valor) ?? string.Empty).Replace("'", "''");
        }

        private Retorno AtualizarCustoProduto(ApontamentoProducao objeto)
        {
            decimal quantidade = 0;
            decimal custo_medio = 0;
            decimal quantidade_nova = 0;
            decimal custo_unitario = 0;
            Retorno retorno = new Retorno();
            StringBuilder sqlSelect = new StringBuilder();
            sqlSelect.Append(" SELECT p.codigo, p.descricao, e.quantidade, p.custo, p.custo_medio ");
            sqlSelect.AppendLine("FROM produto p ");
            sqlSelect.AppendLine(" INNER JOIN estoque e ON p.codigo = e.codigo_do_produto ");
            sqlSelect.AppendLine(" WHERE p.codigo = '" + EscaparTexto(objeto.ProdutoERP) + "'");
            decimal calculo;
            try
            {
                ICursor iCursor = ObtenhaComando(sqlSelect.ToString())
                                .ObtenhaCursor();
                // Only the first matching row is read; with no stock row, quantity and average
                // cost stay 0.
                if (iCursor.ExisteProximo())
                {
                    iCursor.Proximo();
                    quantidade = iCursor.ObtenhaDecimal("quantidade");
                    custo_medio = iCursor.ObtenhaDecimal("custo_medio");
                }
            }
            catch (Exception ex)
            {
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
            // The new quantity and unit cost come from the production entry being recorded.
            quantidade_nova = objeto.QuantidadeAprovada;
            custo_unitario = objeto.CustoPorUnidade;
            // Previous quantity and average cost go first, then a fixed 1, then the approved
            // quantity and unit cost.
            calculo = UtlCalculo.CalcularCustoMedio(quantidade, custo_medio, 1, quantidade_nova, custo_unitario);
            // The builder is reused for the UPDATE, so the SELECT text must be cleared first.
            sqlSelect.Clear();
            sqlSelect.Append("UPDATE produto set custo = " + objeto.CustoPorUnidade.ToString().Replace(",", ".") + ", ");
            sqlSelect.AppendLine("custo_medio = " + calculo.ToString().Replace(",", "."));
            sqlSelect.AppendLine(" WHERE codigo = '" + EscaparTexto(objeto.ProdutoERP) + "' ");
            try
            {
                // Success means at least one product row changed; a code matching no row gives
                // Status false.
                retorno.Status = ObtenhaComando(sqlSelect.ToString()).Execute() > 0;
                if (!retorno.Status)
                {
                    retorno.Mensagem = "Não foi possível alterar o custo do produto! Motivo: " + retorno.Mensagem;
                }
                else
                {
                    retorno.Mensagem = "custo alterado!";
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
    }
}
