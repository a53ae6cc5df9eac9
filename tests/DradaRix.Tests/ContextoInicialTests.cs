/*
 * This test runs the program's start-up order. A credential and company "1" go into the principal
 * context through the interop preparer, and the connection is switched to that company. Only then
 * does the initial-context service run. The assertions show the service replacing the bare company
 * object with the full stored company, adding the legacy parameters and keeping the credential.
 */
using DradaRix.DominioProblema;
using DradaRix.PrototipoCriador.Criadores.DominioProblema;
using DradaRix.PrototipoCriador.Criadores.Fachada;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.DominioProblema.Constantes;
using SabreFramework.Integracao;
using SabreFramework.Persistencia;
using SabreFramework.Seguranca.Autenticacao;
using SabreFramework.Seguranca.Contexto;
using SabreFramework.Seguranca.Interfaces;
using Xunit;

namespace DradaRix.Tests
{
    public class ContextoInicialTests
    {
        public ContextoInicialTests()
        {
            DadosDeTeste.Prepare();
        }

        /// <summary>The start-up of 008's Program: credential, company "1", connection, initial context.</summary>
        [Fact]
        public void InicioDoProgramaDeixaEmpresaCredencialParametrosEConexaoNoContexto()
        {
            var interop = new PreparadorContextoPrincipalInterop();
            ICredencial credencial = new Credencial("OPERADOR", "1");
            credencial.Codigo = 1;
            interop.Credencial = credencial;
            IEmpresa empresa = CriadorConceitosEmpresa.CrieEmpresa();
            empresa.CodigoVb6 = "1";
            interop.AdicioneItemContextoPrincipal(ConstantesSabre.ObtenhaInstancia().EmpresaLogada, empresa);
            interop.AdicioneItemContextoPrincipal("Credencial", credencial);
            interop.DefinaConexaoAtiva(empresa.CodigoVb6);

            CriadorServicoPreparacaoContextoInicial.CrieServico().InicieContextoAplicacao();

            var sessao = ContextoPrincipal.Principal.Sessao;
            // The company put into the context held nothing but CodigoVb6. It reads back with
            // name, country code and CNPJ from the seeded row 1.
            var logada = (Empresa)sessao.ObtenhaItem("EmpresaLogada");
            Assert.Equal(1, logada.Codigo);
            Assert.Equal("Empresa Teste Ltda", logada.Nome);
            Assert.Equal("1058", logada.Cidade.Estado.Pais.CodigoPaisBacen);
            Assert.Equal("12.345.678/0001-95", logada.CNPJFormatado);
            // Assert.Same means the session keeps the very credential instance that was handed in.
            Assert.Same(credencial, sessao.ObtenhaItem("Credencial"));
            var parametro = sessao.ObtenhaItem<IParametroLegado>("ParametroLegado");
            // 3 and true are the casas_decimais_estoque and baixa_estoque_negativo seeded for
            // company 1.
            Assert.Equal(3, parametro.CasasDecimaisEstoque);
            Assert.True(parametro.BaixaEstoqueNegativo);
            Assert.Equal("1", GerenteConexao.BancoAtivo.Identificador);
        }
    }
}
