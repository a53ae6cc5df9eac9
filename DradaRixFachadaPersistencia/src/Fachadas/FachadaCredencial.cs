/*
 * Passes user credential lookups and permission checks straight to MapeadorCredencial, without
 * checks of its own.
 */
using System.Collections.Generic;
using DradaRix.FachadaPersistencia.Mapeadores;
using DradaRix.PrototipoCriador.Interfaces.Fachada;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Anotadores.Criacao;
using SabreFramework.Seguranca.Interfaces;

namespace DradaRix.FachadaPersistencia.Fachadas
{
    [InterfaceReferencia(typeof(IFachadaCredencial))]
    public class FachadaCredencial : IFachadaCredencial
    {
        private readonly MapeadorCredencial mapeador = new MapeadorCredencial();

        /// <summary>
        /// With EFiltrosPesquisa.Codigo, valor must parse as a whole number; otherwise it is
        /// matched, ignoring case, as the beginning of the login.
        /// </summary>
        public IList<ICredencial> ObtenhaCredenciais(string valor, EFiltrosPesquisa filtro)
        {
            return mapeador.ObtenhaCredenciais(valor, filtro);
        }

        public ICredencial ObtenhaCredencial(long codigo)
        {
            return mapeador.ObtenhaCredencial(codigo);
        }

        /// <summary>
        /// Gives true only when a row links the user to that permission, so an unknown user gives
        /// false.
        /// </summary>
        public bool VerifiquePermissao(long codigoUsuario, ETipoPermissao permissao)
        {
            return mapeador.VerifiquePermissao(codigoUsuario, permissao);
        }
    }
}
