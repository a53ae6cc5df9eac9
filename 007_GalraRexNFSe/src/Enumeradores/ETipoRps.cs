/*
 * Defines the three RPS kinds as enumerator objects with ids 1 to 3 and a description. Each static
 * property builds a new instance on every access, and the mapper writes the id as text, so Rps
 * gives "1".
 */
using SabreFramework.Enumeradores;

namespace GalraRex.NFSe.Enumeradores
{
    public class ETipoRps : EnumeradorAbstrato<ETipoRps>
    {
        public ETipoRps(object id, string descricao) : base(id, descricao)
        {
        }

        public ETipoRps(object id) : base(id)
        {
        }


        static public ETipoRps Rps
        {
            get { return new ETipoRps(1, "Rps"); }
        }


        static public ETipoRps NotaFiscalConjugada
        {
            get { return new ETipoRps(2, "Nota Fiscal Conjugada"); }
        }


        static public ETipoRps Cupom
        {
            get { return new ETipoRps(3, "Cupom"); }
        }
    }
}
