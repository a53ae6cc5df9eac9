using System;
using ExportadorDeDados.Controle;
using ExportadorDeDados.DominioProblema.NeoGrid.DTO;
using ExportadorDeDados.DominioProblema.NeoGrid.XML;

namespace ExemploExportadorDeDados
{
    /// <summary>
    /// Example: what a program does with the NeoGrid export: saves a company's export settings,
    /// checks them, and writes the five files of last month into a folder.
    /// Usage: ExemploExportadorDeDados.exe company supplier-code folder (the company's database is
    /// the catalogue's entry of that code, in the folder that SABRE_CONFIG names).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var integracao = new IntegracaoNeoGrid
            {
                Empresa = long.Parse(args[0]), CodigoFornecedor = args[1], DiretorioArquivos = args[2], CodigoBonificacao = "5910",
                RelatorioDeClientes = true, RelatorioDeVendedores = true, RelatorioDeProdutos = true, RelatorioDeEstoque = true,
                RelatorioDeVendas = true, VersaoRelatorioDeVendas = "v5.2"
            };

            var controlador = new ControladorIntegracaoNeoGrid();
            var verificacao = controlador.VerificarCampos(integracao);
            if (!verificacao.Status)
            {
                Console.WriteLine(verificacao.Mensagem);
                return 1;
            }
            Console.WriteLine(controlador.Salvar(new DTOGeracaoArquivo { IntegracaoNeoGrid = integracao }).Mensagem);

            var inicioDoMes = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            controlador.Configuracoes = controlador.ObtenhaConfiguracoes();
            controlador.GerarRelatorios(new DTOGeracaoArquivo
            {
                IntegracaoNeoGrid = integracao, DataInicial = inicioDoMes.AddMonths(-1), DataFinal = inicioDoMes.AddSeconds(-1)
            });
            Console.WriteLine("Arquivos gerados em " + args[2]);
            return 0;
        }
    }
}
