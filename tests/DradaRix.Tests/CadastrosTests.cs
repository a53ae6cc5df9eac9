/*
 * These are integration tests for the DradaRix registry facades against the seeded test database.
 * Each test builds a facade through its creator class, reads or writes through it, and checks the
 * result against the rows DadosDeTeste inserts. Two tests also run raw SQL through Comando, one to
 * seed configuration rows and one to count replication rows.
 */
using System.Linq;
using DradaRix.PrototipoCriador.Criadores.Acoes;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using LandaTo.Adapter.Enumeradores;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SylaLix.DradaRix.PrototipoCriador.Uteis.Enumeradores.Configuracoes;
using Xunit;

namespace DradaRix.Tests
{
    public class CadastrosTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so the seeding runs before each one. Its
        /// inserts tolerate rows that already exist.
        /// </summary>
        public CadastrosTests()
        {
            DadosDeTeste.Prepare();
        }

        [Fact]
        public void CidadePorNomeEUfECodigoSetec()
        {
            var fachada = CriadorFachadaCidade.CrieFachadaCidade();
            // The lower-case "goiânia"/"go" lookup finds the seeded city 9001, so letter case is
            // ignored. The same name under "TO" returns null, so the state must match as well.
            var cidade = fachada.ObtenhaCidadePorCidadeEstado("goiânia", "go");
            Assert.Equal(9001, cidade.Codigo);
            Assert.Equal("Goiás", cidade.Estado.Descricao);
            Assert.Null(fachada.ObtenhaCidadePorCidadeEstado("Goiânia", "TO"));

            // After this call, city 9001 reads back "9373", the code of the municipio_setec row
            // seeded for GO.
            fachada.AtualizeCodigoMunicipioSetec();
            Assert.Equal("9373", fachada.ObtenhaCidade(9001).CodigoMunicipioSetec);
            Assert.Contains(fachada.ObtenhaListaMunicipiosSetec(), m => m.CodigoSetec == "9373" && m.Uf == "GO");
        }

        [Fact]
        public void EstadosDeUmPaisECidadesDeUmEstado()
        {
            var fachada = CriadorFachadaEndereco.CrieFachadaEndereco();
            var brasil = fachada.ObtenhaPaises().Single(p => p.Codigo == 9001);

            // Assert.Equal compares the sequences element by element. Any extra state under
            // country 9001, or a different order, fails the test.
            Assert.Equal(new[] { "GO", "TO" }, fachada.ObtenhaEstados(brasil).Select(e => e.Sigla));
            var tocantins = CriadorFachadaEstado.CrieFachadaEstado().ObtenhaEstado("TO");
            // 17 is the codigoestado seeded for Tocantins, not its row key 9002.
            Assert.Equal(17, tocantins.CodigoEstado);
            Assert.Equal(new[] { "Palmas" }, fachada.ObtenhaCidades(tocantins).Select(c => c.Nome));
        }

        [Fact]
        public void EmpresaConsultadaListadaETemSequenciaNfseDiminuida()
        {
            var fachada = CriadorFachadaEmpresa.CrieFachadaEmpresa();
            var empresa = fachada.Consultar(1);
            // The seed stores incidencia_tributaria 1 and regime_especial_tributacao 4. These two
            // assertions pin which enum members those integers read back as.
            Assert.Equal(EIncidenciaTributaria.SimplesNacional, empresa.IncidenciaTributaria);
            Assert.Equal(ERegimeEspecialTributacao.Cooperativa, empresa.RegimeEspecialTributacao);
            Assert.Contains(fachada.ObtenhaEmpresas(), e => e.Codigo == 1);

            // The seed's DO UPDATE leaves numero_nfse alone, so the counter keeps dropping across
            // runs. Comparing with the value read just before the call keeps the test independent
            // of where the counter stands.
            fachada.DiminuaUmNumeroNaSequenciaNfse(1);
            Assert.Equal(empresa.NumeroNotaFiscalServico - 1, fachada.Consultar(1).NumeroNotaFiscalServico);
        }

        [Fact]
        public void ConfiguracaoDaEmpresaSalvaELida()
        {
            var fachada = CriadorFachadas.CrieFachadaConfiguracoes();
            var configuracao = CriadorConfiguracoes.CrieConfiguracao();
            configuracao.CodigoEmpresa = 1;
            configuracao.ConfigEmail = CriadorConfiguracoes.CrieConfigEmail();
            configuracao.ConfigEmail.ServidorSmtp = "127.0.0.1";
            configuracao.ConfigEmail.UtilizaSsl = true;
            configuracao.ConfigEmail.ConfigProxyEmail = CriadorConfiguracoes.CrieConfigProxyEmail();
            configuracao.ConfigEmail.ConfigProxyEmail.Porta = "3128";
            configuracao.ConfigNfe = CriadorConfiguracoes.CrieConfigNfe();
            configuracao.ConfigNfe.TipoAmbienteNfe = ETipoAmbienteNfe.Homologacao;
            configuracao.ConfigNfe.ConfigDanfe = CriadorConfiguracoes.CrieConfigDanfe();
            configuracao.ConfigNfe.ConfigDanfe.TamanhoFonteObservacao = 8;

            // Only the email, proxy, NF-e and DANFE parts are filled in. The certificate part is
            // left unset and reads back null.
            fachada.SalveConfiguracoes(configuracao);
            var lida = fachada.ObtenhaConfiguracao(1);

            Assert.Equal("127.0.0.1", lida.ConfigEmail.ServidorSmtp);
            Assert.True(lida.ConfigEmail.UtilizaSsl);
            Assert.Equal("3128", lida.ConfigEmail.ConfigProxyEmail.Porta);
            Assert.Equal(ETipoAmbienteNfe.Homologacao, lida.ConfigNfe.TipoAmbienteNfe);
            Assert.Equal(8, lida.ConfigNfe.ConfigDanfe.TamanhoFonteObservacao);
            Assert.Null(lida.ConfigCertificado);
            // A company with no saved configuration yields null.
            Assert.Null(fachada.ObtenhaConfiguracao(9999));
        }

        [Fact]
        public void ConfiguracaoDocumentoFiscalENFSeDaEmpresa()
        {
            // Deleting the group first means each run starts from exactly these three text rows.
            // The NFS-e settings use dotted keys.
            using (var comando = new Comando("DELETE FROM configuracao_empresa WHERE codigo_empresa = 1 AND grupo = 'DocumentoFiscalEletronico'; " +
                                             "INSERT INTO configuracao_empresa VALUES (1, 'DocumentoFiscalEletronico', 'FusoHorario', 'UTC-03:00'), " +
                                             "(1, 'DocumentoFiscalEletronico', 'ConfiguracaoNFSe.urlwebservice', 'http://127.0.0.1:8090/nfse'), " +
                                             "(1, 'DocumentoFiscalEletronico', 'ConfiguracaoNFSe.timeout', '30')"))
                comando.Execute();

            var configuracao = CriadorFachadas.CrieFachadaConfiguracaoDocumentoFiscalEletronico().ObtenhaConfiguracaoDocumentoFiscalEletronico(1);
            Assert.Equal("UTC-03:00", configuracao.FusoHorario);
            Assert.Equal("Empresa Teste Ltda", configuracao.Empresa.Nome);
            // The group holds only NFS-e keys, and the NF-e part reads back null.
            Assert.Null(configuracao.ConfiguracaoNFe);

            var nfse = CriadorFachadas.CrieFachadaConfiguracaoNFSe().ObterConfiguracaoNFSe(1);
            Assert.Equal("http://127.0.0.1:8090/nfse", nfse.urlwebservice);
            // The stored text "30" reads back as the number 30.
            Assert.Equal(30, nfse.timeout);
        }

        [Fact]
        public void CredenciaisPermissoesEReplicacao()
        {
            var credenciais = CriadorFachadaCredencial.Crie();
            Assert.Equal("OPERADOR_DRADARIX", credenciais.ObtenhaCredencial(9001).Login);
            // The lower-case "operador_d" finds the login "OPERADOR_DRADARIX", so the name filter
            // matches part of the name regardless of case.
            Assert.Equal(9001, credenciais.ObtenhaCredenciais("operador_d", EFiltrosPesquisa.Nome).Single().Codigo);
            Assert.Single(credenciais.ObtenhaCredenciais("9001", EFiltrosPesquisa.Codigo));
            // User 9001 has a single seeded usuario_permissao row. Under it, Incluir is granted
            // and Excluir is not.
            Assert.True(credenciais.VerifiquePermissao(9001, ETipoPermissao.Incluir));
            Assert.False(credenciais.VerifiquePermissao(9001, ETipoPermissao.Excluir));

            var replicacao = CriadorFachadas.CrieFachadaReplicacao();
            // The count uses > 0 rather than == 1 because rows recorded by earlier runs stay in
            // replicacao.
            replicacao.RegistreReplicacaoCadastro("UPDATE pessoa SET nome = 'X' WHERE codigo = 0");
            using (var comando = new Comando("SELECT count(*) FROM replicacao WHERE cadastro AND comando LIKE 'UPDATE pessoa%'"))
                Assert.True((long)comando.ObtenhaValorUnico() > 0);
            // The seed blocks 'PRODUTO' in upper case, yet "produto" is reported blocked, so the
            // names compare without regard to case. "pessoa" has no row.
            Assert.True(replicacao.VerificarBloqueioCadastro("produto"));
            Assert.False(replicacao.VerificarBloqueioCadastro("pessoa"));
        }

        [Fact]
        public void PesquisaDeEmpresaPorNomeEPorCidadeEPesquisaDeCidade()
        {
            var empresas = CriadorAcoesPesquisa.CrieAcaoPesquisaEmpresa();
            // This order fixes the indexes used below: 1 is Nome and 2 is Cidade.
            Assert.Equal(new[] { "Codigo", "Nome", "Cidade" }, empresas.ObjetosPesquisa.Select(o => o.Propriedade.Descricao));

            var porNome = empresas.Pesquise(empresas.ObjetosPesquisa[1], "Empresa Teste");
            Assert.Contains(porNome.Rows.Cast<System.Data.DataRow>(), r => (long)r["Codigo"] == 1 && (string)r["Nome"] == "Empresa Teste Ltda");
            // The partial "Goiân" matches company 1's city. "Palm" must not return company 1,
            // which is seeded in Goiânia.
            var porCidade = empresas.Pesquise(empresas.ObjetosPesquisa[2], "Goiân");
            Assert.Contains(porCidade.Rows.Cast<System.Data.DataRow>(), r => (long)r["Codigo"] == 1);
            Assert.Empty(empresas.Pesquise(empresas.ObjetosPesquisa[2], "Palm").Rows.Cast<System.Data.DataRow>().Where(r => (long)r["Codigo"] == 1));

            var cidades = CriadorAcoesPesquisa.CrieAcaoPesquisaCidade();
            // Searching "9002" with the first field returns Palmas, the city seeded under that
            // code.
            Assert.Equal("Palmas", cidades.Pesquise(cidades.ObjetosPesquisa[0], "9002").Rows[0]["Nome"]);
        }
    }
}
