/*
 * Sex of a natural person, Masculino (1) or Feminino (2), read by IPessoaFisica.Sexo.
 */
using System;
using SabreFramework.Enumeradores;

namespace DradaRix.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Sex of a natural person.</summary>
    [Serializable]
    public class ESexo : EnumeradorAbstrato<ESexo>
    {
        protected ESexo(object id, string descricao) : base(id, descricao) { }
        /// <summary>
        /// Protected id-only constructor, reachable only from subclasses.
        /// </summary>
        protected ESexo(object id) : base(id) { }

        public static ESexo Masculino
        {
            get { return new ESexo((short)1, "Masculino"); }
        }

        public static ESexo Feminino
        {
            get { return new ESexo((short)2, "Feminino"); }
        }
    }
}
