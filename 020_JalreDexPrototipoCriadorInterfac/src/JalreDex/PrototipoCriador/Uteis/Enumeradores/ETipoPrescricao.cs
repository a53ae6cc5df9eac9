/*
 * Compensating means of a prescription, glasses (1) or contact lens (2), read by IPrescricao.Tipo.
 */
using System;
using SabreFramework.Enumeradores;

namespace JalreDex.PrototipoCriador.Uteis.Enumeradores
{
    /// <summary>Meio compensatório da prescrição; gravado em receita.tipo.</summary>
    [Serializable]
    public class ETipoPrescricao : EnumeradorAbstrato<ETipoPrescricao>
    {
        protected ETipoPrescricao(object id, string descricao) : base(id, descricao) { }

        /// <summary>
        /// A new instance per read; the accented descriptions are for display, and the short ids
        /// are what gets stored.
        /// </summary>
        public static ETipoPrescricao Oculos { get { return new ETipoPrescricao((short)1, "Óculos"); } }
        public static ETipoPrescricao LenteContato { get { return new ETipoPrescricao((short)2, "Lente de contato"); } }
    }
}
