/*
 * Wraps MapeadorDadosSincronizacao for a company's synchronisation run: read the latest run,
 * insert a new one, update its description and state, and move every running run to concluded.
 */
using ForcaDeVendas.DominioProblema.Dados;
using ForcaDeVendas.DominioProblema.Entidades;
using ForcaDeVendas.FachadaPersistencia.Persistencia;
using SabreFramework.DominioProblema;

namespace ForcaDeVendas.FachadaPersistencia.Fachadas
{
    /// <summary>The synchronisation runs: the current one of a company, its start, its end and the unlock after a failure.</summary>
    public class FachadaDadosSincronizacao
    {
        public DadosSincronizacao ObtenhaDadosSincronizacaoAtual(Empresa empresa)
        {
            return new MapeadorDadosSincronizacao().ObtenhaAtual(empresa);
        }

        public void CriarDadosSincronizacao(DadosSincronizacao dados)
        {
            new MapeadorDadosSincronizacao().Insira(dados);
        }

        public Retorno EditarDadosSincronizacao(DadosSincronizacao dados)
        {
            // The Retorno is true only when Edite's result is exactly 1; any other value gives
            // false.
            return new Retorno(new MapeadorDadosSincronizacao().Edite(dados) == 1);
        }

        public void DesbloquearSemaforo()
        {
            new MapeadorDadosSincronizacao().DesbloquearSemaforo();
        }
    }
}
