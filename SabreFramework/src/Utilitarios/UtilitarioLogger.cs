using System;
using SabreFramework.Utilitarios.Logger;

namespace SabreFramework.Utilitarios
{
    /// <summary>Writes error messages into the log, naming the type they came from.</summary>
    public static class UtilitarioLogger
    {
        public static void EscrevaLogErro(string mensagem, Type origem)
        {
            new UtilitarioLogSimples().CriarLog(new Log(mensagem, origem != null ? origem.FullName : string.Empty, string.Empty, string.Empty));
        }
    }
}
