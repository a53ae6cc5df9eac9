/*
 * Recovers the numeric sequence from a nosso número for Sicoob and Itau by dropping its last
 * character and parsing the rest as a long. Every other bank code returns 0 without looking at the
 * string.
 */
using BoletoConector.Enumeradores;

namespace BoletoConector.Utilitarios
{
    public abstract class UtilitarioNossoNumero
    {
        #region Métodos privados

        private static long ObterSequenciaNossoNumeroSicoob(string nossoNumero)
        {
            // "0001234" becomes "000123" and then 123. An empty string makes Substring throw
            // ArgumentOutOfRangeException, and non-digit text makes long.Parse throw
            // FormatException.
            return long.Parse(nossoNumero.Substring(0, nossoNumero.Length - 1));
        }

        private static long ObterSequenciaNossoNumeroItau(string nossoNumero)
        {
            return long.Parse(nossoNumero.Substring(0, nossoNumero.Length - 1));
        }

        #endregion
        #region Métodos públicos

        public static long ObterSequenciaNossoNumero(int codigoBanco, string nossoNumero)
        {
            switch ((EBanco)codigoBanco)
            {
                case EBanco.Sicoob:
                    return ObterSequenciaNossoNumeroSicoob(nossoNumero);
                case EBanco.Itau:
                    return ObterSequenciaNossoNumeroItau(nossoNumero);
            }
            return 0;
        }
        #endregion
    }
}
