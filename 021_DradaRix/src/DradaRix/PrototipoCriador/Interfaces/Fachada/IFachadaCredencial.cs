/*
 * Credential queries over the framework's ICredencial type. A search takes a text value with an
 * EFiltrosPesquisa selector, a single credential is fetched by long code, and VerifiquePermissao
 * answers yes or no for a user code and ETipoPermissao.
 */
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;
using SabreFramework.Seguranca.Interfaces;
using System.Collections.Generic;

namespace DradaRix.PrototipoCriador.Interfaces.Fachada
{
    /// <summary>
    /// Cuidado alterar uma interface com este cabecalho
    /// </summary>
    [ObjetoRemoto]
    public interface IFachadaCredencial : IObjetoRemoto
    {
        IList<ICredencial> ObtenhaCredenciais(string valor, EFiltrosPesquisa filtro);
        ICredencial ObtenhaCredencial(long codigo);
        bool VerifiquePermissao(long codigoUsuario, ETipoPermissao permissao);
    }
}
