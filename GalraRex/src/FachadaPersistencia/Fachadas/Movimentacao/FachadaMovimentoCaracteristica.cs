/*
 * Passes each grade movement operation straight to a new MapeadorMovimentoCaracteristica and adds
 * no logic of its own. Incluir and Alterar write a movement line and move the characteristic's
 * stock by its quantity or by the change in it. AtualizarEstoqueGradeParaCancelamentoApontamento
 * takes back what the lines of one status had added.
 * ExcluirMovimentoCaracteristicaPorCodigoMovimento only deletes the lines. A cancellation that
 * must restore stock therefore reads the lines and reverses them before deleting them, since
 * deleted lines can no longer be read.
 */
using System.Collections.Generic;
using GalraRex.DominioProblema.Enumeradores;
using GalraRex.DominioProblema.Movimentacao;
using GalraRex.FachadaPersistencia.Mapeadores.Movimentacao;
using SabreFramework.DominioProblema;

namespace GalraRex.FachadaPersistencia.Fachadas.Movimentacao
{
    /// <summary>Grade (colour/size) stock movements.</summary>
    public class FachadaMovimentoCaracteristica
    {
        public bool VerificarProdutoUtilizaGrade(string codigoProduto) => new MapeadorMovimentoCaracteristica().VerificarProdutoUtilizaGrade(codigoProduto);

        public Retorno Incluir(MovimentoCaracteristicaProduto movimento) => new MapeadorMovimentoCaracteristica().Incluir(movimento);

        public Retorno Alterar(MovimentoCaracteristicaProduto movimento) => new MapeadorMovimentoCaracteristica().Alterar(movimento);

        public List<MovimentoCaracteristicaProduto> ObterMovimentoCaracteristicaPorCodigoMovimento(long codigo, EStatusMovimentoCaracteristica status)
            => new MapeadorMovimentoCaracteristica().ObterMovimentoCaracteristicaPorCodigoMovimento(codigo, status);

        public Retorno AtualizarEstoqueGradeParaCancelamentoApontamento(List<MovimentoCaracteristicaProduto> movimentos, EStatusMovimentoCaracteristica status)
            => new MapeadorMovimentoCaracteristica().AtualizarEstoqueGradeParaCancelamentoApontamento(movimentos, status);

        public Retorno ExcluirMovimentoCaracteristicaPorCodigoMovimento(long codigo) => new MapeadorMovimentoCaracteristica().ExcluirMovimentoCaracteristicaPorCodigoMovimento(codigo);
    }
}
