/*
 * Groups a code and a name with the list of feature permissions granted to the group, one level
 * below a user's group list.
 */
using Microsoft.SqlServer.Server;
using ZennoVio.DominioProblema.Enumeradores;
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Configurações
{
    public class GrupoPermissoes
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }        
        
        public List<PermissaoFuncionalidades> PermissaoFuncionalidades { get; set; }


        public GrupoPermissoes()
        {
            // The list is created here so Add and iteration work on a new group before any
            // permission has been loaded.
            this.PermissaoFuncionalidades = new List<PermissaoFuncionalidades>();
        }

    }
}
