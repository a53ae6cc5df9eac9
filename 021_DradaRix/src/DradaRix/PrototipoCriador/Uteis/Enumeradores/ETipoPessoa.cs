/*
 * Chooses between natural and legal person for IPessoa.TipoPessoa, matching the IPessoaFisica and
 * IPessoaJuridica subtypes.
 */
using System;
using SabreFramework.Enumeradores;

namespace DradaRix.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Natural (1) or legal (2) person; stored in pessoa.tipopessoa.</summary>
    [Serializable]
    public class ETipoPessoa : EnumeradorAbstrato<ETipoPessoa>
    {
        protected ETipoPessoa(object id, string descricao) : base(id, descricao) { }
        protected ETipoPessoa(object id) : base(id) { }

        /// <summary>
        /// Nothing ties this value to the object's actual subtype, so set it to agree with
        /// IPessoaFisica or IPessoaJuridica.
        /// </summary>
        public static ETipoPessoa Fisica
        {
            get { return new ETipoPessoa((short)1, "Física"); }
        }

        public static ETipoPessoa Juridica
        {
            get { return new ETipoPessoa((short)2, "Jurídica"); }
        }
    }
}
