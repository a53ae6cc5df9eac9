/*
 * Carries one panel row: entry code and number, date and separate time of day, the entry type as
 * text with a type code and name, and actual against planned quantity.
 */
using System;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class DtoDadosApontamentosPainel
    {
        public long Codigo { get; set; }
        public string Numero { get; set; }
        public DateTime DataApontamento { get; set; }
        public TimeSpan HoraApontamento { get; set; }
        public string TipoApontamento { get; set; }
        public long CodigoTipo { get; set; }
        public string NomeTipo { get; set; }
        public decimal Quantidade { get; set; }
        public decimal QuantidadePrevista { get; set; }
    }
}
