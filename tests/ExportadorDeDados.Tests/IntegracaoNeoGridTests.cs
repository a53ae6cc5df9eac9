/*
 * These tests cover the export integration for company 71: saving and re-reading its settings,
 * validating them, and generating the pipe-separated report files from a month of seeded sales.
 * The constructor adds catalogue entry "71" with entry "1"'s connection fields, so company 71
 * reaches the same test database. InsiraMovimento wipes and reinserts every row the export reads,
 * so each export test starts from the same data. Each export writes to a new temp folder, so its
 * files can be found by name pattern alone.
 */
using System;
using System.IO;
using System.Linq;
using ExportadorDeDados.Controle;
using ExportadorDeDados.DominioProblema.NeoGrid.DTO;
using ExportadorDeDados.DominioProblema.NeoGrid.XML;
using SabreFramework.Persistencia;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Entidades;
using Testes.Comum;
using Xunit;

namespace ExportadorDeDados.Tests
{
    public class IntegracaoNeoGridTests
    {
        /// <summary>
        /// This is used both as the company code and, as a string, as the catalogue identifier.
        /// </summary>
        private const long Empresa = 71;

        /// <summary>
        /// Deriving from MapeadorAbstrato gives access to its ObtenhaComando for raw SQL.
        /// </summary>
        private class Sql : MapeadorAbstrato
        {
            public void Execute(string sql) { using (var c = ObtenhaComando(sql)) c.Execute(); }
        }

        public IntegracaoNeoGridTests()
        {
            BancoDeTeste.Prepare();
            var catalogo = CatalogoBancoDados.ObtenhaCatalogoBancoDados();
            // The entry is added only when missing, so the catalogue holds one entry "71" however
            // many tests run.
            if (!catalogo.Any(b => b.Identificador == Empresa.ToString()))
            {
                var banco = (BancoDados)catalogo.First(b => b.Identificador == "1");
                // The connection fields are copied exactly as stored in the catalogue.
                catalogo.Add(new BancoDados { Identificador = Empresa.ToString(), Servidor = banco.Servidor, Porta = banco.Porta, NomeBaseDados = banco.NomeBaseDados, Usuario = banco.Usuario, Senha = banco.Senha });
                CatalogoBancoDados.SalvarCatalogoBancoDados(catalogo);
            }
        }

        private static IntegracaoNeoGrid Integracao(string diretorio)
        {
            return new IntegracaoNeoGrid
            {
                Empresa = Empresa, CodigoFornecedor = "7101", CodigoBonificacao = "5910", DiretorioArquivos = diretorio,
                RelatorioDeClientes = true, RelatorioDeVendedores = true, RelatorioDeProdutos = true, RelatorioDeEstoque = true,
                RelatorioDeVendas = true, VersaoRelatorioDeVendas = "v5.2", NumeroSequencialArquivo = 3
            };
        }

        [Fact]
        public void ConfiguracoesSaoSalvasERelidasEUmaFaltaEhRecusada()
        {
            var controlador = new ControladorIntegracaoNeoGrid();
            var integracao = Integracao("/tmp/neogrid");
            // With IncrementarSequencia, the stored sequence becomes 4 rather than the 3 passed
            // in, as the read-back shows.
            Assert.True(controlador.Salvar(new DTOGeracaoArquivo { IntegracaoNeoGrid = integracao, IncrementarSequencia = true }).Status);

            var relida = new ControladorIntegracaoNeoGrid().ObtenhaConfiguracoes().IntegracaoNeoGrid.Single();
            Assert.Equal(Empresa, relida.Empresa);
            Assert.Equal(4, relida.NumeroSequencialArquivo);
            Assert.Equal("/tmp/neogrid", relida.DiretorioArquivos);

            Assert.True(controlador.VerificarCampos(relida).Status);
            relida.CodigoFornecedor = "0";
            // A supplier code of "0" counts as not given.
            Assert.Equal("Código do fornecedor deve ser informado!", controlador.VerificarCampos(relida).Mensagem);
            relida.CodigoFornecedor = "7101";
            relida.DiretorioArquivos = "";
            // An empty folder is refused as well; only the status is checked here.
            Assert.False(controlador.VerificarCampos(relida).Status);
        }

        private static void InsiraMovimento()
        {
            // Children are deleted before their parents and inserted after them. The manager 71002
            // is inserted before salesperson 71001, whose codigo_gerente refers to him.
            new Sql().Execute("DELETE FROM movimento_nota_fiscal_saida WHERE empresa = 71; DELETE FROM movimento_cabecalho_nota_fiscal_saida WHERE empresa = 71;" +
                        "DELETE FROM codigo_barras WHERE codigo IN ('NG-1','NG-2'); DELETE FROM estoque WHERE codigo_do_produto IN ('NG-1','NG-2'); DELETE FROM produto WHERE codigo IN ('NG-1','NG-2');" +
                        "DELETE FROM fornecedor WHERE codigo = 7101; DELETE FROM cliente WHERE codigo = 71001; DELETE FROM funcionario WHERE codigo IN (71001, 71002);" +
                        "DELETE FROM empresas WHERE codigo = 71;" +
                        "INSERT INTO empresas (codigo, nome, cgc, uf, cep) VALUES (71, 'Distribuidora', '11222333000181', 'SP', '01001000');" +
                        "INSERT INTO fornecedor (codigo, razao_social, cgc) VALUES (7101, 'Industria', '44555666000199');" +
                        "INSERT INTO produto (codigo, descricao, codigo_fornecedor, tipo_item, quantidade_embalagem, preco_varejo) VALUES " +
                        "('NG-1', 'Biscoito', 7101, 'PA', 12, 3.5), ('NG-2', 'Bolacha', 7101, 'PA', 6, 2.25);" +
                        "INSERT INTO codigo_barras (codigo, codigo_barras) VALUES ('NG-1', '7890000000017'), ('NG-2', '7890000000024');" +
                        "INSERT INTO estoque (codigo_do_produto, quantidade, quantidade_transito) VALUES ('NG-1', 40, 5), ('NG-2', 10, 0);" +
                        "INSERT INTO cliente (codigo, razao_social, cep, uf, cidade, endereco, bairro, codigo_segmento, frequencia_visita, telefone, contato) VALUES " +
                        "(71001, 'Mercado Bom', '1310100', 'SP', 'Sao Paulo', 'Av Paulista 1', 'Bela Vista', '001', '7', '1133334444', 'Ana');" +
                        "INSERT INTO funcionario (codigo, nome, vendedor) VALUES (71002, 'Gerente', 0);" +
                        "INSERT INTO funcionario (codigo, nome, vendedor, codigo_gerente) VALUES (71001, 'Vendedor Um', 1, 71002);" +
                        "INSERT INTO movimento_cabecalho_nota_fiscal_saida (empresa, sequencia, numero_nf, serie, data_de_emissao, codigo_do_cliente, codigo_do_vendedor, condicao_entrega, dias_pagamento) " +
                        "VALUES (71, 1, '123', '1', '2026-03-10', 71001, 71001, 'CIF', 28);" +
                        "INSERT INTO movimento_nota_fiscal_saida (empresa, sequencia, codigo_do_produto, quantidade, valor_unitario, valor_total, valor_desconto, codificacao_fiscal) VALUES " +
                        "(71, 1, 'NG-1', 2, 3.5, 7, 1, '5102'), (71, 1, 'NG-2', 1, 2.25, 2.25, 0, '5910');");
        }

        [Fact]
        public void ExportacaoDoMesEscreveOsCincoArquivos()
        {
            InsiraMovimento();
            var diretorio = Path.Combine(Path.GetTempPath(), "neogrid-" + Guid.NewGuid().ToString("N"));
            var controlador = new ControladorIntegracaoNeoGrid();
            Assert.True(controlador.GerarRelatorios(new DTOGeracaoArquivo
            {
                IntegracaoNeoGrid = Integracao(diretorio), DataInicial = new DateTime(2026, 3, 1), DataFinal = new DateTime(2026, 3, 31, 23, 59, 59)
            }).Status);

            // The trailing "03" in the pattern matches sequence 3 set in Integracao. Single fails
            // if a report type produced no file or several.
            Func<string, string[]> linhas = tipo => File.ReadAllLines(Directory.GetFiles(diretorio, tipo + "_11222333000181_*03.txt").Single());

            var clientes = linhas("RELCLI");
            // Fields are padded with spaces to fixed widths, so the checks strip spaces before
            // comparing.
            Assert.StartsWith("01|RELCLI|050|3", clientes[0].Replace(" ", ""));
            // The customer's seven-digit CEP 1310100 comes out zero-padded as 01310100, and visit
            // frequency "7" as "07".
            Assert.Contains(clientes, l => l.StartsWith("02|71001") && l.Contains("|01310100|SP|") && l.Contains("|07|"));

            // The salesperson line carries the manager's name and code taken from codigo_gerente.
            // Empty fields stay as adjacent pipes.
            Assert.Contains(linhas("RELVEN"), l => l.Replace(" ", "").StartsWith("02|VendedorUm|71001|||Gerente|71002|A|00010101|"));

            var produtos = linhas("RELPRO");
            // One header plus one line for each of NG-1 and NG-2.
            Assert.Equal(3, produtos.Length);
            Assert.Equal("02|44555666000199|NG-1|7890000000017", string.Join("|", produtos[1].Split('|').Take(4).Select(c => c.Trim())));
            // The pack quantity 12 is written with five decimals.
            Assert.Contains("12.00000", produtos[1]);

            var estoque = linhas("RELEST");
            Assert.Contains("|20260301|20260331|11222333000181|44555666000199|", estoque[0].Replace(" ", ""));
            // Stock 40 and in-transit 5 are written with two decimals.
            Assert.EndsWith("|NG-1|40.00|5.00|", estoque[1].Replace(" ", ""));

            var vendas = linhas("VENDAS");
            // The header, the invoice line and one line per item make four lines.
            Assert.Equal(4, vendas.Length);
            Assert.StartsWith("02|01|123|1|01|202603100000|71001|71001|SP|01001000|SP|01310100|CIF|28|", vendas[1].Replace(" ", ""));
            // NG-1 sold 2 at 3.50 for a total of 7.00. Less its 1.00 discount that gives 6.00, and
            // it is flagged N.
            Assert.StartsWith("03|123|1|01|NG-1|2.00000|3.50|N|7.00|6.00|", vendas[2].Replace(" ", ""));
            // NG-2's fiscal code 5910 equals the configured CodigoBonificacao, and it is flagged
            // S.
            Assert.Contains("|NG-2|1.00000|2.25|S|", vendas[3].Replace(" ", ""));

            // The run moves the stored sequence forward for the next export.
            Assert.Equal(4, controlador.ObtenhaConfiguracoes().IntegracaoNeoGrid.Single().NumeroSequencialArquivo);
        }

        [Fact]
        public void ItensDeVendaDaVersao504TemCodigoEQuantidadeMaisEstreitos()
        {
            InsiraMovimento();
            var integracao = Integracao(Path.Combine(Path.GetTempPath(), "neogrid-" + Guid.NewGuid().ToString("N")));
            // Only the sales report stays enabled, so the folder holds a single file for
            // GetFiles().Single().
            integracao.RelatorioDeClientes = integracao.RelatorioDeVendedores = integracao.RelatorioDeProdutos = integracao.RelatorioDeEstoque = false;
            integracao.VersaoRelatorioDeVendas = "v5.0.4";
            new ControladorIntegracaoNeoGrid().GerarRelatorios(new DTOGeracaoArquivo
            {
                IntegracaoNeoGrid = integracao, DataInicial = new DateTime(2026, 3, 1), DataFinal = new DateTime(2026, 3, 31, 23, 59, 59)
            });

            var item = File.ReadAllLines(Directory.GetFiles(integracao.DiretorioArquivos).Single())[2].Split('|');
            // In this layout the code, quantity and unit price are padded to 20, 10 and 10
            // characters. Fields 4 to 6 are compared untrimmed, so the widths themselves are
            // checked.
            Assert.Equal(new[] { "NG-1".PadRight(20), "2.00000".PadRight(10), "3.50".PadRight(10) }, item.Skip(4).Take(3));
        }
    }
}
