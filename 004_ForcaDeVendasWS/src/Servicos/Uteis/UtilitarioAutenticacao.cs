/*
 * Checks a mobile credential in three short-circuited steps: a positive company code, a registered
 * and enabled device, and a token check backed by the company's configuration. Separately, it
 * builds the security principal for a request from the credential and the ASP.NET session ID.
 */
using System.Web;
using System.Web.Services;
using System.Web.UI;
using ForcaDeVendas.DominioProblema.Mobilidade;
using ForcaDeVendas.FachadaPersistencia.Fachadas;
using ForcaDeVendas.FachadaPersistencia.Persistencia;
using ForcaDeVendasWS.DominioProblema.DTO;
using ForcaDeVendasWS.DominioProblema.Uteis;
using ForcaDeVendasWS.DominioProblema.Uteis.Servicos;
using SabreFramework.Seguranca.Autenticacao;
using SabreFramework.Seguranca.Contexto;
using SabreFramework.Seguranca.Interfaces;

namespace ForcaDeVendasWS.Servicos.Uteis
{
    public class UtilitarioAutenticacao : WebService
    {
        [WebMethod(EnableSession = true)]
        private bool Autenticar(Credencial credencial)
        {            
            return credencial.CodigoEmpresa > 0;
        }

        [WebMethod(EnableSession = true)]
        private bool AutenticarAparelho(Aparelho aparelhoOrigem)
        {
            var fc = new FachadaConsultaGenerica();
            var dadosAparelho = fc.LocalizePorChaveAutenticacao(aparelhoOrigem.ChaveAutenticacao);
            // Reads Configuracao.CodigoEmpresa, so the device from ToAparelhoMbl must carry a
            // configuration; that configuration is then replaced by the one loaded for the
            // company.
            aparelhoOrigem.Configuracao = new FachadaConsultaGenerica().ObterConfiguracao(aparelhoOrigem.Configuracao.CodigoEmpresa);
            // An unknown device is saved as disabled and rejected; a known one passes only when
            // its stored Status is true, so a new device fails until that record is enabled.
            if (dadosAparelho == null)
            {
                var fachadaCadastros = new FachadaCadastros();
                aparelhoOrigem.Status = false;
                fachadaCadastros.CriarCadAparelho(aparelhoOrigem);
            }
            else
            {
                if (dadosAparelho.Status)
                    return true;
            }
            return false;
        }

        [WebMethod(EnableSession = true)]
        public bool AutenticarUsuarioEhAparelho(DTOCredencial dtoCredencial)
        {
            // The device step can write a record, so it runs only after the company check passes,
            // and the token step runs only after both.
            return Autenticar(dtoCredencial.ToCredencial()) && AutenticarAparelho(dtoCredencial.ToAparelhoMbl()) && AutenticarUsuarioValidacao(dtoCredencial);
        }

        [WebMethod(EnableSession = true)]
        private bool AutenticarUsuarioValidacao(DTOCredencial credencial)
        {
            // An empty or null token is replaced on the DTO itself, so it then takes the same path
            // as the fixed accepted token.
            if (string.IsNullOrEmpty(credencial.TokenAcesso))
                credencial.TokenAcesso = "<TOKEN_ACESSO>";

            if (credencial.TokenAcesso == "<TOKEN_ACESSO>")
            {
                var fachadaConsultaGenerica = new FachadaConsultaGenerica();
                var config = fachadaConsultaGenerica.ObterConfiguracao(credencial.CodigoEmpresa);
                // Passes when the company's configuration has a positive Codigo; any other token
                // value returns false.
                return config.Codigo > 0;
            }

            return false;
        }

        [WebMethod(EnableSession = true)]
        public Principal ObtenhaContextoPrincipal(DTOCredencial dtoCredencial)
        {
            Principal principal = new Principal();
            // Requires an active ASP.NET session; a null HttpContext.Current or Session throws
            // here.
            principal.Credencial = new Credencial { CodigoEmpresa = dtoCredencial.CodigoEmpresa, Login = dtoCredencial.Login, Senha = dtoCredencial.Senha, SessaoID = HttpContext.Current.Session.SessionID } as ICredencial;

            // Stores the principal globally as well as returning it, so callers that ignore the
            // result still install it.
            ContextoPrincipal.Principal = principal;
            return principal;
        }
    }
}
