/*
 * Company access: Consultar fetches one IEmpresa by code and ObtenhaEmpresas lists them all.
 * DiminuaUmNumeroNaSequenciaNfse is a void command that takes only a company code.
 */
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;
using System.Collections.Generic;

namespace DradaRix.PrototipoCriador.Interfaces.Fachada
{
    /// <summary>
    /// Cuidado alterar uma interface com este cabecalho
    /// </summary>
    [ObjetoRemoto]
    public interface IFachadaEmpresa : IObjetoRemoto
    {
        IEmpresa Consultar(long codigo);
        IList<IEmpresa> ObtenhaEmpresas();
        void DiminuaUmNumeroNaSequenciaNfse(long codigoEmpresa);
    }
}
