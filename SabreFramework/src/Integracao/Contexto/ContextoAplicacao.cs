using System;
using SabreFramework.DominioProblema.Sistema;

namespace SabreFramework.Integracao.Contexto
{
    /// <summary>The running application's context: the values of its parameters.</summary>
    public class ContextoAplicacao
    {
        private static readonly ContextoAplicacao instancia = new ContextoAplicacao();

        public static ContextoAplicacao Instancia
        {
            get { return instancia; }
        }

        /// <summary>The value with this identifier of the named parameter; the type's default when absent.</summary>
        public T ObtenhaValorParametro<T>(string parametro, string identificador)
        {
            ParametroAplicacao p;
            var parametros = PropriedadesAplicacao.Instancia.Configuracoes.DicionarioParametros;
            if (parametros == null || !parametros.TryGetValue(parametro, out p) || !p.Valores.ContainsKey(identificador))
                return default(T);
            return (T)Convert.ChangeType(p.Valores[identificador].Valor, typeof(T));
        }
    }
}
