/*
 * Carries one finished-product output record: the entry's code and number, the product's code,
 * name and output unit, the entry's date, time and quantity, a traceability identifier and lot
 * number, net and gross weights, and a status.
 */
using ZennoVio.DominioProblema.Enumeradores;
using System;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class DtoDadosSaidaPA
    {
        public long CodigoApontamento { get; set; }
        public string NumeroApontamento { get; set; }
        
        /// <summary>
        /// The product code is a string here, while most other codes in these types are long.
        /// </summary>
        public string CodigoProduto { get; set; }
        public string NomeProduto { get; set; }
        public string UnidadeSaida { get; set; }

        public DateTime DataApontamento { get; set; }
        public TimeSpan HoraApontamento { get; set; }
        public decimal QuantidadeApontamento { get; set; }

        public string IdentificadorRastreabilidade { get; set; }
        public string NumeroLoteRastreabilidade { get; set; }
        public decimal PesoLiquido { get; set; }
        public decimal PesoBruto { get; set; }

        public EStatus Status { get; set; }
    }
}
