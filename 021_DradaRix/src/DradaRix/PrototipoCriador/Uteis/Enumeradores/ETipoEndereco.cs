/*
 * Residential (1) or commercial (2) address kind, read by IEndereco.TipoEndereco, with short ids.
 */
using System;
using SabreFramework.Enumeradores;

namespace DradaRix.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Kind of address.</summary>
    [Serializable]
    public class ETipoEndereco : EnumeradorAbstrato<ETipoEndereco>
    {
        protected ETipoEndereco(object id, string descricao) : base(id, descricao) { }
        protected ETipoEndereco(object id) : base(id) { }

        /// <summary>
        /// Each read returns a new instance, so reference equality between two reads is false.
        /// </summary>
        public static ETipoEndereco Residencial
        {
            get { return new ETipoEndereco((short)1, "Residencial"); }
        }

        public static ETipoEndereco Comercial
        {
            get { return new ETipoEndereco((short)2, "Comercial"); }
        }
    }
}
