/*
 * Keeps grade stock in step with its movement lines. Each write to
 * tb_movimento_caracteristica_produto in Incluir and Alterar is followed by AtualizarEstoqueGrade,
 * which adds a signed quantity to the characteristic's row in tb_caracteristica_produto. Incluir
 * adds the line's full quantity, Alterar adds the difference from the stored sum, and the
 * cancellation method adds the negated quantity. None of these methods opens a transaction, so the
 * line write and the stock update run as separate commands.
 */
using System;
using System.Collections.Generic;
using GalraRex.DominioProblema.Enumeradores;
using GalraRex.DominioProblema.Movimentacao;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.ConexaoBancoDados;

namespace GalraRex.FachadaPersistencia.Mapeadores.Movimentacao
{
    /// <summary>
    /// Grade (colour/size) stock: each product characteristic keeps its quantity (tb_caracteristica_produto)
    /// and each movement line (tb_movimento_caracteristica_produto) adds its quantity to it.
    /// </summary>
    public class MapeadorMovimentoCaracteristica : MapeadorAbstrato
    {
        /// <summary>
        /// Any row in tb_caracteristica_produto for the product counts as using grade; zero rows
        /// gives false.
        /// </summary>
        public bool VerificarProdutoUtilizaGrade(string codigoProduto)
        {
            using (var comando = ObtenhaComando("SELECT count(*) FROM tb_caracteristica_produto WHERE fk_produto = @produto"))
                return Convert.ToInt64(comando.AdicioneParametro("produto", codigoProduto).ObtenhaValorUnico()) > 0;
        }

        /// <summary>Inserts a line (a new movement code when Codigo is 0) and adds its quantity to the grade stock.</summary>
        public Retorno Incluir(MovimentoCaracteristicaProduto movimento)
        {
            try
            {
                // A Codigo of 0 takes the next number after the highest stored code, or 1 when the
                // table is empty; for example, a highest code of 41 gives 42. A nonzero Codigo
                // adds another line under that existing movement code.
                if (movimento.Codigo == 0)
                    using (var comando = ObtenhaComando("SELECT coalesce(max(codigo), 0) + 1 FROM tb_movimento_caracteristica_produto"))
                        movimento.Codigo = Convert.ToInt64(comando.ObtenhaValorUnico());
                using (var comando = ObtenhaComando("INSERT INTO tb_movimento_caracteristica_produto (codigo, fk_caracteristica, quantidade, status, fk_empresa) " +
                                                    "VALUES (@codigo, @caracteristica, @quantidade, @status, @empresa)"))
                    comando.AdicioneParametro("codigo", movimento.Codigo).AdicioneParametro("caracteristica", movimento.CodigoCaracteristica)
                           .AdicioneParametro("quantidade", movimento.Quantidade).AdicioneParametro("status", (int)movimento.Status)
                           .AdicioneParametro("empresa", movimento.CodigoEmpresa).Execute();
                // The quantity is added to stock as given, so a negative quantity takes from it.
                // If the characteristic has no row, the line stays inserted but a failure is
                // returned.
                return AtualizarEstoqueGrade(movimento.CodigoCaracteristica, movimento.Quantidade, movimento.Codigo);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        /// <summary>
        /// Changes a line's quantity and moves the grade stock by the difference; a line not yet
        /// stored under this movement code (e.g. an entry's code) is included.
        /// </summary>
        public Retorno Alterar(MovimentoCaracteristicaProduto movimento)
        {
            try
            {
                // When no line exists for this code and characteristic, the change becomes an
                // Incluir, which adds the whole quantity to stock.
                using (var comando = ObtenhaComando("SELECT count(*) FROM tb_movimento_caracteristica_produto WHERE codigo = @codigo AND fk_caracteristica = @caracteristica"))
                    if (Convert.ToInt64(comando.AdicioneParametro("codigo", movimento.Codigo).AdicioneParametro("caracteristica", movimento.CodigoCaracteristica).ObtenhaValorUnico()) == 0)
                        return Incluir(movimento);
                decimal anterior;
                // The stored quantity, or 0 when there is none, is read before the update so that
                // stock can move by the difference.
                using (var comando = ObtenhaComando("SELECT coalesce(sum(quantidade), 0) FROM tb_movimento_caracteristica_produto WHERE codigo = @codigo AND fk_caracteristica = @caracteristica"))
                    anterior = Convert.ToDecimal(comando.AdicioneParametro("codigo", movimento.Codigo).AdicioneParametro("caracteristica", movimento.CodigoCaracteristica).ObtenhaValorUnico());
                using (var comando = ObtenhaComando("UPDATE tb_movimento_caracteristica_produto SET quantidade = @quantidade, status = @status WHERE codigo = @codigo AND fk_caracteristica = @caracteristica"))
                    comando.AdicioneParametro("quantidade", movimento.Quantidade).AdicioneParametro("status", (int)movimento.Status)
                           .AdicioneParametro("codigo", movimento.Codigo).AdicioneParametro("caracteristica", movimento.CodigoCaracteristica).Execute();
                // Example: 10 stored and a new quantity of 4 move the stock by 4 - 10 = -6.
                return AtualizarEstoqueGrade(movimento.CodigoCaracteristica, movimento.Quantidade - anterior, movimento.Codigo);
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        public List<MovimentoCaracteristicaProduto> ObterMovimentoCaracteristicaPorCodigoMovimento(long codigo, EStatusMovimentoCaracteristica status)
        {
            var lista = new List<MovimentoCaracteristicaProduto>();
            // Only lines of the given status are returned; the status is compared by its integer
            // value.
            using (var comando = ObtenhaComando("SELECT codigo, fk_caracteristica, quantidade, status, fk_empresa FROM tb_movimento_caracteristica_produto WHERE codigo = @codigo AND status = @status"))
            {
                var cursor = comando.AdicioneParametro("codigo", codigo).AdicioneParametro("status", (int)status).ObtenhaCursor();
                while (cursor.Proximo())
                    lista.Add(new MovimentoCaracteristicaProduto
                    {
                        Codigo = cursor.ObtenhaLongo("codigo"),
                        CodigoCaracteristica = cursor.ObtenhaLongo("fk_caracteristica"),
                        Quantidade = cursor.ObtenhaDecimal("quantidade"),
                        Status = (EStatusMovimentoCaracteristica)cursor.ObtenhaInteiro("status"),
                        CodigoEmpresa = cursor.ObtenhaLongo("fk_empresa")
                    });
            }
            return lista;
        }

        /// <summary>Takes back from the grade stock what the lines of this status had added.</summary>
        public Retorno AtualizarEstoqueGradeParaCancelamentoApontamento(List<MovimentoCaracteristicaProduto> movimentos, EStatusMovimentoCaracteristica status)
        {
            var retorno = new Retorno(true);
            // Lines of other statuses are skipped. Each kept line's quantity is negated, so a line
            // of 5 takes 5 from stock. An empty list, or one with no match, returns success.
            foreach (var movimento in movimentos.FindAll(m => m.Status == status))
            {
                retorno = AtualizarEstoqueGrade(movimento.CodigoCaracteristica, -movimento.Quantidade, movimento.Codigo);
                // The first failure stops the loop and is returned; reversals already applied stay
                // in place.
                if (!retorno.Status)
                    break;
            }
            return retorno;
        }

        public Retorno ExcluirMovimentoCaracteristicaPorCodigoMovimento(long codigo)
        {
            // Only the lines are deleted, and stock is left untouched, so any reversal has to run
            // first. Success is returned even when no line matched. An exception is not caught
            // here and reaches the caller, unlike in Incluir and Alterar.
            using (var comando = ObtenhaComando("DELETE FROM tb_movimento_caracteristica_produto WHERE codigo = @codigo"))
                comando.AdicioneParametro("codigo", codigo).Execute();
            return new Retorno(true);
        }

        /// <summary>
        /// A null stock counts as 0 before the quantity is added. An unknown characteristic fails;
        /// on success, CodigoRegistro carries the movement code.
        /// </summary>
        private Retorno AtualizarEstoqueGrade(long caracteristica, decimal quantidade, long codigoMovimento)
        {
            using (var comando = ObtenhaComando("UPDATE tb_caracteristica_produto SET quantidade = coalesce(quantidade, 0) + @quantidade WHERE pk_caracteristica = @caracteristica"))
            {
                var linhas = comando.AdicioneParametro("quantidade", quantidade).AdicioneParametro("caracteristica", caracteristica).Execute();
                return linhas > 0 ? new Retorno(true) { CodigoRegistro = codigoMovimento } : new Retorno(false, "Característica " + caracteristica + " não encontrada.");
            }
        }
    }
}
