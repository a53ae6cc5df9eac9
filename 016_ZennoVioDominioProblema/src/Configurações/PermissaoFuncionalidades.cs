/*
 * Ties one EPermissaoFuncionalidade value to a code, a name and the release permissions under it,
 * forming the level between a group and its individual releases.
 */
using ZennoVio.DominioProblema.Configurações;
using ZennoVio.DominioProblema.Enumeradores;
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Configurações
{
    public class PermissaoFuncionalidades
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public Enumeradores.EPermissaoFuncionalidade eFuncionalidade { get; set; }

        public List<PermissaoLiberacoes> PermissaoLiberacoes { get; set; }

        public PermissaoFuncionalidades()
        {
            // The list starts empty, so a feature with no releases yields zero items instead of
            // null.
            this.PermissaoLiberacoes = new List<PermissaoLiberacoes>();
        }
    }
}
