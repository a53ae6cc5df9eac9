/*
 * Declares city lookups. A city can be found by name plus UF string or by numeric code, and the
 * IMunicipioSetec records can be listed. AtualizeCodigoMunicipioSetec takes no input and returns
 * nothing, so it works only through side effects behind the facade.
 */
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;
using System;
using System.Collections.Generic;

namespace DradaRix.PrototipoCriador.Interfaces.Fachada
{
    /// <summary>
    /// Cuidado alterar uma interface com este cabecalho
    /// </summary>
    [ObjetoRemoto]
    public interface IFachadaCidade : IObjetoRemoto
    {
        /// <summary>
        /// String here is System.String, the same type as string. The UF parameter's name is
        /// capitalised, unlike cidade.
        /// </summary>
        ICidade ObtenhaCidadePorCidadeEstado(String cidade, String UF);
        ICidade ObtenhaCidade(long codigo);
        IList<IMunicipioSetec> ObtenhaListaMunicipiosSetec();
        void AtualizeCodigoMunicipioSetec();
    }
}
