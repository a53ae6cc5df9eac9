/*
 * A database catalogue entry as serialized to the catalogue XML. GerenteConexao decrypts its
 * server, port, database name, user and password fields to build the connection string.
 */
using System;
using SabreFramework.Enumeradores.Persistencia;
using SabreFramework.Persistencia.Interfaces;

namespace SabreFramework.Persistencia.Entidades
{
    [Serializable]
    public class BancoDados : IBancoDados, ICloneable
    {
        public string Identificador { get; set; }
        public string Descricao { get; set; }
        public EnumeradorBaseDados Banco { get; set; }
        public EnumeradorProvedorBancoDados Provider { get; set; }
        public string Servidor { get; set; }
        public string Porta { get; set; }
        public string NomeBaseDados { get; set; }
        public string Usuario { get; set; }
        public string Senha { get; set; }
        public string Metadata { get; set; }

        public object Clone()
        {
            // This is a shallow copy, so the Banco and Provider objects are shared with the
            // original.
            return MemberwiseClone();
        }

        /// <summary>One entry per identifier: the entry the screen rebuilds stands for the listed one with its identifier.</summary>
        public override bool Equals(object obj)
        {
            // Equality is by identifier alone, against any IBancoDados, so entries that differ in
            // every other field still compare equal.
            return obj is IBancoDados outro && Identificador == outro.Identificador;
        }

        public override int GetHashCode()
        {
            // A null identifier hashes like an empty one, which keeps the hash consistent with
            // Equals for two entries with null identifiers.
            return (Identificador ?? string.Empty).GetHashCode();
        }
    }
}
