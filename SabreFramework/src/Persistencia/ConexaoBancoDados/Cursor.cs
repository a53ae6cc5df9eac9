/*
 * Reads every row of a data reader into memory when it is constructed and then walks the rows one
 * at a time, so the reader can be closed right afterwards and the next row can be checked without
 * moving. Columns are looked up by name, ignoring case. The typed getters all go through
 * ObtenhaValor; they turn database nulls into zero, false or DateTime.MinValue and also read
 * numbers stored as text.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using SabreFramework.Persistencia.Interfaces;

namespace SabreFramework.Persistencia.ConexaoBancoDados
{
    /// <summary>
    /// Cursor over the rows a command read; the rows are held in memory, so it stays usable after
    /// the reader is closed and can look ahead (<see cref="ExisteProximo"/>).
    /// </summary>
    public class Cursor : ICursor
    {
        private readonly List<object[]> linhas = new List<object[]>();
        private readonly Dictionary<string, int> colunas = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// -1 means before the first row. Once Proximo returns false, the position equals the row
        /// count, which is past the end.
        /// </summary>
        private int posicao = -1;

        public Cursor(DbDataReader leitor)
        {
            for (int i = 0; i < leitor.FieldCount; i++)
            {
                // When two columns share a name in any case, the first one's ordinal wins, so
                // later duplicates can't be read by name.
                if (!colunas.ContainsKey(leitor.GetName(i)))
                    colunas.Add(leitor.GetName(i), i);
            }

            // Each row's values are copied into a new array. The constructor consumes the reader
            // and leaves it at its end.
            while (leitor.Read())
            {
                var valores = new object[leitor.FieldCount];
                leitor.GetValues(valores);
                linhas.Add(valores);
            }
        }

        public bool Proximo()
        {
            // Past the last row the position stays at the count, so further calls keep returning
            // false and reads throw instead of wrapping around.
            if (posicao + 1 >= linhas.Count)
            {
                posicao = linhas.Count;
                return false;
            }

            posicao++;
            return true;
        }

        public bool ExisteProximo()
        {
            // Checks for a following row without moving the position.
            return posicao + 1 < linhas.Count;
        }

        public bool EhNulo(string coluna)
        {
            var valor = ObtenhaValor(coluna);
            return valor == null || valor is DBNull;
        }

        public object ObtenhaValor(string coluna)
        {
            // Reading before the first Proximo call, or after the end, throws.
            if (posicao < 0 || posicao >= linhas.Count)
                throw new InvalidOperationException("O cursor não está posicionado em uma linha.");

            int indice;
            if (!colunas.TryGetValue(coluna, out indice))
                throw new IndexOutOfRangeException("Coluna não encontrada: " + coluna);

            return linhas[posicao][indice];
        }

        public string ObtenhaString(string coluna)
        {
            var valor = ObtenhaValor(coluna);
            // Dates are formatted in the current culture and everything else in the invariant
            // culture; a null value becomes an empty string.
            if (valor is DateTime)
                return ((DateTime)valor).ToString(CultureInfo.CurrentCulture);
            return Convert.ToString(valor, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        public long ObtenhaLongo(string coluna)
        {
            // A null column reads as 0. Other values go through Numero, so the text " 12 " gives
            // 12 and true gives 1.
            return EhNulo(coluna) ? 0 : Convert.ToInt64(Numero(coluna), CultureInfo.InvariantCulture);
        }

        public int ObtenhaInteiro(string coluna)
        {
            return EhNulo(coluna) ? 0 : Convert.ToInt32(Numero(coluna), CultureInfo.InvariantCulture);
        }

        public short ObtenhaShort(string coluna)
        {
            return EhNulo(coluna) ? (short)0 : Convert.ToInt16(Numero(coluna), CultureInfo.InvariantCulture);
        }

        public decimal ObtenhaDecimal(string coluna)
        {
            // Text that uses a comma as the decimal separator, such as "3,25", becomes "3.25" and
            // reads as 3.25.
            return EhNulo(coluna) ? 0 : Convert.ToDecimal(Numero(coluna), CultureInfo.InvariantCulture);
        }

        public double ObtenhaDouble(string coluna)
        {
            return EhNulo(coluna) ? 0 : Convert.ToDouble(Numero(coluna), CultureInfo.InvariantCulture);
        }

        public bool ObtenhaBoleano(string coluna)
        {
            if (EhNulo(coluna))
                return false;

            var valor = ObtenhaValor(coluna);
            if (valor is bool)
                return (bool)valor;

            // The texts 1, S, T, TRUE and SIM read as true in any case and after trimming. Any
            // other text or number reads as false, so the number 1 is true and the number 2 is
            // false.
            var texto = Convert.ToString(valor, CultureInfo.InvariantCulture).Trim().ToUpperInvariant();
            return texto == "1" || texto == "S" || texto == "T" || texto == "TRUE" || texto == "SIM";
        }

        public DateTime ObtenhaData(string coluna)
        {
            if (EhNulo(coluna))
                return DateTime.MinValue;

            var valor = ObtenhaValor(coluna);
            if (valor is DateTime)
                return (DateTime)valor;

            DateTime data;
            // Values that are not dates are parsed as text in the current culture; text that
            // doesn't parse gives DateTime.MinValue, the same as a null.
            return DateTime.TryParse(Convert.ToString(valor, CultureInfo.InvariantCulture), out data) ? data : DateTime.MinValue;
        }

        /// <summary>A numeric column's value; text columns that hold a number are read too, and a
        /// blank text counts as zero.</summary>
        private object Numero(string coluna)
        {
            var valor = ObtenhaValor(coluna);
            if (valor is string)
            {
                var texto = ((string)valor).Trim();
                // Blank text returns 0 so the converters see zero. Commas become dots because the
                // conversions use the invariant culture.
                return texto.Length == 0 ? (object)0 : texto.Replace(',', '.');
            }
            if (valor is bool)
                return (bool)valor ? 1 : 0;
            return valor;
        }

        /// <summary>
        /// There is nothing to release, since the reader is not kept after the constructor.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
