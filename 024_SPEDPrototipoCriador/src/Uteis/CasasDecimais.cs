using System;
using System.Globalization;

namespace SPED.PrototipoCriador.Uteis
{
    public static class CasasDecimais
    {
        /// <summary>The number written with that many decimals and a decimal comma, as the EFD wants it.</summary>
        public static string MonteCasasDecimais(object valor, int casas)
        {
            var numero = valor == null || valor is DBNull || valor.ToString() == "" ? 0m : Convert.ToDecimal(valor, CultureInfo.InvariantCulture);
            return numero.ToString("F" + casas, CultureInfo.InvariantCulture).Replace('.', ',');
        }
    }
}
