/*
 * Tests the configuration panels by filling a panel's fields and driving its controller through
 * Novo, Salvar, Alterar, Excluir and GerarArquivo. A fresh panel and controller are then built
 * over the same folder to show that what was written comes back. Each test gets its own temporary
 * folder, and SABRE_CONFIG points at it, so the catalogue XML files land where the test reads
 * them. Values passed through UtilitarioDeCriptografia.Cifrar are checked in the file in ciphered
 * form and read back in clear on the panel. The properties test also answers file dialogs through
 * Dialogos.Responda and reads the PropriedadesAplicacao.Instancia singleton.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SabreFramework.DominioProblema.Interfaces;
using SabreFramework.DominioProblema.Sistema;
using SabreFramework.Enumeradores.Persistencia;
using SabreFramework.Persistencia;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Utilitarios;
using TortaFen.Controladores;
using TortaFen.Criadores;
using TortaFen.Excecoes;
using TortaFen.Interfaces;
using Xunit;

namespace TortaFen.Tests
{
    /// <summary>
    /// The configuration panels, each through its controller, over a configuration folder of their
    /// own (run under a display: the panels are WinForms controls).
    /// </summary>
    public class PaineisTests
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens. xUnit builds a new instance for
        /// every test, so every test starts from its own empty folder.
        /// </summary>
        private readonly string _pasta = Path.Combine(Path.GetTempPath(), "tortafen-" + Guid.NewGuid().ToString("N"));

        public PaineisTests()
        {
            Directory.CreateDirectory(_pasta);
            // This is a process-wide variable, so it is set in the constructor, before any panel
            // is built. The files read below under _pasta are found there because of it.
            Environment.SetEnvironmentVariable("SABRE_CONFIG", _pasta);
        }

        [Fact]
        public void CatalogoBancoDadosGravaCifradoReabreEExclui()
        {
            // The catalogue panel comes from a ConfiguradorBancoDados with its controller already
            // attached; that controller is cast to the catalogue interface.
            var tela = new ConfiguradorBancoDados().painelCatalogoBancoDados;
            var ctrl = (IControladorCatalogoBancoDeDados)tela.Controlador;
            // Two entries, "1" and "2", so a reload can pick the second by position and a deletion
            // can leave exactly "1".
            foreach (var banco in new[] { new[] { "1", "Matriz", "127.0.0.1" }, new[] { "2", "Filial", "localhost" } })
            {
                // Novo runs before each fill, so the second Salvar adds an entry instead of
                // overwriting the first.
                ctrl.Novo();
                tela.Identificador = banco[0]; tela.Descricao = banco[1]; tela.Servidor = banco[2];
                tela.Nome = "enterprise"; tela.Porta = "5432"; tela.Usuario = "postgres"; tela.Senha = "segredo";
                tela.Banco = EnumeradorBaseDados.PostgreSql; tela.Provedor = EnumeradorProvedorBancoDados.Npgsql;
                ctrl.Salvar();
            }
            // The password must appear only ciphered: the ciphertext of "segredo" is in the file
            // and the plain word is nowhere in it.
            string arquivo = File.ReadAllText(Path.Combine(_pasta, "CatalogoBancoDados.xml"));
            Assert.Contains(UtilitarioDeCriptografia.Cifrar("segredo"), arquivo);
            Assert.DoesNotContain("segredo", arquivo);

            // A new configurator reads the catalogue back from disk, so a count of 2 proves both
            // saves were persisted.
            var reaberta = new ConfiguradorBancoDados().painelCatalogoBancoDados;
            var ctrlReaberto = (IControladorCatalogoBancoDeDados)reaberta.Controlador;
            Assert.Equal(2, reaberta.BancosCatalogados.Count);
            // Position 1 is the second row, the "2"/"localhost" entry. The controller is handed
            // that entity, and ToView copies it to the fields with the password back in clear.
            reaberta.BancosCatalogados.Position = 1;
            ctrlReaberto.BancoDados = (IBancoDados)reaberta.BancosCatalogados.Current;
            ctrlReaberto.ToView();
            Assert.Equal(new[] { "2", "localhost", "segredo" }, new[] { reaberta.Identificador, reaberta.Servidor, reaberta.Senha });

            // After Excluir the file is regenerated, and only identifier "1" remains when read
            // through CatalogoBancoDados.
            ctrlReaberto.Excluir();
            ctrlReaberto.GerarArquivo();
            Assert.Equal(new[] { "1" }, CatalogoBancoDados.ObtenhaIdentificadoresConexoes());
        }

        [Fact]
        public void CatalogoECFGravaCifradoEReabre()
        {
            var tela = new CatalogoECFAutorizado();
            // The ECF controller is built around the panel by its creator, not taken from the
            // panel.
            var ctrl = CriadorControladorCatalogoECFAutorizado.CrieCtrlECFAutorizado(tela);
            ctrl.Novo();
            tela.Codigo = "007"; tela.Serie = "BE0512"; tela.MFAdicional = "A"; tela.Tipo = "ECF-IF"; tela.Marca = "BEMATECH";
            tela.Modelo = "MP-4000"; tela.VersaoSB = "01.00.01"; tela.DataSB = "20240115"; tela.HoraSB = "103000";
            tela.TotalizadorGeral = "0"; tela.MarcaCC = "01"; tela.ModeloCC = "02"; tela.VersaoCC = "03";
            ctrl.Salvar();
            // Here GerarArquivo is called explicitly after Salvar, before CatalogoECF.xml is read
            // for the ciphered brand.
            ctrl.GerarArquivo();
            Assert.Contains(UtilitarioDeCriptografia.Cifrar("BEMATECH"), File.ReadAllText(Path.Combine(_pasta, "CatalogoECF.xml")));

            var reaberta = new CatalogoECFAutorizado();
            var ctrlReaberto = CriadorControladorCatalogoECFAutorizado.CrieCtrlECFAutorizado(reaberta);
            // ApresentarCatalogoNaGrid fills ECFsAutorizados from the file before Current is taken
            // from it.
            ctrlReaberto.ApresentarCatalogoNaGrid();
            Assert.Equal(1, reaberta.ECFsAutorizados.Count);
            ctrlReaberto.ECF = (IECF)reaberta.ECFsAutorizados.Current;
            ctrlReaberto.ToView();
            // The code and the national identification parts are kept as numbers: "007" comes back as "7".
            Assert.Equal(new[] { "7", "BE0512", "BEMATECH", "1" }, new[] { reaberta.Codigo, reaberta.Serie, reaberta.Marca, reaberta.MarcaCC });
        }

        [Fact]
        public void AlterarSubstituiAEntradaDoMesmoCodigo()
        {
            var tela = new ConfiguradorBancoDados().painelCatalogoBancoDados;
            var ctrl = (IControladorCatalogoBancoDeDados)tela.Controlador;
            ctrl.Novo();
            tela.Identificador = "1"; tela.Servidor = "127.0.0.1"; tela.Nome = "enterprise"; tela.Porta = "5432"; tela.Usuario = "postgres"; tela.Senha = "segredo";
            tela.Banco = EnumeradorBaseDados.PostgreSql; tela.Provedor = EnumeradorProvedorBancoDados.Npgsql;
            ctrl.Salvar();
            // The server field is changed after the first save and sent with Alterar. The
            // catalogue then holds a single entry whose deciphered server is "localhost", so the
            // change replaced the entry instead of adding one.
            tela.Servidor = "localhost";
            ctrl.Alterar();
            Assert.Equal(new[] { "localhost" }, CatalogoBancoDados.ObtenhaCatalogoBancoDados().Select(b => UtilitarioDeCriptografia.Decifrar(b.Servidor)));

            var ecf = new CatalogoECFAutorizado();
            var ctrlEcf = CriadorControladorCatalogoECFAutorizado.CrieCtrlECFAutorizado(ecf);
            // No Novo before this Salvar; only the code, the brand and the three CC fields are
            // filled. Changing the brand and calling Alterar leaves one entry carrying the new
            // brand.
            ecf.Codigo = "1"; ecf.Marca = "BEMATECH"; ecf.MarcaCC = ecf.ModeloCC = ecf.VersaoCC = "1";
            ctrlEcf.Salvar();
            ecf.Marca = "EPSON";
            ctrlEcf.Alterar();
            Assert.Equal(new[] { "EPSON" }, ecf.ECFsAutorizados.Cast<IECF>().Select(e => UtilitarioDeCriptografia.Decifrar(e.Marca)));
        }

        [Fact]
        public void CatalogoAtualizacaoGravaEReabre()
        {
            var tela = new CatalogoAtualizacao();
            // The update-file controller is constructed directly with new.
            var ctrl = new ControladorCatalogoAtualizacao(tela);
            ctrl.Novo();
            tela.Nome = "nfec.dll"; tela.EnderecoServidor = "/srv/atualizacoes/nfec.dll"; tela.EnderecoLocal = "/opt/sabre/nfec.dll"; tela.RegAsm = true;
            ctrl.Salvar();
            // GerarArquivoXML writes the catalogue. The reopened controller loads the grid first,
            // takes Current as InfoAtual, and only then shows it on the view.
            ctrl.GerarArquivoXML();

            var reaberta = new CatalogoAtualizacao();
            var ctrlReaberto = new ControladorCatalogoAtualizacao(reaberta);
            ctrlReaberto.ApresentaCatalogoNaGrid();
            ctrlReaberto.InfoAtual = (IArquivoDeAtualizacao)reaberta.ArquivosCatalogados.Current;
            ctrlReaberto.ApresentaCatalogoNoView();
            Assert.Equal(1, reaberta.ArquivosCatalogados.Count);
            Assert.Equal("/opt/sabre/nfec.dll", reaberta.EnderecoLocal);
            // RegAsm was set and Gac never was, so Gac must come back false.
            Assert.True(reaberta.RegAsm && !reaberta.Gac);
        }

        [Fact]
        public void PropriedadesGanhamModuloComAssemblyEParametroEReabrem()
        {
            // A database catalogue with a single entry, identifier "1", is written before the
            // properties controller starts.
            CatalogoBancoDados.SalvarCatalogoBancoDados(new IBancoDados[] { new SabreFramework.Persistencia.Entidades.BancoDados { Identificador = "1" } });
            string arquivo = Path.Combine(_pasta, "Propriedades.SistemaSabre.xml");
            var painel = new PainelPropriedadesAplicacao();
            var ctrl = CriadorControladoresConfiguracao.CrieControladorCofiguracaoPropriedades(painel);
            ctrl.IniciarInformacoes();
            // No module exists yet, so the selected module reads as the empty string.
            Assert.Equal("", painel.ModuloSelecionado);
            painel.NomeAplicacao = "SabreERP";
            painel.Versao = "2.1.0.0";
            // Salvar runs with arquivo given to Dialogos.Responda as the file answered. Pesquisar
            // then reads the same file back before modules are added.
            Dialogos.Responda(arquivo, ctrl.Salvar);

            Dialogos.Responda(arquivo, ctrl.Pesquisar);
            // The first module added becomes the selected one; "Estoque" is selected by hand
            // afterwards.
            ctrl.AdicioneModulo("Financeiro");
            Assert.Equal("Financeiro", painel.ModuloSelecionado);
            ctrl.AdicioneModulo("Estoque");
            painel.ModuloSelecionado = "Estoque";
            // With "Estoque" selected, offering the XML file as an assembly is refused with a
            // CarregamentoAssemblyException whose message contains "não carregado". The location
            // of the assembly that defines FenviTraAtributoFuncao is then accepted for the same
            // module.
            var recusa = Assert.Throws<CarregamentoAssemblyException>(() => Dialogos.Responda(arquivo, ctrl.AdicionarAssembly));
            Assert.Contains("não carregado", recusa.Message);
            Dialogos.Responda(typeof(VelriDor.Atributos.FenviTraAtributoFuncao).Assembly.Location, ctrl.AdicionarAssembly);

            var telaParametro = new PainelParametrosAplicacao();
            var ctrlParametro = CriadorControladoresConfiguracao.CrieControladorPainelParametroAplicacao(telaParametro);
            // The parameter panel is filled with a name, a description, identifier "codigo" with
            // value "1", and type index 1. AdicinarValorParametro then stores that value in
            // ctrlParametro.ParametroAplicacao.
            ctrlParametro.IniciarValores();
            telaParametro.TxtNomeParamentro.Text = "EmpresaPadrao";
            telaParametro.TxtDescricao.Text = "Empresa aberta ao entrar";
            telaParametro.TxtIdentificador.Text = "codigo";
            telaParametro.TxtValor.Text = "1";
            telaParametro.CbxTipo.SelectedIndex = 1;
            ctrlParametro.AdicinarValorParametro();
            // The parameter reaches the properties panel only through this DataSource assignment,
            // and the second Salvar writes it.
            painel.GradeParametros.DataSource = new List<ParametroAplicacao> { ctrlParametro.ParametroAplicacao };
            Dialogos.Responda(arquivo, ctrl.Salvar);

            // A fresh panel reads the file back. It finds both modules in insertion order and the
            // single parameter with "1" under "codigo". The PropriedadesAplicacao.Instancia
            // singleton records one assembly named "VelriDor" for "Estoque".
            var reaberto = new PainelPropriedadesAplicacao();
            Dialogos.Responda(arquivo, CriadorControladoresConfiguracao.CrieControladorCofiguracaoPropriedades(reaberto).Pesquisar);
            Assert.Equal(new[] { "Financeiro", "Estoque" }, reaberto.Modulos);
            var parametro = ((IList<ParametroAplicacao>)reaberto.GradeParametros.DataSource).Single();
            Assert.Equal("1", parametro.Valores["codigo"].Valor);
            Assert.Equal("VelriDor", PropriedadesAplicacao.Instancia.Configuracoes.DicionarioAssmblies["Estoque"].Single().Nome);
        }
    }
}
