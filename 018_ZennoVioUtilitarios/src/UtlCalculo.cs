/*
 * Provides small numeric helpers: a weighted average cost after a stock entry, and the time span
 * between two dates.
 */
using System;

namespace ZennoVio.Utilitarios
{
    public static class UtlCalculo
    {
        public static decimal CalcularCustoMedio(decimal quantidadeEstoque, decimal custoMedio, decimal fator_Conversao_unidade, decimal quantidadeEntrada, decimal custoEntrada)
        {
            // Example: 10 units at cost 5 plus 2 entries with factor 5 at cost 6 gives (50 + 60) /
            // (10 + 10) = 5.5. A zero denominator throws DivideByZeroException.
            return (quantidadeEstoque * custoMedio
                + quantidadeEntrada * fator_Conversao_unidade * custoEntrada) /
                (quantidadeEstoque
                + quantidadeEntrada * fator_Conversao_unidade);
        }

        public static TimeSpan CalcularIntervalo(DateTime DataInicial, DateTime DataFinal)
        {
            TimeSpan tsInterval = new TimeSpan(0,0,0);
            tsInterval = TimeSpan.FromHours((DataFinal - DataInicial).TotalHours);
            return tsInterval;
        }
    }
}
