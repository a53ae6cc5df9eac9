/*
 * Passes company reads and the NFS-e number decrement straight to MapeadorEmpresa.
 */
using System.Collections.Generic;
using DradaRix.FachadaPersistencia.Mapeadores;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using DradaRix.PrototipoCriador.Interfaces.Fachada;
using SabreFramework.Anotadores.Criacao;

namespace DradaRix.FachadaPersistencia.Fachadas
{
    [InterfaceReferencia(typeof(IFachadaEmpresa))]
    public class FachadaEmpresa : IFachadaEmpresa
    {
        private readonly MapeadorEmpresa mapeador = new MapeadorEmpresa();

        /// <summary>
        /// The company comes with its city, state and country read in the same query.
        /// </summary>
        public IEmpresa Consultar(long codigo)
        {
            return mapeador.Consultar(codigo);
        }

        public IList<IEmpresa> ObtenhaEmpresas()
        {
            return mapeador.ObtenhaEmpresas();
        }

        /// <summary>
        /// The decrement runs as one UPDATE in the database and changes nothing when the code
        /// matches no company.
        /// </summary>
        public void DiminuaUmNumeroNaSequenciaNfse(long codigoEmpresa)
        {
            mapeador.DiminuaUmNumeroNaSequenciaNfse(codigoEmpresa);
        }
    }
}
