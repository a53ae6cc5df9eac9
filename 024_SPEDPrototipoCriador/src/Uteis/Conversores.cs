using System;
using System.Text;

namespace SPED.PrototipoCriador.Uteis
{
    public static class Conversores
    {
        /// <summary>
        /// The code of a complementary information (COD_INF, at most 6 characters) for a document:
        /// its kind letter(s) followed by its sequence in base 36, so 0450 and C110 give the same code.
        /// </summary>
        public static string ObtenhaCodigoInfoCplt(string tipoESequencia)
        {
            var texto = (tipoESequencia ?? "").Trim();
            int i = 0;
            while (i < texto.Length && !char.IsDigit(texto[i]))
                i++;
            long sequencia;
            if (!long.TryParse(texto.Substring(i), out sequencia))
                return texto.Length > 6 ? texto.Substring(0, 6) : texto;

            var base36 = new StringBuilder();
            const string digitos = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            do
            {
                base36.Insert(0, digitos[(int)(sequencia % 36)]);
                sequencia /= 36;
            } while (sequencia > 0);
            return texto.Substring(0, i) + base36;
        }
    }
}
