/*
 * Wraps simple checks: TryParse tests for decimal, date and time-span text, an empty-string test,
 * and a session flag that tells whether stock may go negative.
 */
using ZennoVio.DominioProblema;
using System;

namespace ZennoVio.Utilitarios
{
    public static class UtlValidacao
    {
        public static bool IsNumeric(string texto)
        {
            decimal teste;
            // Parses with the current culture, so the accepted separators depend on it. Null
            // returns false.
            return decimal.TryParse(texto, out teste);
        }

        public static bool BaixaEstoqueNegativo()
        {
            // Reads the flag from the ParametroLegado session item on every call.
            var parametroLegado = SabreFramework.Seguranca.Contexto.ContextoPrincipal.Principal.Sessao.ObtenhaItem<GalraRex.PrototipoCriador.Interfaces.DominioProblema.IParametroLegado>("ParametroLegado");
            return parametroLegado.BaixaEstoqueNegativo;
        }

        public static bool IsDate(string texto)
        {
            DateTime teste;
            return DateTime.TryParse(texto, out teste);
        }

        public static bool IsTimeSpan(string texto)
        {
            TimeSpan teste;
            return TimeSpan.TryParse(texto, out teste);
        }


        public static bool IsNullOrEmpty(string texto)
        {
            return string.IsNullOrEmpty(texto);
        }
    }
}
