/*
 * E-mail category enumerator with boxed short ids 1 to 7 and protected constructors. Every static
 * getter allocates a new value each time it is read.
 */
using SabreFramework.Enumeradores;

namespace GalraRex.PrototipoCriador.Uteis.Enumeradores
{
    public class ETipoEmail : EnumeradorAbstrato<ETipoEmail>
    {
        protected ETipoEmail(object id, string descricao)
            : base(id, descricao) { }

        protected ETipoEmail(object id)
            : base(id) { }

        public static ETipoEmail Pessoal
        {
            get { return new ETipoEmail((short)1, "Pessoal"); }
        }

        public static ETipoEmail Comercial
        {
            get { return new ETipoEmail((short)2, "Comercial"); }
        }

        public static ETipoEmail Financeiro
        {
            get { return new ETipoEmail((short)3, "Financeiro"); }
        }

        public static ETipoEmail Outro
        {
            get { return new ETipoEmail((short)4, "Outro"); }
        }

        public static ETipoEmail NotasFiscaisEletronicas
        {
            // The description is the short form NFE rather than the spelled-out property name, so
            // any text shown or matched by description is NFE.
            get { return new ETipoEmail((short)5, "NFE"); }
        }

        public static ETipoEmail Cobranca
        {
            // The description contains the accented ç, while the property name Cobranca does not.
            get { return new ETipoEmail((short)6, "Cobrança"); }
        }

        public static ETipoEmail Boletos
        {
            get { return new ETipoEmail((short)7, "Boletos"); }
        }
    }
}
