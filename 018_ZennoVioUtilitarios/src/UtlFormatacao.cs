/*
 * Picks a numeric format string from session parameters, shows a time span as
 * hours:minutes:seconds, and parses that text back into a TimeSpan.
 */
using ZennoVio.DominioProblema.Enumeradores;
using System;

namespace ZennoVio.Utilitarios
{
    public static class UtlFormatacao
    {
        public static string FormatoCasasDecimais(ECasasDecimais eCasas)
        {
            // The session parameter is read before the switch, so it is read for every case,
            // including the N2 default.
            var parametroLegado = SabreFramework.Seguranca.Contexto.ContextoPrincipal.Principal.Sessao.ObtenhaItem<GalraRex.PrototipoCriador.Interfaces.DominioProblema.IParametroLegado>("ParametroLegado");


            switch (eCasas)
            {
                case ECasasDecimais.Estoque:
                    // For example, if CasasDecimaisEstoque is 3, this returns "N3".
                    return "N" + parametroLegado.CasasDecimaisEstoque.ToString();
                case ECasasDecimais.Custo:
                    return "N" + parametroLegado.CasasDecimaisCusto.ToString();
                case ECasasDecimais.Venda:
                    return "N" + parametroLegado.CasasDecimaisVenda.ToString();
                default:
                    return "N2";
            }
        }

        public static string FormatarHoraMinutoSegundo(TimeSpan span)
        {
            // Hours come from TotalHours cut to a whole number, so days count as hours: 1 day 2 h
            // 5 min 3 s prints as 0026:05:03.
            return string.Format("{0:0000}:{1:00}:{2:00}",
            (int)span.TotalHours, span.Minutes, span.Seconds);
        }

        public static TimeSpan ConverteParaTimeSapn(string texto)
        {
            try
            {
                string[] valor = texto.Split(':');
                return new TimeSpan(int.Parse(valor[0]), int.Parse(valor[1]), int.Parse(valor[2]));
            }
            catch
            {
                // A null input, fewer than three parts or a part that is not an integer all end
                // here and give a zero span.
                return new TimeSpan(0,0,0);
            }
        }
    }
}
