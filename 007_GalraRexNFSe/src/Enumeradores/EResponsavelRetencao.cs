/*
 * Value type for who withholds the ISS, built on EnumeradorAbstrato. Tomador constructs a fresh
 * instance with id 1 and description "Tomador" on every read instead of returning a shared object.
 */
using SabreFramework.Enumeradores;

namespace GalraRex.NFSe.Enumeradores
{
    /// <summary>Who withholds the ISS: 1 is the taker (Tomador).</summary>
    public class EResponsavelRetencao : EnumeradorAbstrato<EResponsavelRetencao>
    {
        public EResponsavelRetencao(object id, string descricao)
            : base(id, descricao)
        {
        }

        public EResponsavelRetencao(object id)
            : base(id)
        {
        }

        public static EResponsavelRetencao Tomador
        {
            get { return new EResponsavelRetencao(1, "Tomador"); }
        }
    }
}
