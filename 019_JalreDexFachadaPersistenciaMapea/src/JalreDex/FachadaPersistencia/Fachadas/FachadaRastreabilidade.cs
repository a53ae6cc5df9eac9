/*
 * Hands traceability saves, changes and the per-service-order listing to the mapper from
 * CriadorMapeadoresReceituarioOptico.CrieMapeadorRastreabilidade, with no logic of its own.
 */
using System.Collections.Generic;
using JalreDex.FachadaPersistencia.Mapeadores.Criadores;
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Anotadores.Criacao;

namespace JalreDex.FachadaPersistencia.Fachadas
{
    [InterfaceReferencia(typeof(IFachadaRastreabilidade))]
    public class FachadaRastreabilidade : IFachadaRastreabilidade
    {
        /// <summary>
        /// Obtained from the creator again on each access.
        /// </summary>
        private IMapeadorRastreabilidade Mapeador
        {
            get { return CriadorMapeadoresReceituarioOptico.CrieMapeadorRastreabilidade(); }
        }

        /// <summary>
        /// Returns whatever object the mapper's Salvar returns.
        /// </summary>
        public IRastreabilidade Salvar(IRastreabilidade rastreabilidade)
        {
            return Mapeador.Salvar(rastreabilidade);
        }

        public IRastreabilidade Alterar(IRastreabilidade rastreabilidade)
        {
            return Mapeador.Alterar(rastreabilidade);
        }

        /// <summary>
        /// The service order is passed as is, and the mapper decides how it is used.
        /// </summary>
        public IList<IRastreabilidade> ObtenhaTodasRastreabilidades(IOrdemServico ordemServico)
        {
            return Mapeador.ObtenhaTodasRastreabilidades(ordemServico);
        }
    }
}
