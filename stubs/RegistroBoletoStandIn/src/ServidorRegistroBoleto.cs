// Stand-in for the bank's online boleto registration service: not the real service. An
// HttpListener on 127.0.0.1 answers two requests from their content:
// - POST oauth/token with HTTP Basic credentials (client id and secret, both non-empty) and
//   grant_type=client_credentials: a JSON access token (access_token, token_type, expires_in),
//   kept in memory; anything else is 401 {"error":"invalid_client"};
// - POST registrarBoleto with "Authorization: Bearer <token>" (a token it issued, else 401) and a
//   SOAP envelope whose body is the sch:requisicao of one boleto: a sch:resposta whose
//   codigoRetornoPrograma is 0 with the bank's title number (textoNumeroTituloCobrancaBb, the
//   client's number), or 5 with textoMensagemErro naming the first required field left empty, or
//   naming a title number already registered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml.Linq;

namespace RegistroBoletoStandIn
{
    public class ServidorRegistroBoleto : IDisposable
    {
        const string NsSchema = "http://www.tibco.com/schemas/bws_registro_cbr/Recursos/XSD/Schema.xsd";

        static readonly string[] Obrigatorios =
        {
            "numeroConvenio", "numeroCarteira", "dataEmissaoTitulo", "dataVencimentoTitulo", "valorOriginalTitulo", "textoNumeroTituloCliente",
            "codigoTipoInscricaoPagador", "numeroInscricaoPagador", "nomePagador", "textoEnderecoPagador", "numeroCepPagador", "nomeMunicipioPagador", "siglaUfPagador"
        };

        readonly HttpListener listener = new HttpListener();
        readonly HashSet<string> tokens = new HashSet<string>();
        readonly HashSet<string> registrados = new HashSet<string>();

        public ServidorRegistroBoleto(int porta)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + porta + "/");
            listener.Start();
            new System.Threading.Thread(Atender) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        void Atender()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }   // listener closed
                lock (tokens)
                    Responder(ctx);
            }
        }

        void Responder(HttpListenerContext ctx)
        {
            string pedido = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string autorizacao = ctx.Request.Headers["Authorization"] ?? "";
            string caminho = ctx.Request.Url.AbsolutePath.TrimEnd('/');
            int status = 200;
            string tipo = "application/json", corpo;

            if (ctx.Request.HttpMethod == "POST" && caminho.EndsWith("/oauth/token"))
            {
                string[] credencial = autorizacao.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(autorizacao.Substring(6))).Split(new[] { ':' }, 2) : new string[0];
                if (credencial.Length == 2 && credencial.All(c => c != "") && pedido.Contains("grant_type=client_credentials"))
                {
                    string token = Guid.NewGuid().ToString("N");
                    // The token is kept until the process stops and never expires here, though
                    // expires_in announces 600 seconds.
                    tokens.Add(token);
                    corpo = "{\"access_token\":\"" + token + "\",\"token_type\":\"Bearer\",\"expires_in\":600}";
                }
                else
                {
                    status = 401;
                    corpo = "{\"error\":\"invalid_client\"}";
                }
            }
            else if (ctx.Request.HttpMethod == "POST" && caminho.EndsWith("/registrarBoleto") && tokens.Contains(autorizacao.Replace("Bearer ", "")))
            {
                tipo = "text/xml; charset=utf-8";
                try { corpo = Registrar(pedido); }
                catch (Exception e)
                {
                    status = 500;
                    corpo = "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\"><SOAP-ENV:Body><SOAP-ENV:Fault><faultcode>SOAP-ENV:Client</faultcode><faultstring>" +
                            SecurityElement.Escape(e.Message) + "</faultstring></SOAP-ENV:Fault></SOAP-ENV:Body></SOAP-ENV:Envelope>";
                }
            }
            else
            {
                status = 401;
                corpo = "{\"error\":\"invalid_token\"}";
            }

            byte[] resposta = Encoding.UTF8.GetBytes(corpo);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = tipo;
            ctx.Response.OutputStream.Write(resposta, 0, resposta.Length);
            ctx.Response.Close();
        }

        string Registrar(string envelope)
        {
            XElement requisicao = XDocument.Parse(envelope).Descendants(XName.Get("requisicao", NsSchema)).Single();
            Func<string, string> valor = nome => ((string)requisicao.Elements().FirstOrDefault(e => e.Name.LocalName == nome) ?? "").Trim();

            string numero = valor("textoNumeroTituloCliente");
            // Required fields are only checked for being present and non-empty, never for their
            // format or value.
            string vazio = Obrigatorios.FirstOrDefault(c => valor(c) == "");
            string erro = vazio != null ? "Campo obrigatório não informado: " + vazio
                : registrados.Contains(numero) ? "Título " + numero + " já registrado." : null;
            if (erro == null)
                registrados.Add(numero);

            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\"><SOAP-ENV:Body>" +
                   "<ns0:resposta xmlns:ns0=\"" + NsSchema + "\">" +
                   "<ns0:codigoRetornoPrograma>" + (erro == null ? "0" : "5") + "</ns0:codigoRetornoPrograma>" +
                   "<ns0:textoMensagemErro>" + SecurityElement.Escape(erro ?? "") + "</ns0:textoMensagemErro>" +
                   "<ns0:textoNumeroTituloCobrancaBb>" + (erro == null ? SecurityElement.Escape(numero) : "") + "</ns0:textoNumeroTituloCobrancaBb>" +
                   "<ns0:numeroCarteiraCobranca>" + SecurityElement.Escape(valor("numeroCarteira")) + "</ns0:numeroCarteiraCobranca>" +
                   "<ns0:codigoCliente>" + SecurityElement.Escape(valor("numeroConvenio")) + "</ns0:codigoCliente>" +
                   "</ns0:resposta></SOAP-ENV:Body></SOAP-ENV:Envelope>";
        }
    }
}
