/*
 * Enumeration-style class built on EnumeradorAbstrato. Its static properties create a new
 * ERegimeIncidencia with a fixed id and description on every read, so two reads of the same
 * property give distinct objects.
 */
using SabreFramework.Enumeradores;

namespace SPED.PrototipoCriador.Uteis.Enumeradores
{
    public class ERegimeIncidencia : EnumeradorAbstrato<ERegimeIncidencia>
    {
        public const short ID_REGIME_LUCRO_REAL = 2;
        public const short ID_REGIME_NAOCUMULATIVO = 1;
        public const short ID_REGIME_AMBOS = 3;

        public ERegimeIncidencia(object id, string descricao) : base(id, descricao)
        {
        }

        public ERegimeIncidencia(object id) : base(id)
        {
        }

        /// <summary>
        /// The ids work out as follows: REGIME_LUCRO_REAL carries 1 (ID_REGIME_NAOCUMULATIVO),
        /// REGIME_LUCRO_PRESUMIDO carries 2 (ID_REGIME_LUCRO_REAL), and REGIME_AMBOS carries 3
        /// (ID_REGIME_AMBOS).
        /// </summary>
        public static ERegimeIncidencia REGIME_LUCRO_REAL
        {
            get
            {
                return new ERegimeIncidencia(ID_REGIME_NAOCUMULATIVO, "Regime de incidência não cumulativa");
            }
        }

        public static ERegimeIncidencia REGIME_LUCRO_PRESUMIDO
        {
            get
            {
                return new ERegimeIncidencia(ID_REGIME_LUCRO_REAL, "Regime de incidência cumulativa");
            }
        }

        public static ERegimeIncidencia REGIME_AMBOS
        {
            get
            {
                return new ERegimeIncidencia(ID_REGIME_AMBOS, "Regime de incidência cumulativa e não cumulativa");
            }
        }
    }
}
