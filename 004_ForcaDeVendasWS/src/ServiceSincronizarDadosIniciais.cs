/*
 * Serves the initial-data sync calls of a mobile client. Each method unpacks a JSON envelope and
 * takes the credential from ObjetoAutenticacao. It runs
 * UtilitarioAutenticacao.AutenticarUsuarioEhAparelho and only then queries FachadaConsultaGenerica
 * for the requested data. All four methods hold the same static lock, so these sync calls run one
 * at a time. Every method except PostSincronizarGrupoVendedor first stores a principal for the
 * request in ContextoPrincipal. Replies go back in a fresh ObjetoComunicacao whose Status is true
 * only when authentication passed and the query finished. Failures are reported through Mensagem
 * with the exception text appended.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Web;
using System.Web.Services;
using ForcaDeVendas.DominioProblema.Entidades;
using ForcaDeVendas.DominioProblema.Mobilidade;
using ForcaDeVendas.FachadaPersistencia.Fachadas;
using ForcaDeVendasWS.DominioProblema.DTO;
using ForcaDeVendasWS.DominioProblema.Uteis.Servicos;
using ForcaDeVendasWS.Servicos.Uteis;
using SabreFramework.Seguranca.Contexto;

namespace ForcaDeVendasWS
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ServiceSincronizarDadosIniciais : ServiceBase, IServiceSincronizarDadosIniciais
    {
        #region Sincronizar Autenticação

        /// <summary>
        /// Shared by all four methods and all instances, so a slow query in one sync call blocks
        /// every other call in this class.
        /// </summary>
        static private object objLockSDI = new Object();

        [WebMethod(EnableSession = true)]
        public string PostSincronizarUsuarioVendedor(string objComJson)
        {
            // Defaults to failure; if authentication returns false no exception is raised, so the
            // reply has Status false and no message.
            ObjetoComunicacao objCom = new ObjetoComunicacao {Status=false};
            try
            {
                lock (objLockSDI)
                {
                    var objCo = objComJson.ConvertaObjetoJsonEmObjetoComunicacao<Aparelho>();
                    var credencial = (objCo.ObjetoAutenticacao as DTOCredencial);
                    var utilitarioAutenticacao = new UtilitarioAutenticacao();
                    // ObtenhaContextoPrincipal already stores the principal in ContextoPrincipal
                    // itself, so this assignment stores the same object again; it needs an active
                    // ASP.NET session.
                    ContextoPrincipal.Principal = utilitarioAutenticacao.ObtenhaContextoPrincipal(credencial);
                    if (utilitarioAutenticacao.AutenticarUsuarioEhAparelho(credencial))
                    {
                        var fachadaConsultaGenerica = new FachadaConsultaGenerica();
                        var aparelho = fachadaConsultaGenerica.LocalizePorChaveAutenticacao((objCo.ObjetoRetorno as Aparelho).ChaveAutenticacao);
                        var fc = new FachadaConsultaGenerica();
                        // The vendor is looked up by the credential's user code, and its
                        // CodigoEmpresa is overwritten with the credential's company before it is
                        // returned.
                        var vendedor = fc.ObtenhaUsuarioVendedor(new Vendedor {Codigo = credencial.CodigoUsuario});
                        vendedor.CodigoEmpresa = credencial.CodigoEmpresa;
                        objCom.ObjetoRetorno = vendedor;
                        var credpadrao = objCom.ObjetoRetorno as SabreFramework.Seguranca.Interfaces.ICredencial;
                        var cred = new SabreFramework.Seguranca.Autenticacao.Credencial {Login = credpadrao.Login};

                        objCom.Status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends here, including a payload or credential that is not of the cast
                // type and so becomes null before a member is read.
                objCom.Mensagem = "Falha ao realizar a sincronização dos dados iniciais do usuario do vendedor, erro ocorreu devido:" + ex.Message; ;
            }
            return objCom.ConvertaObjetoComunicacaoEmObjetoJson();
        }

        #endregion Sincronizar Autenticação

        #region Métodos

        [WebMethod(EnableSession = true)]
        public string PostSincronizarConfiguracoes(string objComJson)
        {
            ObjetoComunicacao objCom = new ObjetoComunicacao { Status = false };
            try
            {
                lock (objLockSDI)
                {
                    // The envelope's payload is read as an Empresa, whose Codigo selects the
                    // configuration below.
                    var objCo = objComJson.ConvertaObjetoJsonEmObjetoComunicacao<Empresa>();
                    var utilitarioAutenticacao = new UtilitarioAutenticacao();
                    var credencial = (objCo.ObjetoAutenticacao as DTOCredencial);
                    // The return value is ignored; the call is kept for its side effect of storing
                    // the principal in ContextoPrincipal.
                    utilitarioAutenticacao.ObtenhaContextoPrincipal(credencial);
                    if (utilitarioAutenticacao.AutenticarUsuarioEhAparelho(credencial))
                    {
                        // The configuration is chosen by both the company code from the payload
                        // and the user code from the credential.
                        objCom.ObjetoRetorno = new FachadaConsultaGenerica().ObterConfiguracaoPorEmpresaEDefinicaoVendedor((objCo.ObjetoRetorno as Empresa).Codigo, (objCo.ObjetoAutenticacao as DTOCredencial).CodigoUsuario);
                        objCom.Status = true;
                    }
                }               
            }
            catch (Exception ex)
            {
                objCom.Mensagem = "Falha ao tentar sicronizar as configurações desta empresa. Devido a" + ex.Message;
            }
            return objCom.ConvertaObjetoComunicacaoEmObjetoJson();
        }

        /// <summary>
        /// Sincronizar os grupos de vendedores
        /// </summary>
        /// <param name="objComJson"></param>
        /// <returns></returns>
        [WebMethod(EnableSession = true)]
        public string PostSincronizarGrupoVendedor(string objComJson)
        {
            var objCom = new ObjetoComunicacao { Status = false };
            try
            {
                lock (objLockSDI)
                {
                    // No principal is installed here; only the user-and-device check guards the
                    // team query, which is keyed by the payload Vendedor's Codigo.
                    var objCo = objComJson.ConvertaObjetoJsonEmObjetoComunicacao<Vendedor>();
                    var utilitarioAutenticacao = new UtilitarioAutenticacao();
                    if (utilitarioAutenticacao.AutenticarUsuarioEhAparelho(objCo.ObjetoAutenticacao as DTOCredencial))
                    {
                        objCom.ObjetoRetorno = new FachadaConsultaGenerica().ObtenhaEquipeVendedor((objCo.ObjetoRetorno as Vendedor).Codigo);
                        objCom.Status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                objCom.Mensagem = "Falhou o processo de sincronização das Equipes de Vendedores. Devido a: " + ex.Message;
            }
            return objCom.ConvertaObjetoComunicacaoEmObjetoJson();
        }
        
        /// <summary>
        /// Sincroniza do vendedor
        /// </summary>
        /// <param name="objComJson"></param>
        /// <returns></returns>
        [WebMethod(EnableSession = true)]
        public string PostSincronizarDadosVendedor(string objComJson)
        {
            // ObjetoRetorno starts as an empty object, so the reply carries that object rather
            // than null when authentication fails or an exception occurs.
            var objCom = new ObjetoComunicacao { ObjetoRetorno = new Object(), Status = false };
            try
            {
                // Parsing happens outside the lock, so malformed JSON fails without waiting on
                // other sync calls.
                var objCo = objComJson.ConvertaObjetoJsonEmObjetoComunicacao<Aparelho>();
                var credencial = (objCo.ObjetoAutenticacao as DTOCredencial);

                lock (objLockSDI)
                {
                    var utilitarioAutenticacao = new UtilitarioAutenticacao();
                    ContextoPrincipal.Principal = utilitarioAutenticacao.ObtenhaContextoPrincipal(credencial);
                    if (utilitarioAutenticacao.AutenticarUsuarioEhAparelho(credencial))
                    {
                        var fc = new FachadaConsultaGenerica();
                        var aparelho = fc.LocalizePorChaveAutenticacao((objCo.ObjetoRetorno as Aparelho).ChaveAutenticacao);
                        // Returns null when no vendor matches the user code; that case becomes an
                        // exception below so that it is reported through Mensagem.
                        var vendedor = fc.LocalizeVendedorComDadosDeAutenticacao(credencial.CodigoUsuario);
                        // Empresa is replaced with an empty instance before the vendor is sent
                        // back.
                        if (vendedor != null)
                            vendedor.Empresa = new Empresa();

                        if (vendedor != null)
                        {
                            objCom.ObjetoRetorno = vendedor;
                            objCom.Status = true;
                        }
                        else
                            throw new Exception("Vendedor não encontrado ou definição não cadastrada!");
                    }
                }
            }
            catch (Exception ex)
            {
                objCom.Mensagem = "Houve uma falha ao tentar sincronizar os dados do vendedor associado à credencial informada. " + ex.Message;
            }
            return objCom.ConvertaObjetoComunicacaoEmObjetoJson();
        }
        #endregion Métodos
    }
}
