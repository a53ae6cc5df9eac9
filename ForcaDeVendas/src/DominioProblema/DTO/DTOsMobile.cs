using System;
using System.Collections.Generic;
using ForcaDeVendas.DominioProblema.Mobilidade;

namespace ForcaDeVendas.DominioProblema.DTO
{
    /// <summary>Everything the device sends at the end of a working day, kept as a pending file.</summary>
    [Serializable]
    public class DTOEnvioDadosMobile
    {
        public long CodigoVendedor { get; set; }
        public List<ClienteMbl> Clientes { get; set; }
        public List<MotivoNaoVendaCliente> Motivos { get; set; }
        public List<AgendaVisita> Agendamentos { get; set; }
        public List<MovimentacaoMbl> Movimentacoes { get; set; }
        public VersaoProdutos Versao { get; set; }
    }

    /// <summary>Stock of a product; as a query, an empty CodigoProduto asks for every active product.</summary>
    [Serializable]
    public class DTOProdutoEstoque
    {
        public string CodigoProduto { get; set; }
        public string Descricao { get; set; }
        public decimal Quantidade { get; set; }
    }

    /// <summary>Query for the last sale of a product to a client.</summary>
    [Serializable]
    public class DTOConsultaDadosUltimaCompra
    {
        public long CodigoCliente { get; set; }
        public string CodigoProduto { get; set; }
    }

    [Serializable]
    public class DTODadosUltimaCompra
    {
        public DateTime DataEmissao { get; set; }
        public string NumeroNotaFiscal { get; set; }
        public decimal Quantidade { get; set; }
        public decimal ValorUnitario { get; set; }
    }
}
