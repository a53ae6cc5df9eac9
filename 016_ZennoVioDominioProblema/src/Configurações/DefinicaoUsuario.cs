/*
 * Holds a user record with a numeric code, name and a Senha string, plus the permission groups
 * attached to it.
 */
using ZennoVio.DominioProblema.Configurações;
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Configurações
{
    public class DefinicaoUsuario
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public string Senha { get; set; }

        public List<GrupoPermissoes> GrupoPermissoes { get; set; }

        public DefinicaoUsuario()
        {
            // Starting with an empty list lets callers add groups or loop over them on a new user
            // without a null check.
            this.GrupoPermissoes = new List<GrupoPermissoes>();
        }
    }
}
