/*
 * Serializable enumerator for where the DANFE stub is printed: id 1 puts it at the top and id 2 at
 * the bottom. Both ids are boxed shorts with full-sentence descriptions, and the constructors are
 * protected.
 */
using SabreFramework.Enumeradores;
using System;

namespace SylaLix.DradaRix.PrototipoCriador.Uteis.Enumeradores.Configuracoes
{
    [Serializable]
    public class EPosicaoImpressaoCanhotoDanfe : EnumeradorAbstrato<EPosicaoImpressaoCanhotoDanfe>
    {
        protected EPosicaoImpressaoCanhotoDanfe(object id, string descricao)
            : base(id, descricao) { }

        protected EPosicaoImpressaoCanhotoDanfe(object id)
            : base(id) { }

        public static EPosicaoImpressaoCanhotoDanfe CanhotoParteSuperior
        {
            get { return new EPosicaoImpressaoCanhotoDanfe((short)1, "Imprimir canhoto na parte superior"); }
        }

        public static EPosicaoImpressaoCanhotoDanfe CanhotoParteInferior
        {
            get { return new EPosicaoImpressaoCanhotoDanfe((short)2, "Imprimir canhoto na parte inferior"); }
        }
    }
}
