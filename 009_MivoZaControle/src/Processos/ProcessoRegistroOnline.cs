/*
 * Registers a single boleto online with the bank's collection service in two HTTP calls. The first
 * fetches an OAuth client-credentials token using the configuration's ClienteId and SecretPass.
 * The second posts a SOAP envelope built from the boleto with that token as authorization.
 * ObterBoletoOnline maps the Boleto and its payer into the request fields, so it needs the
 * configuration, payer, address and city to be loaded. Errors from either call come back as a
 * failed Retorno instead of an exception, and a success stores the number the bank returned.
 */
using BoletoConector.Utilitarios;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using MivoZa.Controle.RegistroOnline;
using MivoZa.Controle.Utilitarios;
using MivoZa.DominioProblema.Entidades;
using MivoZa.DominioProblema.RegistroOnline;
using MivoZa.FachadaPersistencia.Fachadas;
using Newtonsoft.Json;
using SabreFramework.DominioProblema;
using SabreFramework.Utilitarios;
using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace MivoZa.Controle.Processos
{
    /// <summary>
    /// Registro online de boletos no banco: o token de acesso (TokenRest) pelas credenciais da
    /// configuração, o envelope SOAP com a requisição do boleto (BoletoOnlineBB) e a gravação do
    /// número que o banco devolve. O endereço do serviço é a configuração UrlRegistroBoletoOnline
    /// (variável de ambiente, senão appSettings).
    /// </summary>
    public abstract class ProcessoRegistroOnline
    {
        /// <summary>
        /// The environment variable takes precedence over appSettings. Trimming trailing slashes
        /// keeps exactly one slash before the service path: "X/" and "X" both become
        /// "X/oauth/token". If neither setting exists, url is null and the call throws, which both
        /// callers catch.
        /// </summary>
        private static string Endereco(string servico)
        {
            string url = Environment.GetEnvironmentVariable("UrlRegistroBoletoOnline") ?? ConfigurationManager.AppSettings["UrlRegistroBoletoOnline"];
            return url.TrimEnd('/') + "/" + servico;
        }

        /// <summary>
        /// Pede o token de acesso com o ClienteId e o SecretPass da configuração; a falha vem em retorno.
        /// </summary>
        public static TokenRest ObterToken(ConfiguracaoBoleto configuracao)
        {
            try
            {
                using (WebClient cliente = new WebClient())
                {
                    // HTTP Basic authentication: the base64 of "ClienteId:SecretPass".
                    cliente.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(configuracao.ClienteId + ":" + configuracao.SecretPass));
                    cliente.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    // The form body requests a client-credentials token for the
                    // boleto-registration scope. An HTTP error, a network failure or unreadable
                    // JSON throws and ends in the catch below.
                    TokenRest token = JsonConvert.DeserializeObject<TokenRest>(cliente.UploadString(Endereco("oauth/token"), "grant_type=client_credentials&scope=cobranca.registro-boletos"));
                    // The JSON does not set retorno, so success is marked here; callers check
                    // token.retorno.Status before using the token.
                    token.retorno = new Retorno(true);
                    return token;
                }
            }
            catch (Exception ex)
            {
                TokenRest token = new TokenRest();
                token.retorno = new Retorno(false, ex.Message);
                return token;
            }
        }

        /// <summary>
        /// A requisição de registro do boleto: convênio e carteira da configuração, datas e valor do
        /// boleto, e o pagador.
        /// </summary>
        public static BoletoOnlineBB ObterBoletoOnline(Boleto boleto)
        {
            string convenio = boleto.Configuracao.Beneficiario.CodigoBeneficiario;
            // Punctuation is stripped so the length test below counts only the document's
            // characters; a null CpfCnpj becomes an empty string.
            string inscricao = UtilitarioTexto.RemoverCaracteresEspeciais(boleto.Pagador.CpfCnpj ?? "");
            // Dates are formatted "dd.MM.yyyy". The value uses the invariant culture, so 1234.5 is
            // always sent as "1234.50" and never with a comma.
            return new BoletoOnlineBB
            {
                numeroConvenio = convenio,
                numeroCarteira = boleto.Carteira.ToString(),
                numeroVariacaoCarteira = boleto.Configuracao.VariacaoCarteira,
                codigoModalidadeTitulo = boleto.CodigoModalidade.ToString(),
                dataEmissaoTitulo = boleto.DataDocumento.ToString("dd.MM.yyyy"),
                dataVencimentoTitulo = boleto.DataVencimento.ToString("dd.MM.yyyy"),
                valorOriginalTitulo = boleto.ValorDocumento.ToString("0.00", CultureInfo.InvariantCulture),
                codigoAceiteTitulo = boleto.Aceite,
                codigoTipoTitulo = UtilitarioBanco.ObterCodigoEspecieDocumento(boleto.CodigoBanco, boleto.Especie),
                textoNumeroTituloBeneficiario = boleto.NumeroDocumento,
                textoNumeroTituloCliente = "000" + (convenio ?? "").PadLeft(7, '0') + boleto.SequenciaNossoNumero.ToString("0000000000"),
                codigoTipoInscricaoPagador = inscricao.Length > 11 ? "2" : "1",
                numeroInscricaoPagador = inscricao,
                nomePagador = boleto.Pagador.Pessoa.TipoPessoa == ETipoPessoa.Fisica ? boleto.Pagador.Nome : boleto.Pagador.RazaoSocial,
                textoEnderecoPagador = (boleto.Pagador.Endereco.Logradouro + " " + boleto.Pagador.Endereco.Numero).Trim(),
                numeroCepPagador = UtilitarioTexto.RemoverCaracteresEspeciais(boleto.Pagador.Endereco.Cep ?? ""),
                nomeMunicipioPagador = boleto.Pagador.Endereco.Cidade.Nome,
                nomeBairroPagador = boleto.Pagador.Endereco.Bairro,
                siglaUfPagador = boleto.Pagador.Endereco.Cidade.Uf,
                quantidadeDiasProtesto = boleto.DiasProtesto.ToString(),
                codigoTipoCanalSolicitacao = "5"
            };
        }

        /// <summary>
        /// Registra o boleto no banco e grava o número do registro; recusado, a mensagem do banco
        /// vem no retorno.
        /// </summary>
        public static Retorno RegistrarBoleto(Boleto boleto)
        {
            // Each registration requests a fresh token; a token failure is returned as is.
            TokenRest token = ObterToken(boleto.Configuracao);
            if (!token.retorno.Status)
                return token.retorno;
            try
            {
                Envelope envelope = new Envelope { Header = new Header(), Body = new Body { BoletoOnlineBB = ObterBoletoOnline(boleto) } };
                string resposta;
                using (WebClient cliente = new WebClient { Encoding = Encoding.UTF8 })
                {
                    // The scheme comes from the token response itself, e.g. "Bearer <token>".
                    cliente.Headers[HttpRequestHeader.Authorization] = token.token_type + " " + token.access_token;
                    cliente.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    cliente.Headers["SOAPAction"] = "registrarBoleto";
                    resposta = cliente.UploadString(Endereco("registrarBoleto"), envelope.EscreveSoapBoletoOnlineBB());
                }
                // Matching on the local name ignores the response's XML namespaces. If there is no
                // "resposta" element, First throws and the catch returns the message.
                XElement campos = XDocument.Parse(resposta).Descendants().First(e => e.Name.LocalName == "resposta");
                // A missing field reads as an empty string rather than null.
                Func<string, string> campo = nome => (string)campos.Elements().FirstOrDefault(e => e.Name.LocalName == nome) ?? "";
                // Any return code other than "0", including a missing one, is treated as a refusal
                // and returns the bank's error text.
                if (campo("codigoRetornoPrograma") != "0")
                    return new Retorno(false, campo("textoMensagemErro"));
                // Stores the bank's title number against boleto.Codigo, so the boleto passed in is
                // expected to be one already stored.
                return new FachadaBoletos().AtualizarRegistroOnline(boleto.Codigo, campo("textoNumeroTituloCobrancaBb"));
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }
    }
}
