/*
 * Fixture that seeds the test database, builds a fresh site in a temporary folder from the web
 * content and assemblies next to the test output, and starts it under mono on a free loopback
 * port. The order of the constructor's steps matters: data is seeded before the server starts, and
 * both ports are chosen and web.config rewritten before the process reads it. The constructor
 * returns only once the authentication service answers, then tests call Poste with messages from
 * Mensagem. Execute and Valor reach the database directly and are static, so tests use them
 * without the instance. Dispose stops the server and deletes the site folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using ForcaDeVendasWS.DominioProblema.DTO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SabreFramework.Persistencia.ConexaoBancoDados;
using Testes.Comum;

namespace ForcaDeVendas.Tests
{
    /// <summary>
    /// The web services served as the start script serves them (asmx, web.config, the assemblies in
    /// bin/) from a site of their own in a temporary folder, on a free loopback port, over the test
    /// database with a seller (9101, team of 9100), an active device, a product and its sales.
    /// </summary>
    public sealed class ServicoForcaDeVendas : IDisposable
    {
        /// <summary>
        /// Key of the device row seeded with status true, and the default key in Mensagem.
        /// </summary>
        public const string ChaveAtiva = "FDV-ATIVO";
        private readonly Process processo;
        /// <summary>
        /// One client serves every call, so its cookie container carries any session cookie from
        /// one request to the next. The timeout allows for slow first compilations.
        /// </summary>
        private readonly HttpClient cliente = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromMinutes(3) };
        private readonly string url;

        public string Site { get; private set; }
        public int PortaSocket { get; private set; }

        public ServicoForcaDeVendas()
        {
            // The seed can be rerun: ON CONFLICT updates the configuration and stock or skips
            // existing rows, and delete-then-insert resets the sellers, product, client and
            // invoices to the same values each time.
            BancoDeTeste.Prepare();
            Execute(@"
                INSERT INTO mbl_configuracao (codigo_empresa, descricao, intervalo_sincronizacao, data_alteracao) VALUES (1, 'Força de vendas', 15, '2024-06-01')
                    ON CONFLICT (codigo_empresa) DO UPDATE SET intervalo_sincronizacao = 15, data_alteracao = '2024-06-01';
                DELETE FROM funcionario WHERE codigo IN (9101, 9102);
                INSERT INTO funcionario (codigo, nome, vendedor, inativo, codigo_supervisor) VALUES (9101, 'Ana Vendedora', 1, 0, 9100), (9102, 'Bruno Vendedor', 1, 0, 9100);
                INSERT INTO mbl_definicao_vendedor VALUES (9101, 1, 'ana', 's1'), (9102, 1, 'bruno', 's2') ON CONFLICT DO NOTHING;
                INSERT INTO mbl_aparelho (chave_autenticacao, descricao, modelo, status, codigo_empresa) VALUES ('FDV-ATIVO', 'Tablet', 'T1', true, 1) ON CONFLICT DO NOTHING;
                DELETE FROM produto WHERE codigo = 'FDV-P1';
                INSERT INTO produto (codigo, descricao, inativo, preco_varejo) VALUES ('FDV-P1', 'Caneta azul', 0, 2.5);
                INSERT INTO estoque (codigo_do_produto, quantidade) VALUES ('FDV-P1', 42) ON CONFLICT (codigo_do_produto) DO UPDATE SET quantidade = 42;
                DELETE FROM cliente WHERE codigo = 9101;
                INSERT INTO cliente (codigo, razao_social, codigo_vendedor, inativo) VALUES (9101, 'Papelaria Central', 9101, 0);
                DELETE FROM movimento_cabecalho_nota_fiscal_saida WHERE empresa = 91;
                DELETE FROM movimento_nota_fiscal_saida WHERE empresa = 91;
                INSERT INTO movimento_cabecalho_nota_fiscal_saida (empresa, sequencia, numero_nf, data_de_emissao, codigo_do_cliente, codigo_do_vendedor)
                    VALUES (91, 1, '000500', '2024-01-10', 9101, 9101), (91, 2, '000501', '2024-03-10', 9101, 9101);
                INSERT INTO movimento_nota_fiscal_saida (empresa, sequencia, codigo_do_produto, quantidade, valor_unitario) VALUES (91, 1, 'FDV-P1', 3, 2.4), (91, 2, 'FDV-P1', 4, 2.5);");

            // The folder of the test assembly, which holds the web/ content and the dlls copied
            // below.
            var saida = Path.GetDirectoryName(typeof(ServicoForcaDeVendas).Assembly.Location);
            Site = Path.Combine(Path.GetTempPath(), "forcadevendas-site-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Site, "bin"));
            Directory.CreateDirectory(Path.Combine(Site, "tmp"));
            foreach (var arquivo in Directory.GetFiles(Path.Combine(saida, "web")))
                File.Copy(arquivo, Path.Combine(Site, Path.GetFileName(arquivo)));
            // Every dll plus the server executable goes into bin, leaving out xunit's assemblies
            // and the test assembly itself.
            foreach (var arquivo in Directory.GetFiles(saida, "*.dll").Concat(new[] { Path.Combine(saida, "Xsp4StandIn.exe") })
                         .Where(a => !Path.GetFileName(a).StartsWith("xunit") && !Path.GetFileName(a).StartsWith("ForcaDeVendas.Tests")))
                File.Copy(arquivo, Path.Combine(Site, "bin", Path.GetFileName(arquivo)));
            PortaSocket = PortaLivre();
            var webConfig = Path.Combine(Site, "web.config");
            // The socket port setting written as value="56571" is replaced with a free port. Only
            // that exact text is matched; if it is missing, the file is left unchanged.
            File.WriteAllText(webConfig, File.ReadAllText(webConfig).Replace("value=\"56571\"", "value=\"" + PortaSocket + "\""));

            var porta = PortaLivre();
            url = "http://127.0.0.1:" + porta + "/";
            var inicio = new ProcessStartInfo("mono", string.Format("\"{0}\" --address 127.0.0.1 --port {1} --root \"{2}\"", Path.Combine(Site, "bin", "Xsp4StandIn.exe"), porta, Site))
            {
                UseShellExecute = false
            };
            // SABRE_CONFIG points the server at the same database configuration the tests use, and
            // TMPDIR keeps its temporary files inside the site, so they go when the site is
            // deleted. MONO_IOMAP=all makes mono map file paths without regard to case.
            inicio.EnvironmentVariables["SABRE_CONFIG"] = BancoDeTeste.DiretorioConfiguracao;
            inicio.EnvironmentVariables["TMPDIR"] = Path.Combine(Site, "tmp");
            inicio.EnvironmentVariables["MONO_IOMAP"] = "all";
            processo = Process.Start(inicio);

            // Polls every 500 ms. Connection failures while the server starts arrive as
            // AggregateException from .Result and are ignored. It gives up after two minutes, or
            // at once if the process has exited.
            for (var limite = DateTime.Now.AddMinutes(2); ; Thread.Sleep(500))
            {
                try
                {
                    if (cliente.GetAsync(url + "ServiceAutenticarCredencial.asmx").Result.IsSuccessStatusCode)
                        break;
                }
                catch (AggregateException) { }
                if (DateTime.Now > limite || processo.HasExited)
                    throw new InvalidOperationException("Os serviços não responderam em " + url);
            }
        }

        /// <summary>Posts the message to the service's method (HttpPost) and reads the JSON answer.</summary>
        public JObject Poste(string servico, string metodo, string json, string parametro = "objComJson")
        {
            // The asmx HttpPost binding takes the JSON as a form field named by parametro. .Result
            // blocks until the answer arrives.
            var resposta = cliente.PostAsync(url + servico + ".asmx/" + metodo,
                new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>(parametro, json) })).Result;
            var texto = resposta.Content.ReadAsStringAsync().Result;
            if (!resposta.IsSuccessStatusCode)
                throw new InvalidOperationException(texto);
            // The service wraps its JSON text in an XML document, so the root element's text is
            // parsed as JSON. A non-success status throws with the body as the message.
            return JObject.Parse(XDocument.Parse(texto).Root.Value);
        }

        /// <summary>The device's message: the seller's credential on the device with this key, and the object it sends.</summary>
        public static string Mensagem(object objetoRetorno, string chave = ChaveAtiva, long empresa = 1, string dataSincronismo = null)
        {
            // The credential is always seller 9101, "ana" with password "s1", matching the seeded
            // mbl_definicao_vendedor. Only the device key and the company vary.
            var credencial = new DTOCredencial { CodigoUsuario = 9101, CodigoEmpresa = empresa, Login = "ana", Senha = "s1", ChaveAutenticacao = chave, Descricao = "Tablet", Modelo = "T1" };
            return JsonConvert.SerializeObject(new { ObjetoAutenticacao = credencial, ObjetoRetorno = objetoRetorno, DataSincronismo = dataSincronismo });
        }

        public static void Execute(string sql)
        {
            // Prepare runs before each command, so this static helper reaches the test database
            // even when called apart from the fixture.
            BancoDeTeste.Prepare();
            using (var comando = new Comando(sql))
                comando.Execute();
        }

        /// <summary>The first column of the first row; the values go to @p0, @p1, ….</summary>
        public static object Valor(string sql, params object[] valores)
        {
            BancoDeTeste.Prepare();
            using (var comando = new Comando(sql))
            {
                // Values bind in order to p0, p1 and so on, matching @p0, @p1 in the SQL.
                for (var i = 0; i < valores.Length; i++)
                    comando.AdicioneParametro("p" + i, valores[i]);
                return comando.ObtenhaValorUnico();
            }
        }

        private static int PortaLivre()
        {
            // Port 0 lets the system pick a free port, and the listener is stopped so the port can
            // be handed on.
            var ouvinte = new TcpListener(IPAddress.Loopback, 0);
            ouvinte.Start();
            var porta = ((IPEndPoint)ouvinte.LocalEndpoint).Port;
            ouvinte.Stop();
            return porta;
        }

        public void Dispose()
        {
            // The server is stopped and waited for before the site is deleted, so it holds none of
            // the files being removed.
            if (!processo.HasExited)
                processo.Kill();
            processo.WaitForExit();
            cliente.Dispose();
            Directory.Delete(Site, true);
        }
    }
}
