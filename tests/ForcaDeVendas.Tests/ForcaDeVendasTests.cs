/*
 * Tests that drive the sales-force web services over HTTP, the way a device calls them, through
 * one shared fixture that xUnit builds once for the whole class. Each test builds a device message
 * with Mensagem, posts it with Poste and checks the JSON answer. Many tests also read the database
 * directly with Valor, or clear rows first with Execute, because they all share the fixture's
 * database and site. The socket test starts a receive, reads a zip from the fixture's socket port
 * and then finalizes with the size it got. The last test calls the sync availability utility in
 * process rather than through HTTP.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using ForcaDeVendasWS.DominioProblema.Uteis.Servicos;
using Xunit;
using static ForcaDeVendas.Tests.ServicoForcaDeVendas;

namespace ForcaDeVendas.Tests
{
    /// <summary>The jobs of the sales-force web services, through HTTP as a device calls them.</summary>
    public class ForcaDeVendasTests : IClassFixture<ServicoForcaDeVendas>
    {
        /// <summary>
        /// xUnit creates this fixture once, shares it with every test in the class and disposes it
        /// after the last one, so all tests talk to the same running site.
        /// </summary>
        private readonly ServicoForcaDeVendas servico;

        public ForcaDeVendasTests(ServicoForcaDeVendas servico)
        {
            this.servico = servico;
        }

        [Fact]
        public void AutenticaAparelhoAtivoERecusaDesconhecidoRegistrandoOInativo()
        {
            // Authentication takes its JSON in the form field "jsonObjetoComunicacao" instead of
            // Poste's default "objComJson". The expected 15 matches the intervalo_sincronizacao
            // the fixture seeds for company 1.
            var ativo = servico.Poste("ServiceAutenticarCredencial", "PostAutenticarCredencial", Mensagem(null), "jsonObjetoComunicacao");
            Assert.True((bool)ativo["Status"]);
            Assert.Equal(15, (int)ativo["ObjetoRetorno"]);

            // A new GUID key makes the device unknown on every run. The service refuses it but
            // stores it, and the query below finds it saved with status false.
            var chave = "FDV-" + Guid.NewGuid().ToString("N");
            var novo = servico.Poste("ServiceAutenticarCredencial", "PostAutenticarCredencial", Mensagem(null, chave), "jsonObjetoComunicacao");
            Assert.False((bool)novo["Status"]);
            Assert.Contains("Aparelho inativo", (string)novo["Mensagem"]);
            Assert.Equal(false, Valor("SELECT status FROM mbl_aparelho WHERE chave_autenticacao = @p0", chave));

            // The fixture seeds nothing for company 77, and the answer for it starts with "Código
            // da empresa inválida".
            var semCatalogo = servico.Poste("ServiceAutenticarCredencial", "PostAutenticarCredencial", Mensagem(null, empresa: 77), "jsonObjetoComunicacao");
            Assert.StartsWith("Código da empresa inválida", (string)semCatalogo["Mensagem"]);
        }

        [Fact]
        public void SincronizacaoInicialEntregaVendedorConfiguracoesEquipeEDados()
        {
            // The expected values trace back to the fixture's seed: login "ana" from
            // mbl_definicao_vendedor, interval 15, and sellers 9101 and 9102, who share supervisor
            // 9100, returned in that order.
            const string s = "ServiceSincronizarDadosIniciais";
            var usuario = servico.Poste(s, "PostSincronizarUsuarioVendedor", Mensagem(new { ChaveAutenticacao = ChaveAtiva }));
            Assert.Equal("ana", (string)usuario["ObjetoRetorno"]["Login"]);
            var configuracoes = servico.Poste(s, "PostSincronizarConfiguracoes", Mensagem(new { Codigo = 1 }));
            Assert.Equal(15, (int)configuracoes["ObjetoRetorno"]["IntervaloSincronizacao"]);
            var equipe = servico.Poste(s, "PostSincronizarGrupoVendedor", Mensagem(new { Codigo = 9101 }));
            Assert.Equal(new[] { "Ana Vendedora", "Bruno Vendedor" }, equipe["ObjetoRetorno"].Select(v => (string)v["Nome"]));
            var dados = servico.Poste(s, "PostSincronizarDadosVendedor", Mensagem(new { ChaveAutenticacao = ChaveAtiva }));
            Assert.Equal(9101, (long)dados["ObjetoRetorno"]["Codigo"]);
        }

        [Fact]
        public void ConfereSeAsConfiguracoesMudaramDesdeAsDoAparelho()
        {
            // The seeded data_alteracao is 2024-06-01. A device date of 2024-01-01 is older, so
            // the answer is true; 2024-07-01 is newer, so it is false.
            Assert.True((bool)servico.Poste("ServiceConferirAlteracoes", "PostConferirAlteracoes", Mensagem(new { Codigo = 1, DataAlteracao = new DateTime(2024, 1, 1) }))["ObjetoRetorno"]);
            Assert.False((bool)servico.Poste("ServiceConferirAlteracoes", "PostConferirAlteracoes", Mensagem(new { Codigo = 1, DataAlteracao = new DateTime(2024, 7, 1) }))["ObjetoRetorno"]);
        }

        [Fact]
        public void IniciaEFinalizaSincronizacaoRecusandoUmSegundoInicio()
        {
            // Rows left by earlier runs are deleted first. Otherwise the first PostIniciar could
            // meet another open process and be refused just like the second one.
            Execute("DELETE FROM mbl_dados_sincronizacao WHERE codigo_empresa = 1");
            const string s = "ServiceEnviarDadosSincronizacao";
            Assert.True((bool)servico.Poste(s, "PostIniciar", Mensagem(new { Codigo = 1 }))["Status"]);
            var segundo = servico.Poste(s, "PostIniciar", Mensagem(new { Codigo = 1 }));
            Assert.False((bool)segundo["Status"]);
            Assert.Equal("Falha ao iniciar o processo. Erro: Existe outro processo de sincronis", (string)segundo["Mensagem"]);

            Assert.True((bool)servico.Poste(s, "PostFinalizar", Mensagem(new { Codigo = 1 }))["ObjetoRetorno"]);
            // The latest row for company 1 must have situacao 2 after finalizing. It is compared
            // as short because Assert.Equal on an object only matches a boxed Int16.
            Assert.Equal((short)2, Valor("SELECT situacao FROM mbl_dados_sincronizacao WHERE codigo_empresa = 1 ORDER BY codigo DESC LIMIT 1"));
        }

        [Fact]
        public void EnviaClientesMotivosAgendaEMovimentacoesAoMiddleware()
        {
            // This seller's rows are cleared first, so the single-value queries below see only the
            // records this run sends.
            Execute("DELETE FROM mbl_cliente WHERE codigo_vendedor = 9101; DELETE FROM mbl_motivo_nao_venda_cliente WHERE codigo_vendedor = 9101; " +
                    "DELETE FROM mbl_agenda_visita WHERE codigo_vendedor = 9101; DELETE FROM mbl_movimentacao WHERE codigo_vendedor = 9101");
            const string s = "ServiceEnviarDadosSincronizacao";
            // The same four records are sent one kind at a time, each as a one-item array, and
            // later again together in one package.
            var cliente = new { Codigo = 1, CodigoVendedor = 9101, RazaoSocial = "Mercado Novo", CpfCnpj = "12345678000195" };
            var motivo = new { Codigo = 1, CodigoCliente = 9101, CodigoVendedor = 9101, CodigoMotivo = 2, Data = DateTime.Today };
            var agenda = new { Codigo = 1, CodigoCliente = 9101, CodigoVendedor = 9101, DataVisita = DateTime.Today.AddDays(1) };
            var movimento = new { Codigo = 1, NumeroPedido = 7, CodigoCliente = 9101, CodigoVendedor = 9101, CodigoProduto = "FDV-P1", Quantidade = 2, ValorUnitario = 2.5 };
            Assert.Equal(1, (int)servico.Poste(s, "PostEnviarCliente", Mensagem(new[] { cliente }))["ObjetoRetorno"]["CodigoRegistro"]);
            Assert.True((bool)servico.Poste(s, "PostEnviarMotivoNaoVendaCliente", Mensagem(new[] { motivo }))["Status"]);
            Assert.True((bool)servico.Poste(s, "PostEnviarAgendaVisitas", Mensagem(new[] { agenda }))["Status"]);
            Assert.True((bool)servico.Poste(s, "PostEnviarMovimentacoesVendedor", Mensagem(new[] { movimento }))["Status"]);

            Assert.Equal("Mercado Novo", Valor("SELECT razao_social FROM mbl_cliente WHERE codigo_vendedor = 9101 AND situacao_integracao = 1"));
            Assert.Equal(2L, Valor("SELECT codigo_motivo FROM mbl_motivo_nao_venda_cliente WHERE codigo_vendedor = 9101"));
            Assert.Equal(1L, Valor("SELECT count(*) FROM mbl_agenda_visita WHERE codigo_vendedor = 9101"));
            // Quantity 2 times unit price 2.5 gives 5.0, compared as decimal.
            Assert.Equal(5.0m, Valor("SELECT quantidade * valor_unitario FROM mbl_movimentacao WHERE codigo_vendedor = 9101"));

            // The whole package goes in one call. The service writes it as an XML file in
            // App_Data/ArquivosPendentes, named with the device key, a dash, the seller code and
            // an underscore. Single needs exactly one match, and the site folder is new for each
            // fixture.
            var pacote = new { CodigoVendedor = 9101, Clientes = new[] { cliente }, Motivos = new[] { motivo }, Agendamentos = new[] { agenda }, Movimentacoes = new[] { movimento }, Versao = new { Versao = "1.0" } };
            Assert.True((bool)servico.Poste(s, "PostEnviarDadosMobile", Mensagem(pacote))["Status"]);
            var pendente = Directory.GetFiles(Path.Combine(servico.Site, "App_Data", "ArquivosPendentes"), ChaveAtiva + "-9101_*.xml").Single();
            Assert.Contains("Mercado Novo", File.ReadAllText(pendente));
        }

        [Fact]
        public void RecebePacoteDeDadosQueOSocketServe()
        {
            const string s = "ServiceReceberDadosSincronizacao";
            // Starting a receive makes the service serve the package on the socket port written
            // into web.config.
            Assert.True((bool)servico.Poste(s, "PostIniciar", Mensagem(new { Codigo = 1 }, dataSincronismo: "0001-01-01 01:01:01"))["Status"]);

            byte[] zip;
            using (var conexao = new TcpClient("127.0.0.1", servico.PortaSocket))
            using (var memoria = new MemoryStream())
            {
                // CopyTo returns only when the server closes the connection, so zip holds the
                // whole package.
                conexao.GetStream().CopyTo(memoria);
                zip = memoria.ToArray();
            }
            // The archive's json.xml entry must hold the seeded product, client and seller names.
            using (var arquivo = new ZipArchive(new MemoryStream(zip)))
            using (var leitor = new StreamReader(arquivo.GetEntry("json.xml").Open()))
            {
                var xml = leitor.ReadToEnd();
                Assert.Contains("Caneta azul", xml);
                Assert.Contains("Papelaria Central", xml);
                Assert.Contains("Ana Vendedora", xml);
            }

            // A size one byte short of what was received is refused with the incomplete message,
            // while the exact length is accepted. So finalizing depends on the size the device
            // reports.
            var incompleto = servico.Poste(s, "PostFinalizar", Mensagem(new { Empresa = new { Codigo = 1 }, TamanhoArquivo = zip.Length - 1 }));
            Assert.Equal("Falha ao finalizar o processo. Não foi possível obter todas as informações.", (string)incompleto["Mensagem"]);
            Assert.True((bool)servico.Poste(s, "PostFinalizar", Mensagem(new { Empresa = new { Codigo = 1 }, TamanhoArquivo = zip.Length }))["Status"]);
        }

        [Fact]
        public void ConsultaEstoqueEUltimaCompraDoCliente()
        {
            const string s = "ServiceReceberDadosSincronizacao";
            // Single needs exactly one stock row for the product; the fixture sets its quantity to
            // 42.
            var estoque = servico.Poste(s, "PostAtualizaEstoque", Mensagem(new { CodigoProduto = "FDV-P1" }))["ObjetoRetorno"].Single();
            Assert.Equal(42m, (decimal)estoque["Quantidade"]);
            // The fixture seeds two invoices for client 9101 and FDV-P1: 000500 on 2024-01-10 with
            // quantity 3, and 000501 on 2024-03-10 with quantity 4. The answer is the later one.
            var ultima = servico.Poste(s, "PostDadosUltimaCompra", Mensagem(new { CodigoCliente = 9101, CodigoProduto = "FDV-P1" }))["ObjetoRetorno"];
            Assert.Equal("000501", (string)ultima["NumeroNotaFiscal"]);
            Assert.Equal(new DateTime(2024, 3, 10), (DateTime)ultima["DataEmissao"]);
            Assert.Equal(4m, (decimal)ultima["Quantidade"]);
        }

        [Fact]
        public void SincronizacaoSoSeLiberaAOutroAparelhoQuandoAAnteriorTermina()
        {
            // The utility runs in process. Deleting its file clears any holder. The pair ("T1",
            // "A") takes the sync and may ask again, but a different pair is refused until the
            // file is deleted. The last delete leaves no holder behind.
            var utilitario = new UtilitarioSincronizacaoXml();
            utilitario.ExcluirArquivoSincronizacao();
            Assert.True(utilitario.SincronizacaoEstahDisponivel("T1", "A").Status);
            Assert.True(utilitario.SincronizacaoEstahDisponivel("T1", "A").Status);
            Assert.False(utilitario.SincronizacaoEstahDisponivel("T2", "B").Status);
            utilitario.ExcluirArquivoSincronizacao();
            Assert.True(utilitario.SincronizacaoEstahDisponivel("T2", "B").Status);
            utilitario.ExcluirArquivoSincronizacao();
        }
    }
}
