/*
 * Serves IFachadaMovimentacao by handing each call to a new MapeadorCabecalhoMovimentacao, which
 * looks the company and sequence up in both header tables and gives null when neither has them.
 */
using GalraRex.FachadaPersistencia.Mapeadores.Movimentacao;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using GalraRex.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Anotadores.Criacao;

namespace GalraRex.FachadaPersistencia.Fachadas.Movimentacao
{
    [InterfaceReferencia(typeof(IFachadaMovimentacao))]
    public class FachadaMovimentacao : IFachadaMovimentacao
    {
        public IMovimentacao ObtenhaMovimentacao(long empresa, long sequencia)
        {
            return new MapeadorCabecalhoMovimentacao().Consultar(empresa, sequencia);
        }
    }
}
