using System.Collections.Generic;

namespace BRIREVAN.Uteis
{
    /// <summary>The values a file generation runs with, set by the caller before the data services start.</summary>
    public enum EIdentificadoresContexto
    {
        DATA_INICIAL, DATA_FINAL, TIPO_REMESSA, PERFIL, OBJETO_SPED, TIPO_SPED, EMPRESA, CNX_FILIAIS,
        CNX_MATRIZ, REGIME, VERSAO, NATUREZA, GERAR_INVENTARIO, GERAR_CONTABILIDADE, RAMO_ATIVIDADE
    }

    public static class Contexto
    {
        private static readonly Dictionary<EIdentificadoresContexto, object> valores = new Dictionary<EIdentificadoresContexto, object>();

        /// <summary>The value set for the key, or null.</summary>
        public static object Get(EIdentificadoresContexto chave)
        {
            lock (valores)
            {
                object valor;
                return valores.TryGetValue(chave, out valor) ? valor : null;
            }
        }

        public static void Set(EIdentificadoresContexto chave, object valor)
        {
            lock (valores)
                valores[chave] = valor;
        }
    }
}
