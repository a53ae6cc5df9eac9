/*
 * Holds one UtilitarioLogSimples, created when the class is first used and handed out by the
 * property, so every caller shares the same instance.
 */
using SabreFramework.Utilitarios.Logger;

namespace SabreMiddlewareMbl.PrototipoCriador.DominioProblema
{
    /// <summary>The loggers of the sales-force middleware.</summary>
    public static class Logger
    {
        private static readonly UtilitarioLogSimples utilitarioLogSimples = new UtilitarioLogSimples();

        public static UtilitarioLogSimples UtilitarioLogSimples
        {
            get { return utilitarioLogSimples; }
        }
    }
}
