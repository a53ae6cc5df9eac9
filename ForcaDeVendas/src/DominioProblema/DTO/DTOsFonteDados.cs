using System;

namespace ForcaDeVendas.DominioProblema.DTO
{
    // Rows of the ERP data sent to the device in the data package (FachadaFonteDados).

    /// <summary>Code and description: cities, units, groups, price lists, carriers, payment terms, stock addresses, no-sale reasons.</summary>
    [Serializable]
    public class DTOCodigoDescricao
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
    }

    [Serializable]
    public class DTOProduto
    {
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public long CodigoGrupo { get; set; }
        public long CodigoUnidade { get; set; }
        public decimal Preco { get; set; }
    }

    [Serializable]
    public class DTOCliente
    {
        public long Codigo { get; set; }
        public string RazaoSocial { get; set; }
        public string CpfCnpj { get; set; }
        public string Cidade { get; set; }
        public string Uf { get; set; }
        public long CodigoGrupo { get; set; }
    }

    /// <summary>A value of a product under a key: a price list's or a client's price, a lot's or a stock address's balance, a barcode.</summary>
    [Serializable]
    public class DTOValorProduto
    {
        public string Chave { get; set; }
        public string CodigoProduto { get; set; }
        public decimal Valor { get; set; }
    }

    [Serializable]
    public class DTOLigacaoListaPreco
    {
        public long CodigoListaPreco { get; set; }
        public long CodigoVendedor { get; set; }
    }

    /// <summary>A past sale (outgoing invoice) of the seller.</summary>
    [Serializable]
    public class DTOMovimentacao
    {
        public long Sequencia { get; set; }
        public string NumeroNotaFiscal { get; set; }
        public DateTime DataEmissao { get; set; }
        public long CodigoCliente { get; set; }
    }
}

namespace ForcaDeVendas.DominioProblema.DTO.TituloReceber
{
    /// <summary>An open receivable of a client of the seller.</summary>
    [Serializable]
    public class DTOTituloReceber
    {
        public long Sequencia { get; set; }
        public long NumeroDocumento { get; set; }
        public long CodigoCliente { get; set; }
        public DateTime DataVencimento { get; set; }
        public decimal Valor { get; set; }
        public decimal ValorPago { get; set; }
    }
}
