/*
 * Yes/no value built on EnumeradorAbstrato, with ids 1 and 2.
 */
using SabreFramework.Enumeradores;

namespace GalraRex.NFSe.Enumeradores
{
    public class ESimNao : EnumeradorAbstrato<ESimNao>
    {
        public ESimNao(object id, string descricao)
            : base(id, descricao)
        {
        }

        public ESimNao(object id)
            : base(id)
        {
        }

        /// <summary>
        /// Each read returns a new instance, so two reads of Sim are never the same reference.
        /// </summary>
        public static ESimNao Sim
        {
            get { return new ESimNao(1, "Sim"); }
        }

        public static ESimNao Nao
        {
            get { return new ESimNao(2, "Nao"); }
        }
    }
}
