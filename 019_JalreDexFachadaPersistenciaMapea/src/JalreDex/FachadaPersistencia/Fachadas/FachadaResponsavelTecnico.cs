/*
 * Forwards technical-manager lookups, saves, changes, deletes and listings to the mapper from
 * CriadorMapeadoresReceituarioOptico.CrieMapeadorResponsavelTecnico.
 * ObtenhaResponsavelTecnicoVigente is the one lookup that takes no argument.
 */
using System.Collections.Generic;
using JalreDex.FachadaPersistencia.Mapeadores.Criadores;
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Anotadores.Criacao;

namespace JalreDex.FachadaPersistencia.Fachadas
{
    [InterfaceReferencia(typeof(IFachadaResponsavelTecnico))]
    public class FachadaResponsavelTecnico : IFachadaResponsavelTecnico
    {
        /// <summary>
        /// No mapper is held in a field; each access asks the creator.
        /// </summary>
        private IMapeadorResponsavelTecnico Mapeador
        {
            get { return CriadorMapeadoresReceituarioOptico.CrieMapeadorResponsavelTecnico(); }
        }

        public IResponsavelTecnico ObtenhaResponsavelTecnico(IResponsavelTecnico responsavelTecnico)
        {
            return Mapeador.Consultar(responsavelTecnico);
        }

        /// <summary>
        /// The mapper's ObtenhaResponsavelTecnicoVigente decides which manager counts as current.
        /// </summary>
        public IResponsavelTecnico ObtenhaResponsavelTecnicoVigente()
        {
            return Mapeador.ObtenhaResponsavelTecnicoVigente();
        }

        public void SalvarResponsavelTecnico(IResponsavelTecnico responsavelTecnico)
        {
            Mapeador.Salvar(responsavelTecnico);
        }

        public void AlterarResponsavelTecnico(IResponsavelTecnico responsavelTecnico)
        {
            Mapeador.Alterar(responsavelTecnico);
        }

        /// <summary>
        /// The result is the mapper's own bool.
        /// </summary>
        public bool ExcluirResponsavelTecnico(IResponsavelTecnico responsavelTecnico)
        {
            return Mapeador.Excluir(responsavelTecnico);
        }

        /// <summary>
        /// The params array is forwarded unchanged.
        /// </summary>
        public IList<IResponsavelTecnico> ObtenhaResponsaveisTecnicos(params object[] args)
        {
            return Mapeador.ObtenhaResponsaveisTecnicos(args);
        }
    }
}
