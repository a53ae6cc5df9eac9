using System.Linq;

namespace SabreFramework.Utilitarios
{
    /// <summary>
    /// Utilitário numérico.
    /// </summary>
    public class UtilitarioNumerico
    {
        /// <summary>
        /// Verdadeiro quando o texto (sem os espaços das pontas) tem um ou mais dígitos e nada mais.
        /// </summary>
        public static bool IsNumeric(string texto)
        {
            return !string.IsNullOrWhiteSpace(texto) && texto.Trim().All(c => c >= '0' && c <= '9');
        }
    }
}
