/*
 * Returns the IConfiguracaoNFSe for the company whose long code is passed as empresa.
 */
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;
using SabreFramework.Distribuicao.Interfaces;

namespace DradaRix.PrototipoCriador.Interfaces.Fachada
{
    public interface IFachadaConfiguracaoNFSe : IObjetoRemoto
    {
        IConfiguracaoNFSe ObterConfiguracaoNFSe(long empresa);
    }
}
