/*
 * Saves production reports in tb_chf_apontamento_producao and, when the constructor asks for it,
 * recalculates the cost of each finished product the report produces. Criar inserts the row and
 * then, if AtualizarCusto is set, hands over to AtualizarCustoProduto, whose result replaces the
 * insert's. For each product, that routine reads current stock and costs, computes a new average
 * through UtlCalculo.CalcularCustoMedio, updates the produto row, and then copies that row into
 * variacao_preco, in that order. Editar and MudarStatusParaCancelado change the quantity and
 * status of rows already saved.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.Utilitarios;
using System;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApontamentoProducao : MapeadorCRUD<ApontamentoProducao>
    {
        /// <summary>
        /// atualizarCusto defaults to false, so cost recalculation runs only for callers that
        /// request it.
        /// </summary>
        public MapeadorApontamentoProducao(bool atualizarCusto = false)
        {
            Tabela = "tb_chf_apontamento_producao";
            CampoIdentificador = "pk_id";
            AtualizarCusto = atualizarCusto;
        }

        private bool AtualizarCusto { get; set; }

        public override Retorno Criar(ApontamentoProducao objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            campos.Append("fk_apontamento, quantidade_aprovada, status_operacao");
            valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            // A decimal comma in QuantidadeAprovada's text becomes a point for the SQL number,
            // e.g. 10,5 becomes 10.5.
            valores.Append(objeto.QuantidadeAprovada.ToString().Replace(",", ".") + ", ");
            valores.Append(objeto.Status);
            try
            {
                ret = CriarRegistro(campos.ToString(), valores.ToString());
                if (!ret.Status)
                    ret.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + ret.Mensagem;
                else
                {
                    ret.Mensagem = "Cadastro salvo!";
                    if (AtualizarCusto)
                    {
                        // The cost step's Retorno replaces the insert's, so its status and message
                        // are what the caller sees. A cost failure is reported as a failure even
                        // though the report row is already saved.
                        ret = AtualizarCustoProduto(objeto);
                    }
                }
                return ret;
            }
            catch (System.Exception ex)
            {
                ret.Mensagem = ex.Message;
                ret.Status = false;
                return ret;
            }
        }

        public override Retorno Editar(ApontamentoProducao objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder campos = new StringBuilder();
            // The row is located by objeto.Codigo, and quantity and status are the only columns
            // rewritten.
            campos.Append("quantidade_aprovada = " + objeto.QuantidadeAprovada.ToString().Replace(",", ".") + ", ");
            campos.Append("status_operacao = " + objeto.Status.ToString());
            try
            {
                ret = EditarRegistro(campos.ToString(), objeto.Codigo);
                if (!ret.Status)
                    ret.Mensagem = "Não foi possível o registro! " + ret.Mensagem;
                else
                    ret.Mensagem = "Registro Alterado!";
                return ret;
            }
            catch (System.Exception ex)
            {
                ret.Mensagem = ex.Message;
                ret.Status = false;
                return ret;
            }
        }

        public Retorno MudarStatusParaCancelado(ApontamentoProducao objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder sql = new StringBuilder();
            sql.Append("update tb_chf_apontamento_producao set ");
            sql.Append(" status_operacao = " + ((int)EStatus.Cancelado).ToString());
            // Cancels by the report key CodigoVinculo, so every production row of that report is
            // set to cancelled. Success requires at least one changed row.
            sql.Append(" where fk_apontamento = " + objeto.CodigoVinculo.ToString());
            try
            {
                ret.Status = ObtenhaComando(sql.ToString()).Execute() > 0;
                if (!ret.Status)
                    ret.Mensagem = "Não foi possível o registro! " + ret.Mensagem;
                else
                    ret.Mensagem = "Registro Alterado!";
                return ret;
            }
            catch (System.Exception ex)
            {
                ret.Mensagem = ex.Message;
                ret.Status = false;
                return ret;
            }
        }

        private Retorno AtualizarCustoProduto(ApontamentoProducao objeto)
        {
            decimal quantidadeCorrente = 0;
            decimal custoMedioCorrente = 0;
            decimal custoCorrente = 0;
            decimal quantidadeNova;
            decimal custoNovo;
            Retorno ret = new Retorno(true);
            StringBuilder parametros = new StringBuilder();
            // With no finished products, a successful Retorno is returned.
            if (objeto.ProdutosSaidaPA.Count > 0)
            {
                foreach (var item in objeto.ProdutosSaidaPA)
                {
                    // The product code sits inside a quoted SQL literal, so its single quotes are
                    // doubled first. The escaped code is reused in the select, update and insert
                    // below.
                    string codigoProduto = EscaparTexto(item.CodigoProduto);
                    // Resetting the three values for each item keeps a product with no stock row
                    // from inheriting the previous product's figures.
                    quantidadeCorrente = 0;
                    custoMedioCorrente = 0;
                    custoCorrente = 0;
                    parametros.Clear();
                    // The inner join with estoque means a product without a stock row returns no
                    // row here.
                    parametros.Append(" SELECT p.codigo, p.descricao, e.quantidade, p.custo, p.custo_medio ");
                    parametros.AppendLine("FROM produto p ");
                    parametros.AppendLine(" INNER JOIN estoque e ON p.codigo = e.codigo_do_produto ");
                    parametros.AppendLine(" WHERE p.codigo = '" + codigoProduto + "'");
                    try
                    {
                        ICursor cursor = ObtenhaComando(parametros.ToString()).ObtenhaCursor();
                        // A product with no stock row uses zeros as the basis for the average.
                        if (cursor.ExisteProximo())
                        {
                            cursor.Proximo();
                            quantidadeCorrente = cursor.ObtenhaDecimal("quantidade");
                            custoMedioCorrente = cursor.ObtenhaDecimal("custo_medio");
                            custoCorrente = cursor.ObtenhaDecimal("custo");
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failed read stops the whole loop and returns at once. Products handled
                        // earlier keep their updates.
                        ret.Status = false;
                        ret.Mensagem = ex.Message;
                        return ret;
                    }
                    quantidadeNova = item.Quantidade;
                    custoNovo = objeto.CustoPorUnidade;
                    // Every product is costed at the same CustoPorUnidade from the report, while
                    // the quantity comes from each item.
                    var custoMedio = UtlCalculo.CalcularCustoMedio(quantidadeCorrente, custoMedioCorrente, 1, quantidadeNova, custoNovo);
                    parametros.Clear();
                    // The previous custo and custo_medio are saved into the anterior columns, and
                    // both cost dates take the report date, so the row holds the old and new
                    // values side by side.
                    parametros.Append("UPDATE produto set custo = " + objeto.CustoPorUnidade.ToString().Replace(",", ".") + ", ");
                    parametros.AppendLine("custo_medio = " + custoMedio.ToString().Replace(",", ".") + ", ");
                    parametros.AppendLine("data_custo = '" + objeto.DataApontamento.ToString("yyyy-MM-dd") + "', ");
                    parametros.AppendLine("data_custo_medio = '" + objeto.DataApontamento.ToString("yyyy-MM-dd") + "',");
                    parametros.AppendLine("custo_anterior = " + custoCorrente.ToString().Replace(",", ".") + ", ");
                    parametros.AppendLine("custo_medio_anterior = " + custoMedioCorrente.ToString().Replace(",", ".") + " ");
                    parametros.AppendLine(" WHERE codigo = '" + codigoProduto + "' ");
                    try
                    {
                        ret.Status = ObtenhaComando(parametros.ToString()).Execute() > 0;
                        if (!ret.Status)
                            ret.Mensagem = "Não foi possível alterar o custo do produto! Motivo: " + ret.Mensagem;
                        else
                        {
                            ret.Mensagem = "custo alterado!";
                        }
                    }
                    catch (System.Exception ex)
                    {
                        ret.Mensagem = ex.Message;
                        ret.Status = false;
                    }
                    parametros.Clear();
                    // The insert runs after the update and copies the produto row as it now
                    // stands. The history row therefore holds the new costs, plus the report date,
                    // the logged-in user's code, the current time and the fixed tag 'EP'.
                    parametros.Append("INSERT INTO variacao_preco (select ");
                    parametros.AppendLine("codigo,subcodigo,banho,tipo,modelo,codigo_grupo,descricao,'" + objeto.DataApontamento.ToString("yyyy-MM-dd") + "',preco_varejo, ");
                    parametros.AppendLine("preco_atacado,custo,custo_medio," + UtlGeral.ObterUsuarioLogado().Codigo.ToString() + ",'" + DateTime.Now.ToString("HH:mm:ss") + "','EP'");
                    parametros.AppendLine(" FROM produto ");
                    parametros.AppendLine(" WHERE codigo = '" + codigoProduto + "') ");
                    try
                    {
                        // ret keeps only the latest outcome. A failed update or insert does not
                        // stop the loop, and the returned Retorno reflects the history insert of
                        // the last product.
                        ret.Status = ObtenhaComando(parametros.ToString()).Execute() > 0;
                        if (!ret.Status)
                            ret.Mensagem = "Não foi possível gravar a variação de preços do produto! Motivo: " + ret.Mensagem;
                        else
                        {
                            ret.Mensagem = "variação de preços gravada!";
                        }
                    }
                    catch (System.Exception ex)
                    {
                        ret.Mensagem = ex.Message;
                        ret.Status = false;
                    }
                }
            }
            return ret;
        }

        private static string EscaparTexto(object valor)
        {
            // Convert.ToString accepts null without throwing. Single quotes are doubled so the
            // text can sit inside a quoted SQL literal, e.g. AB'1 becomes AB''1.
            return Convert.ToString(valor).Replace("'", "''");
        }
    }
}
