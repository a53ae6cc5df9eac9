using System.Globalization;
using System.Text;

namespace SabreFramework.Utilitarios
{
    /// <summary>
    /// Utilitário de texto.
    /// </summary>
    public class UtilitarioTexto
    {
        /// <summary>
        /// Tira os acentos e deixa só letras, dígitos e espaços: "123.456.789-01" dá "12345678901",
        /// "Rua São João, 12" dá "Rua Sao Joao 12". Nulo dá nulo.
        /// </summary>
        public static string RemoverCaracteresEspeciais(string texto)
        {
            if (texto == null)
                return null;
            var resultado = new StringBuilder();
            foreach (char c in texto.Normalize(NormalizationForm.FormD))
                if (char.IsLetterOrDigit(c) || c == ' ')
                    resultado.Append(c);
            return resultado.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>Takes the line breaks (CR and LF) out of the text. Nulo dá nulo.</summary>
        public static string RemoverCrLf(string texto)
        {
            return texto == null ? null : texto.Replace("\r", string.Empty).Replace("\n", string.Empty);
        }
    }
}
