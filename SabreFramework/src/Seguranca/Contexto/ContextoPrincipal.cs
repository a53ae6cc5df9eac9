using System.Collections.Generic;
using SabreFramework.Seguranca.Interfaces;

namespace SabreFramework.Seguranca.Contexto
{
    /// <summary>The main context of the program: the logged principal.</summary>
    public static class ContextoPrincipal
    {
        public static IPrincipal Principal { get; set; }
    }

    /// <summary>Named items kept for the session (the logged company, the credential, …).</summary>
    public class Sessao
    {
        private readonly Dictionary<string, object> itens = new Dictionary<string, object>();

        public void AdicioneItem(string chave, object valor)
        {
            itens[chave] = valor;
        }

        public object ObtenhaItem(string chave)
        {
            object valor;
            return itens.TryGetValue(chave, out valor) ? valor : null;
        }

        public T ObtenhaItem<T>(string chave)
        {
            var valor = ObtenhaItem(chave);
            return valor is T ? (T)valor : default(T);
        }
    }
}
