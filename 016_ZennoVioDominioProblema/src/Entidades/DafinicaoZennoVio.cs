/*
 * Stores the last store number logged into and the last user name as plain properties.
 */
using ZennoVio.DominioProblema.Entidades;

namespace ZennoVio.DominioProblema.Entidades
{
    public class DafinicaoZennoVio
    {
        public int UltimaLojaLogada { get; set; }
        public string UltimoUsuarioLogado { get; set; }
    }
}
