/*
 * Movement status enumerator with ids 1 to 5, stored as boxed shorts, and a display description
 * for each. Every getter creates a new instance, and the protected constructors limit new values
 * to this class and its subclasses.
 */
using SabreFramework.Enumeradores;
using System;

namespace GalraRex.PrototipoCriador.Uteis.Enumeradores
{
    [Serializable]
    public class EStatusMovimentacao : EnumeradorAbstrato<EStatusMovimentacao>
    {
        protected EStatusMovimentacao(Object Id, string Descricao) : base(Id, Descricao) { }
        protected EStatusMovimentacao(Object Id) : base(Id) { }

        public static EStatusMovimentacao Pendente
        {
            // The cast matters when ids are compared as objects: a boxed short 1 does not Equal a
            // boxed int 1.
            get { return new EStatusMovimentacao((short)1, "Pendente"); }
        }
        public static EStatusMovimentacao Faturada
        {
            get { return new EStatusMovimentacao((short)2, "Faturada"); }
        }
        public static EStatusMovimentacao Devolvida
        {
            get { return new EStatusMovimentacao((short)3, "Devolvida"); }
        }
        public static EStatusMovimentacao Cancelada
        {
            get { return new EStatusMovimentacao((short)4, "Cancelada"); }
        }
        public static EStatusMovimentacao Excluida
        {
            get { return new EStatusMovimentacao((short)5, "Excluida"); }
        }
    }
}
