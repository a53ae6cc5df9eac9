/*
 * Web service that authenticates a user and device from a JSON-wrapped DTOCredencial and answers
 * with a JSON ObjetoComunicacao. It checks the company code against the configured database
 * catalog, then loads the principal context and the company configuration. It returns the
 * synchronization interval in ObjetoRetorno and sets Status from the authentication result.
 */
using System;
using System.Linq;
using System.ServiceModel.Activation;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using ForcaDeVendas.Controle.Cadastros;
using ForcaDeVendas.DominioProblema.Mobilidade;
using ForcaDeVendasWS.DominioProblema.Apresentacao;
using ForcaDeVendasWS.DominioProblema.DTO;
using ForcaDeVendasWS.DominioProblema.Uteis.Servicos;
using ForcaDeVendasWS.Servicos.Uteis;
using Newtonsoft.Json;
using SabreFramework.Persistencia;
using SabreFramework.Persistencia.ConexaoBancoDados;

namespace ForcaDeVendasWS
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ServiceAutenticarCredencial : WebService, IServiceAutenticarCredencial
    {
        [WebMethod(EnableSession = true)]
        public string PostAutenticarCredencial(string jsonObjetoComunicacao)
        {
            var objetoComunicacao = new ObjetoComunicacao() { Status = false };
            try
            {
                var objetoComunicacaoCredencial = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<DTOCredencial>(jsonObjetoComunicacao);
                var dtoCredencial = new DTOCredencial();

                // The lambda reads Status when it is invoked, so the check after authentication
                // sees the value assigned by AutenticarUsuarioEhAparelho.
                Func<bool> VerifiqueStatus = () => !objetoComunicacao.Status;
                dtoCredencial = objetoComunicacaoCredencial.ObjetoAutenticacao as DTOCredencial;

                // The company code is compared as a string with each catalog Identificador. If
                // nothing matches, the method returns at once with Status false.
                var bancoSelecionado = CatalogoBancoDados.ObtenhaCatalogoBancoDados().FirstOrDefault(c => c.Identificador == dtoCredencial.CodigoEmpresa.ToString());
                if (bancoSelecionado == null)
                {
                    objetoComunicacao.Mensagem = "Código da empresa inválida ou não configurada no servidor!";
                    return JsonConvert.SerializeObject(objetoComunicacao, SabreCustomResult.ObtenhaJsonSerializerSettings());
                }

                var utilitarioAutenticacao = new UtilitarioAutenticacao();
                utilitarioAutenticacao.ObtenhaContextoPrincipal(dtoCredencial);

                var configuracao = ((Configuracao) new ControladorConfiguracao().Pesquisar(dtoCredencial.CodigoEmpresa));

                // The interval is set before authentication, so it is returned even when Status
                // ends up false.
                objetoComunicacao.ObjetoRetorno = configuracao.IntervaloSincronizacao;

                // The client-supplied TokenAcesso is overwritten with a constant before
                // authentication.
                dtoCredencial.TokenAcesso = "<TOKEN_ACESSO>";

                objetoComunicacao.Status = utilitarioAutenticacao.AutenticarUsuarioEhAparelho(dtoCredencial);
                if(VerifiqueStatus())
                    objetoComunicacao.Mensagem =
                        "Falha na autenticação: Aparelho inativo ou não configurado corretamente. Contate o administrador!";

            }
            catch (Exception ex)
            {
                // Any failure, including a missing credential, is reported as
                // FalhaAutenticarCredencial through MensagemErro, which also releases the sync
                // semaphore.
                objetoComunicacao.Mensagem = Comunicacao.MensagemErro(ex, EMensagemErroComunicacao.FalhaAutenticarCredencial);
            }
            GerenteConexao.FecharConexaoWeb();
            return JsonConvert.SerializeObject(objetoComunicacao, SabreCustomResult.ObtenhaJsonSerializerSettings());
        }
    }
}
