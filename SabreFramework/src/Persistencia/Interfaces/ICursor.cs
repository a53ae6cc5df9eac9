using System;

namespace SabreFramework.Persistencia.Interfaces
{
    /// <summary>
    /// The rows of a query, read forward, each column by its name (case does not matter).
    /// </summary>
    public interface ICursor : IDisposable
    {
        /// <summary>Moves to the next row; false when there is none.</summary>
        bool Proximo();

        /// <summary>Whether a next row exists, without moving to it.</summary>
        bool ExisteProximo();

        bool EhNulo(string coluna);
        object ObtenhaValor(string coluna);
        string ObtenhaString(string coluna);
        long ObtenhaLongo(string coluna);
        int ObtenhaInteiro(string coluna);
        short ObtenhaShort(string coluna);
        decimal ObtenhaDecimal(string coluna);
        double ObtenhaDouble(string coluna);
        bool ObtenhaBoleano(string coluna);

        /// <summary>The column's date; DateTime.MinValue where it is NULL.</summary>
        DateTime ObtenhaData(string coluna);
    }
}
