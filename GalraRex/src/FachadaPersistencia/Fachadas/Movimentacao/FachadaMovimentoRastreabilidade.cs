using System.Collections.Generic;
using GalraRex.DominioProblema.Enumeradores;
using GalraRex.FachadaPersistencia.Mapeadores.Movimentacao;
using SabreFramework.DominioProblema;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema.Logistica;

namespace GalraRex.FachadaPersistencia.Fachadas.Movimentacao
{
    /// <summary>Traceability movements posted by the documents of other modules.</summary>
    public class FachadaMovimentoRastreabilidade
    {
        public Retorno VerificarProdutoRastreabilidade(string codigoProduto) => new MapeadorMovimentoRastreabilidade().VerificarProdutoRastreabilidade(codigoProduto);

        /// <summary>Exit posting: each record moves by its QuantidadeAtual as given (negative takes from the balance).</summary>
        public Retorno LancarRastreabilidadesSaida(List<IRastreabilidade> rastreabilidades, long codigoItem, ETipoMovimento tipo)
            => new MapeadorMovimentoRastreabilidade().LancarMovimentos(rastreabilidades, codigoItem, tipo, 1);

        /// <summary>Cancelling a production item returns each record's movement: it moves by the reverse of QuantidadeAtual.</summary>
        public Retorno LancarRetornoRastreabilidadesCancelamentoIndustria(List<IRastreabilidade> rastreabilidades, long codigoItem, ETipoMovimento tipo)
            => new MapeadorMovimentoRastreabilidade().LancarMovimentos(rastreabilidades, codigoItem, tipo, -1);
    }
}
