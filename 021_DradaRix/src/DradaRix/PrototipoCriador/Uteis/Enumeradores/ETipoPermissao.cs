/*
 * The four operations a permission can grant, consult (1), include (2), alter (3) and delete (4),
 * as short ids.
 */
using System;
using SabreFramework.Enumeradores;

namespace DradaRix.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Operations a user may be allowed (usuario_permissao.permissao).</summary>
    [Serializable]
    public class ETipoPermissao : EnumeradorAbstrato<ETipoPermissao>
    {
        protected ETipoPermissao(object id, string descricao) : base(id, descricao) { }
        protected ETipoPermissao(object id) : base(id) { }

        /// <summary>
        /// Ids run 1 to 4 and are not powers of two, so they cannot be combined as bit flags.
        /// </summary>
        public static ETipoPermissao Consultar
        {
            get { return new ETipoPermissao((short)1, "Consultar"); }
        }

        public static ETipoPermissao Incluir
        {
            get { return new ETipoPermissao((short)2, "Incluir"); }
        }

        public static ETipoPermissao Alterar
        {
            get { return new ETipoPermissao((short)3, "Alterar"); }
        }

        public static ETipoPermissao Excluir
        {
            get { return new ETipoPermissao((short)4, "Excluir"); }
        }
    }
}
