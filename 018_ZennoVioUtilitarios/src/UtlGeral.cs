/*
 * Reads the logged company and credential from the current principal's session, maps component
 * label text to an enum value, and deep-copies objects through binary serialization. The session
 * getters cast the stored item directly, so each needs the item under its key to be of the
 * expected type.
 */
using DradaRix.DominioProblema;
using SabreFramework.Seguranca.Autenticacao;
using SabreFramework.Seguranca.Contexto;
using ZennoVio.DominioProblema.Enumeradores;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ZennoVio.Utilitarios
{
    public static class UtlGeral
    {
        public static string ObterNomeEmpresaLogada()
        {
            Empresa empresaAtiva = (Empresa)ContextoPrincipal.Principal.Sessao.ObtenhaItem("EmpresaLogada");
            return empresaAtiva.Nome;
        }

        public static long ObterCodigoEmpresaLogada()
        {
            Empresa empresaAtiva = (Empresa)ContextoPrincipal.Principal.Sessao.ObtenhaItem("EmpresaLogada");
            return empresaAtiva.Codigo;
        }

        public static ETipoComponente ObterTipoComponente(string tipo)
        {
            // Only these exact strings match. Anything else, including a different case or null,
            // maps to Selecionar.
            if (tipo == "Estação Trabalho")
                return ETipoComponente.Estação_de_Trabalho;
            else
                if (tipo == "Máquina")
                    return ETipoComponente.Máquina;
                else
                    return ETipoComponente.Selecionar;
        }

        /// <summary>
        /// This is an extension method. The whole object graph must be serializable, or Serialize
        /// throws SerializationException.
        /// </summary>
        public static T CriarClone<T>(this T a)
        {
            using (var ms = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(ms, a);
                ms.Position = 0;
                return (T)formatter.Deserialize(ms);
            }
        }

        public static Credencial ObterUsuarioLogado()
        {
            Credencial usuarioLogado = (Credencial)ContextoPrincipal.Principal.Sessao.ObtenhaItem("Credencial");
            return usuarioLogado;
        }
    }
}
