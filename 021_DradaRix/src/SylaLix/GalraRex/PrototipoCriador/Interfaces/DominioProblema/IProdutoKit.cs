/*
 * Describes a kit and its component items. IProdutoKit holds the kit's own product fields and a
 * list of IProdutoKitItem entries. Both the kit and each item carry their own IRastreabilidade and
 * IEnderecoEstoqueMovimentacao lists, so traceability and address data can exist at both levels.
 */
using System.Collections.Generic;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema.Logistica;

namespace SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema
{
    public interface IProdutoKit
    {
        string CodigoProduto { get; set; }
        string DescricaoProduto { get; set; }
        string UnidadeProduto { get; set; }
        bool Fracionado { get; set; }
        bool ControlaRastreabilidade { get; set; }
        decimal QuantidadeEstoque { get; set; }
        decimal QuantidadeLancar { get; set; }
        string Operacao { get; set; }
        /// <summary>
        /// These are settable concrete List&lt;T&gt; properties; the contract does not require them
        /// to be non-null.
        /// </summary>
        List<IProdutoKitItem> Itens { get; set; }
        List<IRastreabilidade> Rastreabilidades { get; set; }
        List<IEnderecoEstoqueMovimentacao> Enderecos { get; set; }
    }

    /// <summary>
    /// Adds Localizacao, Quantidade and QuantidadeTotal beyond the kit's fields, and has no
    /// QuantidadeLancar.
    /// </summary>
    public interface IProdutoKitItem
    {
        string CodigoProduto { get; set; }
        string DescricaoProduto { get; set; }
        string UnidadeProduto { get; set; }
        decimal Quantidade { get; set; }
        bool Fracionado { get; set; }
        bool ControlaRastreabilidade { get; set; }
        string Localizacao { get; set; }
        decimal QuantidadeEstoque { get; set; }
        decimal QuantidadeTotal { get; set; }
        string Operacao { get; set; }
        List<IRastreabilidade> Rastreabilidades { get; set; }
        List<IEnderecoEstoqueMovimentacao> Enderecos { get; set; }
    }
}
