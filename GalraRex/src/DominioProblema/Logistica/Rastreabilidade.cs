/*
 * Holds a traceability record and its lot as plain data, exposed through the IRastreabilidade and
 * IRastreabilidadeLote interfaces. Quantities and weights are decimal, while
 * QuantidadeRastreabilidades is a long count.
 */
using System;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema.Logistica;

namespace GalraRex.DominioProblema.Logistica
{
    /// <summary>A traceability record (tb_rastreabilidade) as one movement of a document sees it.</summary>
    public class Rastreabilidade : IRastreabilidade
    {
        public long Codigo { get; set; }
        public string Identificador { get; set; }
        public string CodigoProduto { get; set; }
        public string DescricaoProduto { get; set; }
        public string Descricao { get; set; }
        public long QuantidadeRastreabilidades { get; set; }
        public decimal QuantidadeInicial { get; set; }
        public decimal QuantidadeAtual { get; set; }
        public decimal Saldo { get; set; }
        public DateTime DataEntrada { get; set; }
        public bool Conferido { get; set; }
        public long CodigoEnderecoEstoque { get; set; }
        public string NomeEnderecoEstoque { get; set; }
        /// <summary>
        /// Lote starts as an empty RastreabilidadeLote, so its fields can be set without a null
        /// check. Because the property is typed by the interface, any other IRastreabilidadeLote
        /// can replace it.
        /// </summary>
        public IRastreabilidadeLote Lote { get; set; } = new RastreabilidadeLote();
    }

    /// <summary>Lot data of a traceability record (tb_rastreabilidade_lote).</summary>
    public class RastreabilidadeLote : IRastreabilidadeLote
    {
        public long Codigo { get; set; }
        public long CodigoVinculoRast { get; set; }
        public string NumeroLote { get; set; }
        public decimal PesoLiquido { get; set; }
        public decimal PesoBruto { get; set; }
    }
}
