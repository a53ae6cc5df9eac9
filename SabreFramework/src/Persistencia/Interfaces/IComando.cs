using System;

namespace SabreFramework.Persistencia.Interfaces
{
    /// <summary>
    /// A SQL command on the active connection.
    /// </summary>
    public interface IComando : IDisposable
    {
        string ComandoSQL { get; set; }

        /// <summary>Adds a value for a parameter (written as @nome in the SQL).</summary>
        IComando AdicioneParametro(string nome, object valor);

        /// <summary>Adds a text value whose type the database takes from where it stands, as with a quoted literal.</summary>
        IComando AdicioneParametroSemTipo(string nome, string valor);

        ICursor ObtenhaCursor();
        ICursor ObtenhaCursor(int tamanhoPagina);
        ICursor ObtenhaCursorDesconectado();
        ICursor ObtenhaCursorDesconectado(int tamanhoPagina);

        /// <summary>Runs the command and gives the number of rows affected.</summary>
        int Execute();
        int Execute(bool ignorarTransacao);

        object ObtenhaValorUnico();
    }
}
