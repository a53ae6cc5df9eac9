/*
 * Serializable DANFE paper orientation enumerator: boxed short id 1 is Retrato and id 2 is
 * Paisagem. The protected constructors keep new values inside this class hierarchy.
 */
using SabreFramework.Enumeradores;
using System;

namespace SylaLix.DradaRix.PrototipoCriador.Uteis.Enumeradores.Configuracoes
{
    [Serializable]
    public class EOrientacaoPapelDanfe : EnumeradorAbstrato<EOrientacaoPapelDanfe>
    {
        protected EOrientacaoPapelDanfe(object id, string descricao)
            : base(id, descricao) { }

        protected EOrientacaoPapelDanfe(object id)
            : base(id) { }

        public static EOrientacaoPapelDanfe Retrato
        {
            get { return new EOrientacaoPapelDanfe((short)1, "Retrato"); }
        }

        public static EOrientacaoPapelDanfe Paisagem
        {
            get { return new EOrientacaoPapelDanfe((short)2, "Paisagem"); }
        }
    }
}
