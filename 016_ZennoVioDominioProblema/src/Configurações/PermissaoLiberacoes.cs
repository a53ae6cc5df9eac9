/*
 * Leaf of the permission tree: one EPermissaoLiberacao value with a code, a name and a boolean
 * Status flag.
 */
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Configurações
{
    public class PermissaoLiberacoes
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public Enumeradores.EPermissaoLiberacao eLiberacao { get; set; }        
        public bool Status { get; set; }

    }

}
