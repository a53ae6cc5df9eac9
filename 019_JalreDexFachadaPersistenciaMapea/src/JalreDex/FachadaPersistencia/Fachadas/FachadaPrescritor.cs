/*
 * Passes each prescriber operation to the mapper returned by
 * CriadorMapeadoresReceituarioOptico.CrieMapeadorPrescritor and returns its results unchanged.
 */
using System.Collections.Generic;
using JalreDex.FachadaPersistencia.Mapeadores.Criadores;
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Anotadores.Criacao;

namespace JalreDex.FachadaPersistencia.Fachadas
{
    [InterfaceReferencia(typeof(IFachadaPrescritor))]
    public class FachadaPrescritor : IFachadaPrescritor
    {
        /// <summary>
        /// The creator is called on every access, so each method works with whatever mapper that
        /// call returns.
        /// </summary>
        private IMapeadorPrescritor Mapeador
        {
            get { return CriadorMapeadoresReceituarioOptico.CrieMapeadorPrescritor(); }
        }

        public IPrescritor ObtenhaPrescritor(IPrescritor medico)
        {
            return Mapeador.Consultar(medico);
        }

        public void SalvarPrescritor(IPrescritor medico)
        {
            Mapeador.Salvar(medico);
        }

        public void AlterarPrescritor(IPrescritor medico)
        {
            Mapeador.Alterar(medico);
        }

        /// <summary>
        /// The bool comes straight from the mapper's Excluir.
        /// </summary>
        public bool ExcluirPrescritor(IPrescritor medico)
        {
            return Mapeador.Excluir(medico);
        }

        /// <summary>
        /// The arguments reach ObtenhaPrescritors as the same array, with no checks here.
        /// </summary>
        public IList<IPrescritor> ObtenhaPrescritors(params object[] args)
        {
            return Mapeador.ObtenhaPrescritors(args);
        }
    }
}
