/*
 * Moves one column of a product's estoque row up or down in two steps. It first reads the current
 * value, then runs an UPDATE that adds or subtracts the quantity, sent as a parameter, in SQL. Any
 * exception from either step becomes a failed Retorno carrying the exception's message, so callers
 * receive a result instead of a throw.
 */
using System;
using GalraRex.PrototipoCriador.Interfaces.Fachada.Estoque;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.ConexaoBancoDados;

namespace GalraRex.FachadaPersistencia.Mapeadores.Estoque
{
    /// <summary>Stock quantities of the estoque table, one row per product (codigo_do_produto).</summary>
    public class MapeadorEstoque : MapeadorAbstrato
    {
        /// <summary>
        /// Adds (sinal "+") or takes (sinal "-") the quantity in the chosen column. A withdrawal larger
        /// than the stock on hand is refused unless baixaEstoqueNegativo allows it.
        /// </summary>
        public Retorno AtualizarQuantidadeEstoque(ECampoEstoque campo, decimal quantidade, string sinal, string codigoProduto,
                                                  bool baixaEstoqueNegativo, string historico, string documento)
        {
            // The enum member's name, lowercased, becomes the column name in both statements, so
            // each ECampoEstoque member has to match a column of estoque exactly.
            var coluna = campo.ToString().ToLowerInvariant();
            try
            {
                using (var consulta = ObtenhaComando("SELECT coalesce(" + coluna + ", 0) FROM estoque WHERE codigo_do_produto = @produto"))
                {
                    var atual = consulta.AdicioneParametro("produto", codigoProduto).ObtenhaValorUnico();
                    // coalesce turns a null column into 0, so a null result is treated as the
                    // product having no estoque row at all.
                    if (atual == null)
                        return new Retorno(false, "Produto " + codigoProduto + " sem registro de estoque (" + historico + ", documento " + documento + ").");
                    // Example: 3 on hand, quantidade 5, sinal "-": the withdrawal is refused
                    // unless baixaEstoqueNegativo is set; with it, the update below leaves -2. Any
                    // sinal other than "-" skips this check.
                    if (sinal == "-" && !baixaEstoqueNegativo && Convert.ToDecimal(atual) < quantidade)
                        return new Retorno(false, "Estoque insuficiente do produto " + codigoProduto + " (" + historico + ", documento " + documento + ").");
                }
                // Only "-" subtracts; every other sinal, including null or "", adds the quantity.
                using (var comando = ObtenhaComando("UPDATE estoque SET " + coluna + " = coalesce(" + coluna + ", 0) " + (sinal == "-" ? "-" : "+") +
                                                    " @quantidade WHERE codigo_do_produto = @produto"))
                {
                    comando.AdicioneParametro("quantidade", quantidade).AdicioneParametro("produto", codigoProduto).Execute();
                }
                return new Retorno(true);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }
    }
}
