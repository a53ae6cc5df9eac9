/*
 * Part of MapeadorApontamentoProduto. It records the kind-specific link of a production entry that
 * already has its Codigo, then applies the matching stock movement and traceability movements, all
 * keyed by that code.
 */
using GalraRex.DominioProblema.Enumeradores;
using GalraRex.FachadaPersistencia.Mapeadores.Estoque;
using GalraRex.FachadaPersistencia.Mapeadores.Movimentacao;
using GalraRex.PrototipoCriador.Interfaces.Fachada.Estoque;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.Utilitarios;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public partial class MapeadorApontamentoProduto
    {
        /// <summary>
        /// Writes the item's link by its kind (TipoProduto) and posts the effects that
        /// CancelarVinculoTipoProduto reverses: a finished product enters stock, intermediate and raw
        /// material leave it, discarded scrap enters and other scrap leaves; the item's traceability
        /// records move by the same sign (Industria_Apontamento). A null TipoProduto writes nothing.
        /// </summary>
        private Retorno ManterVinculoTipoProduto(ApontamentoProduto objeto)
        {
            var retorno = new Retorno();
            string sinal;
            string historico;
            // Type patterns pick the case. A null TipoProduto matches no case and reaches default,
            // which returns the Retorno created above unchanged.
            switch (objeto.TipoProduto)
            {
                case ApontamentoProdutoAcabado acabado:
                    acabado.CodigoVinculoApontamento = objeto.Codigo;
                    retorno = new MapeadorApontamentoProdutoAcabado().Criar(acabado);
                    sinal = "+";
                    historico = "Indústria: Apontamento Produto Acabado";
                    break;
                case ApontamentoProdutoIntermediario intermediario:
                    intermediario.CodigoVinculoApontamento = objeto.Codigo;
                    retorno = new MapeadorApontamentoProdutoIntermediario().Criar(intermediario);
                    sinal = "-";
                    historico = "Indústria: Apontamento Produto Intermediário";
                    break;
                case ApontamentoProdutoMateriaPrima materiaPrima:
                    materiaPrima.CodigoVinculoApontamento = objeto.Codigo;
                    retorno = new MapeadorApontamentoProdutoMateriaPrima().Criar(materiaPrima);
                    sinal = "-";
                    historico = "Indústria: Apontamento Produto Matéria Prima";
                    break;
                case ApontamentoRefugo refugo:
                    refugo.CodigoVinculoApontamento = objeto.Codigo;
                    retorno = new MapeadorApontamentoRefugo().Criar(refugo);
                    // Example: scrap whose TipoTratamento is Descartar enters stock (+) and moves
                    // traceability by +1; scrap with any other treatment leaves stock (-) and
                    // moves it by -1.
                    sinal = refugo.TipoTratamento == ETipoTratamento.Descartar ? "+" : "-";
                    historico = "Indústria: Apontamento Refugo";
                    break;
                default:
                    return retorno;
            }
            // A failed link stops here, before any stock or traceability movement.
            if (!retorno.Status)
                return retorno;

            // The entry's Quantidade moves, as decimal, in the deposit field. The flag after the
            // product code is true only for an exit when UtlValidacao.BaixaEstoqueNegativo()
            // returns true; for an entry it is always false.
            retorno = new MapeadorEstoque().AtualizarQuantidadeEstoque(ECampoEstoque.Deposito, (decimal)objeto.Quantidade, sinal, objeto.Produto.Codigo,
                                                                      sinal == "-" && UtlValidacao.BaixaEstoqueNegativo(), historico, objeto.Codigo.ToString());
            // Traceability moves only after a successful stock update, and only when the product
            // has traceability records; its result then becomes the method's result.
            if (retorno.Status && objeto.Produto.Rastreabilidades.Count > 0)
                retorno = new MapeadorMovimentoRastreabilidade().LancarMovimentos(objeto.Produto.Rastreabilidades, objeto.Codigo,
                                                                                   ETipoMovimento.Industria_Apontamento, sinal == "+" ? 1 : -1);
            return retorno;
        }
    }
}
