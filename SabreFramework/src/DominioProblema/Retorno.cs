using System.Collections.Generic;

namespace SabreFramework.DominioProblema
{
    /// <summary>
    /// Result of an operation: success flag, message and, after an insert, the new record's code.
    /// </summary>
    public class Retorno
    {
        public Retorno() : this(false) { }

        public Retorno(bool status) : this(status, string.Empty) { }

        /// <summary>A result carrying a code or count (CodigoRegistro).</summary>
        public Retorno(bool status, long codigoRegistro) : this(status)
        {
            CodigoRegistro = codigoRegistro;
        }

        public Retorno(bool status, string mensagem)
        {
            Status = status;
            Mensagem = mensagem;
        }

        public bool Status { get; set; }
        public string Mensagem { get; set; }
        public long CodigoRegistro { get; set; }
        public object ObjetoRetorno { get; set; }
    }

    /// <summary>
    /// Result of a query: the records found, or a failed <see cref="Retorno"/> with the error message.
    /// </summary>
    public class RetornoConsulta<T>
    {
        public RetornoConsulta(List<T> registros)
        {
            Registros = registros ?? new List<T>();
            Retorno = new Retorno(true);
        }

        public RetornoConsulta(string mensagemErro)
        {
            Registros = new List<T>();
            Retorno = new Retorno(false, mensagemErro);
        }

        public Retorno Retorno { get; set; }
        public List<T> Registros { get; set; }
    }
}
