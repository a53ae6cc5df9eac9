/*
 * RPS status as an EnumeradorAbstrato value: Normal has id 1, Cancelado id 2.
 */
using SabreFramework.Enumeradores;

namespace GalraRex.NFSe.Enumeradores
{
    public class EStatusRps : EnumeradorAbstrato<EStatusRps>
    {
        public EStatusRps(object id, string descricao)
            : base(id, descricao)
        {
        }

        /// <summary>
        /// Takes only an id and leaves the description to the base constructor.
        /// </summary>
        public EStatusRps(object id)
            : base(id)
        {
        }

        public static EStatusRps Normal
        {
            get { return new EStatusRps(1, "Normal"); }
        }

        /// <summary>
        /// Like Normal, it builds a fresh instance on every read.
        /// </summary>
        public static EStatusRps Cancelado
        {
            get { return new EStatusRps(2, "Cancelado"); }
        }
    }
}
