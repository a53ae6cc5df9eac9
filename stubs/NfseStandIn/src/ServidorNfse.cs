// Stand-in for the municipality's NFS-e web service (Goiânia's GerarNfse, ABRASF 2 layout): not the
// real service. An HttpListener on 127.0.0.1 takes a SOAP 1.1 GerarNfse whose ArquivoXML holds a
// GerarNfseEnvio and answers a GerarNfseResposta from its content: the new NFS-e (number,
// verification code, values) or, for a bad request, the list of messages (code, message,
// correction). It checks the XML-DSig signature, the provider's and taker's CPF/CNPJ check digits,
// the service value and description, and that the RPS was not converted before (kept in memory).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace NfseStandIn
{
    public class ServidorNfse : IDisposable
    {
        const string NsNfse = "http://nfse.goiania.go.gov.br/xsd/nfse_gyn_v02.xsd";
        const string NsWs = "http://nfse.goiania.go.gov.br/ws/";

        readonly HttpListener listener = new HttpListener();
        readonly HashSet<string> rpsConvertidos = new HashSet<string>();
        /// <summary>
        /// The note numbers restart from 1 and the converted RPS are forgotten each time the
        /// process starts, since both live only in memory; the municipal service keeps its issued
        /// notes and their numbering.
        /// </summary>
        long ultimoNumero;

        public ServidorNfse(int porta)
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
                Responder(ctx);
            }
        }

        void Responder(HttpListenerContext ctx)
        {
            string corpo;
            try
            {
                XmlDocument envelope = new XmlDocument();
                envelope.Load(ctx.Request.InputStream);
                XmlNode arquivo = envelope.GetElementsByTagName("ArquivoXML", NsWs)[0];
                if (arquivo == null || arquivo.ParentNode.LocalName != "GerarNfse")
                    throw new Exception("Operação não suportada: esperado GerarNfse com ArquivoXML.");
                corpo = "<GerarNfseResponse xmlns=\"" + NsWs + "\"><GerarNfseResult>" + SecurityElement.Escape(GerarNfse(arquivo.InnerText)) + "</GerarNfseResult></GerarNfseResponse>";
                ctx.Response.StatusCode = 200;
            }
            catch (Exception e)
            {
                corpo = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault>";
                ctx.Response.StatusCode = 500;
            }

            byte[] resposta = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + corpo + "</soap:Body></soap:Envelope>");
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(resposta, 0, resposta.Length);
            ctx.Response.Close();
        }

        string GerarNfse(string arquivoXml)
        {
            XmlDocument pedido = new XmlDocument { PreserveWhitespace = true };
            pedido.LoadXml(arquivoXml);
            XmlNamespaceManager ns = new XmlNamespaceManager(pedido.NameTable);
            ns.AddNamespace("n", NsNfse);
            Func<string, string> valor = caminho =>
            {
                XmlNode no = pedido.SelectSingleNode("/n:GerarNfseEnvio/n:Rps/n:InfDeclaracaoPrestacaoServico/" + caminho, ns);
                return no == null ? string.Empty : no.InnerText.Trim();
            };

            List<string[]> erros = new List<string[]>();
            XmlElement assinatura = (XmlElement)pedido.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
            if (assinatura == null)
                erros.Add(new[] { "E01", "Assinatura digital do RPS não encontrada.", "Assine o RPS com o certificado digital do prestador." });
            else
            {
                SignedXml verificador = new SignedXml(pedido);
                verificador.LoadXml(assinatura);
                if (!verificador.CheckSignature())
                    erros.Add(new[] { "E02", "Assinatura digital do RPS inválida.", "Assine o RPS de novo, sem alterá-lo depois da assinatura." });
            }

            string prestador = valor("n:Prestador/n:CpfCnpj/n:Cnpj");
            if (!DocumentoValido(prestador, 14))
                erros.Add(new[] { "E03", "CNPJ do prestador inválido.", "Informe o CNPJ do prestador com os dígitos verificadores corretos." });
            string tomador = valor("n:Tomador/n:IdentificacaoTomador/n:CpfCnpj/*");
            if (!DocumentoValido(tomador, 11) && !DocumentoValido(tomador, 14))
                erros.Add(new[] { "E04", "CPF/CNPJ do tomador inválido.", "Informe o CPF (11 dígitos) ou o CNPJ (14 dígitos) do tomador com os dígitos verificadores corretos." });

            decimal valorServicos = Numero(valor("n:Servico/n:Valores/n:ValorServicos"));
            if (valorServicos <= 0)
                erros.Add(new[] { "E05", "Valor dos serviços não informado.", "Informe em ValorServicos um valor maior que zero." });
            if (valor("n:Servico/n:Discriminacao").Length == 0)
                erros.Add(new[] { "E06", "Discriminação do serviço não informada.", "Descreva em Discriminacao os serviços prestados." });

            string rps = prestador + "/" + valor("n:Rps/n:IdentificacaoRps/n:Serie") + "/" + valor("n:Rps/n:IdentificacaoRps/n:Numero");
            lock (rpsConvertidos)
            {
                if (erros.Count == 0 && !rpsConvertidos.Add(rps))
                    erros.Add(new[] { "E07", "RPS já convertido em NFS-e.", "Envie o RPS com outro número." });
                if (erros.Count > 0)
                {
                    StringBuilder lista = new StringBuilder();
                    foreach (string[] e in erros)
                        lista.Append("<MensagemRetorno><Codigo>" + e[0] + "</Codigo><Mensagem>" + e[1] + "</Mensagem><Correcao>" + e[2] + "</Correcao></MensagemRetorno>");
                    return "<GerarNfseResposta xmlns=\"" + NsNfse + "\"><ListaMensagemRetorno>" + lista + "</ListaMensagemRetorno></GerarNfseResposta>";
                }
                ultimoNumero++;
            }

            decimal desconto = Numero(valor("n:Servico/n:Valores/n:DescontoIncondicionado"));
            decimal aliquota = Numero(valor("n:Servico/n:Valores/n:Aliquota"));
            decimal baseCalculo = valorServicos - desconto;
            decimal liquido = valorServicos - desconto - Numero(valor("n:Servico/n:Valores/n:ValorPis")) - Numero(valor("n:Servico/n:Valores/n:ValorCofins"))
                - Numero(valor("n:Servico/n:Valores/n:ValorInss")) - Numero(valor("n:Servico/n:Valores/n:ValorCsll"));
            string codigoVerificacao;
            using (SHA1 sha = SHA1.Create())
                codigoVerificacao = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(arquivoXml)), 0, 4).Replace("-", "");

            return "<GerarNfseResposta xmlns=\"" + NsNfse + "\"><ListaNfse><CompNfse><Nfse versao=\"2.00\"><InfNfse Id=\"nfse" + ultimoNumero + "\">"
                + "<Numero>" + ultimoNumero + "</Numero><CodigoVerificacao>" + codigoVerificacao + "</CodigoVerificacao><DataEmissao>" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "</DataEmissao>"
                + "<ValoresNfse><BaseCalculo>" + Texto(baseCalculo) + "</BaseCalculo><Aliquota>" + Texto(aliquota) + "</Aliquota><ValorIss>" + Texto(Math.Round(baseCalculo * aliquota / 100, 2))
                + "</ValorIss><ValorLiquidoNfse>" + Texto(liquido) + "</ValorLiquidoNfse></ValoresNfse>"
                + "<PrestadorServico><IdentificacaoPrestador><CpfCnpj><Cnpj>" + prestador + "</Cnpj></CpfCnpj></IdentificacaoPrestador></PrestadorServico>"
                + "</InfNfse></Nfse></CompNfse></ListaNfse></GerarNfseResposta>";
        }

        /// <summary>CPF (11 digits) or CNPJ (14 digits) with both check digits right (modulo 11).</summary>
        static bool DocumentoValido(string numero, int tamanho)
        {
            if (numero.Length != tamanho || numero.Trim('0').Length == 0)
                return false;
            foreach (char c in numero)
                if (!char.IsDigit(c)) return false;
            for (int digito = tamanho - 2; digito < tamanho; digito++)
            {
                int soma = 0;
                for (int i = 0; i < digito; i++)
                    soma += (numero[i] - '0') * (tamanho == 11 ? digito + 1 - i : (digito - i - 1) % 8 + 2);
                int resto = soma % 11;
                if (numero[digito] - '0' != (resto < 2 ? 0 : 11 - resto))
                    return false;
            }
            return true;
        }

        static decimal Numero(string texto)
        {
            decimal n;
            return decimal.TryParse(texto, NumberStyles.Number, CultureInfo.InvariantCulture, out n) ? n : 0;
        }

        static string Texto(decimal n)
        {
            return n.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
