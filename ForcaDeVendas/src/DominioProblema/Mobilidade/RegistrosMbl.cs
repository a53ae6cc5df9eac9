using System;
using ForcaDeVendas.DominioProblema.Enumeradores;

namespace ForcaDeVendas.DominioProblema.Mobilidade
{
    /// <summary>A client registered on the device, kept in the middleware until the ERP takes it.</summary>
    [Serializable]
    public class ClienteMbl
    {
        public long Codigo { get; set; }
        public long CodigoVendedor { get; set; }
        public string RazaoSocial { get; set; }
        public string CpfCnpj { get; set; }
        public string Telefone { get; set; }
        public string Email { get; set; }
        public string Endereco { get; set; }
        public string Cidade { get; set; }
        public string Uf { get; set; }
        public ESituacaoIntegracao SituacaoIntegracao { get; set; }
    }

    /// <summary>Why a client visited by the seller bought nothing.</summary>
    [Serializable]
    public class MotivoNaoVendaCliente
    {
        public long Codigo { get; set; }
        public long CodigoCliente { get; set; }
        public long CodigoVendedor { get; set; }
        public long CodigoMotivo { get; set; }
        public DateTime Data { get; set; }
        public string Observacao { get; set; }
        public ESituacaoIntegracao SituacaoIntegracao { get; set; }
    }

    /// <summary>A visit of the seller to a client, scheduled on the device or sent to it.</summary>
    [Serializable]
    public class AgendaVisita
    {
        public long Codigo { get; set; }
        public long CodigoCliente { get; set; }
        public long CodigoVendedor { get; set; }
        public DateTime DataVisita { get; set; }
        public string Observacao { get; set; }
        public ESituacaoIntegracao SituacaoIntegracao { get; set; }
    }

    /// <summary>One product line of an order taken on the device.</summary>
    [Serializable]
    public class MovimentacaoMbl
    {
        public long Codigo { get; set; }
        public long NumeroPedido { get; set; }
        public long CodigoCliente { get; set; }
        public long CodigoVendedor { get; set; }
        public DateTime Data { get; set; }
        public string CodigoProduto { get; set; }
        public decimal Quantidade { get; set; }
        public decimal ValorUnitario { get; set; }
        public ESituacaoIntegracao SituacaoIntegracao { get; set; }
    }
}
