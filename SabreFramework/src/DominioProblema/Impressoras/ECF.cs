/*
 * Holds one fiscal printer entry of the XML catalogue, and two entries count as the same when
 * their Codigo matches.
 */
using System;
using SabreFramework.DominioProblema.Interfaces;

namespace SabreFramework.DominioProblema.Impressoras
{
    [Serializable]
    public class ECF : IECF
    {
        public string Codigo { get; set; }
        public string Serie { get; set; }
        public string MFAdicional { get; set; }
        public string Tipo { get; set; }
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public string VersaoSB { get; set; }
        public string DataSB { get; set; }
        public string HoraSB { get; set; }
        public string TotalizadorGeral { get; set; }
        public string MarcaCC { get; set; }
        public string ModeloCC { get; set; }
        public string VersaoCC { get; set; }

        public object Clone()
        {
            // Makes a shallow copy, and since every field is a string, changing the copy's fields
            // leaves the original unchanged.
            return MemberwiseClone();
        }

        /// <summary>One entry per code: the entry the screen rebuilds stands for the listed one with its code.</summary>
        public override bool Equals(object obj)
        {
            // Matches any IECF, not only ECF, and two entries whose codes are both null are equal.
            return obj is IECF outro && Codigo == outro.Codigo;
        }

        public override int GetHashCode()
        {
            // A null code hashes the same as an empty string, so equal codes always give equal
            // hashes.
            return (Codigo ?? string.Empty).GetHashCode();
        }
    }
}
