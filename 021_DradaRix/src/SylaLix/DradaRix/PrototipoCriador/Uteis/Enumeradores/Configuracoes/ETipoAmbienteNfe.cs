/*
 * Serializable NF-e environment enumerator: short id 1 is Homologação and id 2 is Produção, both
 * with accented descriptions. The protected constructors keep the value set inside this class
 * hierarchy.
 */
using SabreFramework.Enumeradores;
using System;

namespace SylaLix.DradaRix.PrototipoCriador.Uteis.Enumeradores.Configuracoes
{
    [Serializable]
    public class ETipoAmbienteNfe : EnumeradorAbstrato<ETipoAmbienteNfe>
    {
        protected ETipoAmbienteNfe(object id, string descricao)
            : base(id, descricao) { }

        protected ETipoAmbienteNfe(object id)
            : base(id) { }

        public static ETipoAmbienteNfe Homologacao
        {
            get { return new ETipoAmbienteNfe((short)1, "Homologação"); }
        }

        public static ETipoAmbienteNfe Producao
        {
            get { return new ETipoAmbienteNfe((short)2, "Produção"); }
        }
    }
}
