/*
 * Gathers what one export file needs: a date range, a sequence number, a target directory, three
 * CNPJ strings, a version string and five record lists, one per ETipoRelatorio value. The
 * constructor fills only the lists, so a caller can add records right away, while strings stay
 * null, the number stays 0 and both dates stay DateTime.MinValue until set.
 */
using ExportadorDeDados.DominioProblema.NeoGrid.Cadastros;
using ExportadorDeDados.DominioProblema.NeoGrid.Movimentacoes;
using System;
using System.Collections.Generic;

namespace ExportadorDeDados.DominioProblema.NeoGrid
{
    public class ParametrosArquivoNeoGrid
    {
        public DateTime DataInicial{ get; set; }
        public DateTime DataFinal { get; set; }
        public long NumeroSequencialArquivo { get; set; }
        public string DiretorioArquivo { get; set; }
        public string CNPJEmissor { get; set; }
        public string CNPJDestinatario { get; set; }
        public string CNPJFornecedor { get; set; }
        public string DataHoraMinuto { get; set; }
        public List<Cliente> Clientes { get; set; }
        public List<Vendedor> Vendedores { get; set; }
        public List<Produto> Produtos { get; set; }
        public List<Estoque> Estoque { get; set; }
        public List<NotaFiscal> Vendas { get; set; }
        public string VersaoArquivo {  get; set; }

        public ParametrosArquivoNeoGrid()
        {
            Clientes = new List<Cliente>();
            Vendedores = new List<Vendedor>();
            Produtos = new List<Produto>();
            Estoque = new List<Estoque>();
            Vendas = new List<NotaFiscal>();
        }
    }
}
