/*
 * Reads and writes a company's IConfiguracao. ObtenhaConfiguracao is keyed by company code.
 * SalveConfiguracoes takes no separate key, because IConfiguracao carries its own CodigoEmpresa.
 */
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;

namespace DradaRix.PrototipoCriador.Interfaces.Fachada
{
    /// <summary>
    /// Cuidado alterar uma interface com este cabecalho
    /// </summary>
    [ObjetoRemoto]
    public interface IFachadaConfiguracoes : IObjetoRemoto
    {
        IConfiguracao ObtenhaConfiguracao(long codEmpresa);
        void SalveConfiguracoes(IConfiguracao configuracao);        
    }
}
