/*
 * Declares a facade contract, tagged ObjetoRemoto, for fetching, saving, altering and deleting
 * IPrescritor objects and for listing them.
 */
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using System.Collections.Generic;

namespace JalreDex.PrototipoCriador.Interfaces.Fachada
{
    [ObjetoRemoto]
    public interface IFachadaPrescritor : IObjetoRemoto
    {
        IPrescritor ObtenhaPrescritor(IPrescritor medico);
        void SalvarPrescritor(IPrescritor medico);
        void AlterarPrescritor(IPrescritor medico);
        bool ExcluirPrescritor(IPrescritor medico);

        /// <summary>
        /// Takes a params object array, so callers may pass any number of arguments or none; the
        /// contract leaves their meaning to implementations.
        /// </summary>
        IList<IPrescritor> ObtenhaPrescritors(params object[] args);
    }
}
