using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;

namespace DradaRix.PrototipoCriador.Interfaces.Fachada
{
    /// <summary>
    /// Cuidado alterar uma interface com este cabecalho
    /// </summary>
    [ObjetoRemoto]
    public interface IServicoPreparacaoContextoInicial: IObjetoRemoto
    {
        /// <summary>
        /// Called once to prepare the application context before other remote services are used.
        /// </summary>
        void InicieContextoAplicacao();
    }
}
