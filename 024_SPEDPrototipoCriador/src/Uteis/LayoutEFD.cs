/*
 * Picks the COD_VER for the end of a period from one of two tables, chosen by the static
 * TipoDocumento, which must be set before ObtenhaCodigo is called. Each table lists start dates
 * newest first and ends with a DateTime.MinValue entry.
 */
using System;
using System.Linq;
using SPED.PrototipoCriador.Uteis.Enumeradores;

namespace SPED.PrototipoCriador.Uteis
{
    /// <summary>The layout version code (COD_VER of record 0000) in force at the end of the period.</summary>
    public static class LayoutEFD
    {
        /// <summary>
        /// Newest first: First in ObtenhaCodigo takes the first start that is not after the date,
        /// so a new version must go at the top.
        /// </summary>
        private static readonly Tuple<DateTime, string>[] versoesICMS =
        {
            Tuple.Create(new DateTime(2025, 1, 1), "019"), Tuple.Create(new DateTime(2024, 1, 1), "018"),
            Tuple.Create(new DateTime(2023, 1, 1), "017"), Tuple.Create(new DateTime(2022, 1, 1), "016"),
            Tuple.Create(new DateTime(2021, 1, 1), "015"), Tuple.Create(new DateTime(2020, 1, 1), "014"),
            Tuple.Create(new DateTime(2019, 1, 1), "013"), Tuple.Create(new DateTime(2018, 1, 1), "012"),
            Tuple.Create(new DateTime(2017, 1, 1), "011"), Tuple.Create(DateTime.MinValue, "010")
        };

        private static readonly Tuple<DateTime, string>[] versoesPisCofins =
        {
            Tuple.Create(new DateTime(2020, 1, 1), "006"), Tuple.Create(DateTime.MinValue, "003")
        };

        /// <summary>The document being generated; PrepareContexto of the data service sets it.</summary>
        public static ETipoDocumento TipoDocumento { get; set; }

        public static string ObtenhaCodigo(DateTime dataFinal)
        {
            var versoes = ETipoDocumento.PISCOFINS.Equals(TipoDocumento) ? versoesPisCofins : versoesICMS;
            // The MinValue entry matches any date, so First always finds a match; a date earlier
            // than every dated start gets the last code.
            return versoes.First(v => dataFinal >= v.Item1).Item2;
        }
    }
}
