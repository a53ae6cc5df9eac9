/*
 * Three phone kinds, residential (1), commercial (2) and mobile (3), read by ITelefone.Tipo.
 */
using System;
using SabreFramework.Enumeradores;

namespace DradaRix.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Kind of phone.</summary>
    [Serializable]
    public class ETipoTelefone : EnumeradorAbstrato<ETipoTelefone>
    {
        protected ETipoTelefone(object id, string descricao) : base(id, descricao) { }
        protected ETipoTelefone(object id) : base(id) { }

        /// <summary>
        /// The first two descriptions equal ETipoEndereco's, but the types differ, so a Residencial
        /// phone kind is not a Residencial address kind.
        /// </summary>
        public static ETipoTelefone Residencial
        {
            get { return new ETipoTelefone((short)1, "Residencial"); }
        }

        public static ETipoTelefone Comercial
        {
            get { return new ETipoTelefone((short)2, "Comercial"); }
        }

        public static ETipoTelefone Celular
        {
            get { return new ETipoTelefone((short)3, "Celular"); }
        }
    }
}
