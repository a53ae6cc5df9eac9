/*
 * Declares an ObjetoRemoto-tagged facade contract for fetching, saving, altering and deleting
 * IResponsavelTecnico objects and for listing them.
 */
using SabreFramework.Anotadores.Distribuicao;
using SabreFramework.Distribuicao.Interfaces;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using System.Collections.Generic;

namespace JalreDex.PrototipoCriador.Interfaces.Fachada
{
    [ObjetoRemoto]
    public interface IFachadaResponsavelTecnico : IObjetoRemoto
    {
        IResponsavelTecnico ObtenhaResponsavelTecnico(IResponsavelTecnico responsavelTecnico);
        /// <summary>
        /// Takes no argument, unlike ObtenhaResponsavelTecnico, which receives an
        /// IResponsavelTecnico.
        /// </summary>
        IResponsavelTecnico ObtenhaResponsavelTecnicoVigente();
        void SalvarResponsavelTecnico(IResponsavelTecnico responsavelTecnico);
        void AlterarResponsavelTecnico(IResponsavelTecnico responsavelTecnico);
        /// <summary>
        /// Deletion reports its outcome as a bool, while save and alter return nothing.
        /// </summary>
        bool ExcluirResponsavelTecnico(IResponsavelTecnico responsavelTecnico);

        /// <summary>
        /// Accepts any number of arguments, including none, through params.
        /// </summary>
        IList<IResponsavelTecnico> ObtenhaResponsaveisTecnicos(params object[] args);
    }
}
