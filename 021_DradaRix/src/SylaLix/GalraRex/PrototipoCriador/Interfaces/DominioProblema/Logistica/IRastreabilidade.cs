/*
 * One traceability record for a product. It keeps product code and description, decimal initial,
 * current and balance quantities, an entry date, a Conferido flag, and the stock address as both
 * code and name. Lot details live in a separate IRastreabilidadeLote object.
 */
using System;

namespace SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema.Logistica
{
    public interface IRastreabilidade
    {
        long                    Codigo                      { get; set; }
        string                  Identificador               { get; set; }
        string                  CodigoProduto               { get; set; }
        string                  DescricaoProduto            { get; set; }
        string                  Descricao                   { get; set; }
        long                    QuantidadeRastreabilidades  { get; set; }
        decimal                 QuantidadeInicial           { get; set; }
        decimal                 QuantidadeAtual             { get; set; }
        decimal                 Saldo                       { get; set; }
        DateTime                DataEntrada                 { get; set; }
        bool                    Conferido                   { get; set; }
        /// <summary>
        /// The address is kept twice, as CodigoEnderecoEstoque and as NomeEnderecoEstoque, so the
        /// two must be set together.
        /// </summary>
        long                    CodigoEnderecoEstoque       { get; set; }
        string                  NomeEnderecoEstoque         { get; set; }
        /// <summary>
        /// The record points to its lot by object reference, while the lot points back by the long
        /// CodigoVinculoRast.
        /// </summary>
        IRastreabilidadeLote    Lote                        { get; set; }
    }
}
