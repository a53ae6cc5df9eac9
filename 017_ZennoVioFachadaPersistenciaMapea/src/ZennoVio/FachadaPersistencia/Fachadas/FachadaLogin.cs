/*
 * Exposes login, connection-definition, license and permission operations by forwarding each call
 * to a persistence mapper and returning its answer as is. Creating, altering and deleting
 * definitions and listing the catalog go to MapeadorCatalogoBancoDados, and every other method
 * goes to MapeadorLogin. Each method builds a new mapper for its one call, so the facade holds no
 * state and enforces no call order; any required order, such as connecting before checking a
 * login, is left to the mappers.
 */
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.FachadaPersistencia.Mapeadores.Configuração;
using ZennoVio.FachadaPersistencia.Mapeadores.Movimentos;
using System;
using System.Collections.Generic;


namespace ZennoVio.FachadaPersistencia.Fachadas
{
    public class FachadaLogin
    {
        /// <summary>
        /// Connects with the caller's DefinicaoConexao, while ReconectarBancoDados further down
        /// takes no argument and leaves it to the mapper to decide what to reconnect to.
        /// </summary>
        public Retorno ConectarBancoDados(DefinicaoConexao definicao)
        {
            return new MapeadorLogin().ConectarBancoDados(definicao);
        }

        /// <summary>
        /// The definition methods pass the DefinicaoConexao, or only its identifier string for
        /// deletion, unchanged to a fresh catalog mapper and return that mapper's Retorno without
        /// inspecting it.
        /// </summary>
        public Retorno CriarDefinicaoConexao(DefinicaoConexao definicao)
        {
            return new MapeadorCatalogoBancoDados().CriarDefinicao(definicao);
        }

        public Retorno AlterarDefinicaoConexao(DefinicaoConexao definicao)
        {
            return new MapeadorCatalogoBancoDados().AlterarDefinicao(definicao);
        }

        public Retorno ExcluirDefinicaoConexao(String identificador)
        {
            return new MapeadorCatalogoBancoDados().ExcluirDefinicao(identificador);
        }

        public List<DefinicaoConexao> ObterCatalogo()
        {
            return new MapeadorCatalogoBancoDados().ObterCatalogo();
        }

        public Retorno VerificarLogin(Login login)
        {
            return new MapeadorLogin().VerificarLogin(login);
        }

        public List<Login> ObterUsuarios()
        {
            return new MapeadorLogin().ObterUsuarios();
        }

        public List<LicencaModulo> ObterLicencas()
        {
            return new MapeadorLogin().ObterLicencas();
        }

        /// <summary>
        /// The permission and license checks return the mapper's Boolean directly, with no Retorno
        /// to carry a message back to the caller.
        /// </summary>
        public Boolean VerificarPermissaoDefinicoes(String usuario)
        {
            return new MapeadorLogin().VerificarPermissaoDefinicoes(usuario);
        }

        public Boolean VerificarPermissaoLembrarSenha(String usuario)
        {
            return new MapeadorLogin().VerificarPermissaoLembrarSenha(usuario);
        }

        public Boolean VerificarValidadeLicenca()
        {
            return new MapeadorLogin().VerificarValidadeLicenca();
        }

        public Retorno ReconectarBancoDados()
        {
            return new MapeadorLogin().ReconectarBancoDados();
        }

        public Boolean VerificarConexao()
        {
            return new MapeadorLogin().VerificarConexao();
        }
        public Retorno ObterLicencasAtualizadasServidor()
        {
            return new MapeadorLogin().ObterLicencasAtualizadasServidor();
        }

        public DateTime ObterDataVerificacaoLicenca()
        {
            return new MapeadorLogin().ObterDataVerificacaoLicenca();
        }

        /// <summary>
        /// Returns void, so no result or failure status comes back through this facade.
        /// </summary>
        public void PreencherVersaoBancoDados()
        {
            new MapeadorLogin().PreencherVersaoBancoDados();
        }

        public Retorno LancarLogSenhas(String mensagem)
        {
            return new MapeadorLogin().LancarLogSenhas(mensagem);
        }

    }
}
