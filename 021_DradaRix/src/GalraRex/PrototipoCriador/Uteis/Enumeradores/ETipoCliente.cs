/*
 * Customer type enumerator on EnumeradorAbstrato with boxed short ids 1 to 3 and protected
 * constructors. Each getter returns a fresh instance, so two reads of the same value are never the
 * same reference.
 */
using SabreFramework.Enumeradores;
using System;

namespace GalraRex.PrototipoCriador.Uteis.Enumeradores
{
    [Serializable]
    public class ETipoCliente : EnumeradorAbstrato<ETipoCliente>
    {
        protected ETipoCliente(Object Id, string Descricao) : base(Id, Descricao) { }
        protected ETipoCliente(Object Id) : base(Id) { }

        public static ETipoCliente Revendedor
        {
            get { return new ETipoCliente((short)1, "Revendedor"); }
        }
        public static ETipoCliente Consumidor
        {
            get { return new ETipoCliente((short)2, "Consumidor"); }
        }
        public static ETipoCliente Todos
        {
            get { return new ETipoCliente((short)3, "Todos"); }
        }
    }
}
