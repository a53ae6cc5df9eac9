/*
 * Gives the login layer one entry point to a FachadaLogin for connecting to a database, checking
 * credentials and licences, and reading catalogs and users. Each method builds a new facade for
 * each call and returns the facade's result unchanged. The controller therefore keeps no state,
 * and its calls may come in any order.
 */
using System.Collections.Generic;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.FachadaPersistencia.Fachadas;

namespace ZennoVio.Controladores
{
    public class ControladorLogin
    {
        /// <summary>
        /// The definition goes to the facade as given, with no checks here. The Retorno that comes
        /// back, success or failure, is passed to the caller untouched.
        /// </summary>
        public Retorno ConectarBancoDados(DefinicaoConexao definicao)
        {
            FachadaLogin fachada = new FachadaLogin();
            Retorno retorno = fachada.ConectarBancoDados(definicao);
            return retorno;
        }

        public List<DefinicaoConexao> ObterCatalogoBancoDados()
        {
            FachadaLogin fachada = new FachadaLogin();
            return (fachada.ObterCatalogo());
        }

        public Retorno VerificarLogin(Login login)
        {
            FachadaLogin fachada = new FachadaLogin();
            return (fachada.VerificarLogin(login));
        }

        public List<Login> ObterUsuarios()
        {
            FachadaLogin fachada = new FachadaLogin();
            return (fachada.ObterUsuarios());
        }

        public List<LicencaModulo> ObterLicencas()
        {
            FachadaLogin fachada = new FachadaLogin();
            return (fachada.ObterLicencas());
        }

        public bool VerificarValidadeLicenca()
        {
            FachadaLogin fachada = new FachadaLogin();
            return (fachada.VerificarValidadeLicenca());
        }

        public bool VerificarConexao()
        {
            FachadaLogin fachada = new FachadaLogin();
            return (fachada.VerificarConexao());
        }
    }
}
