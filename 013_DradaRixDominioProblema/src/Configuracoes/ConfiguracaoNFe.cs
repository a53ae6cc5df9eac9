/*
 * Holds NF-e settings: environment, version, logo, and certificate serial and type. Instances are
 * identified by Codigo.
 */
using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;

namespace DradaRix.DominioProblema.Configuracoes
{
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IConfiguracaoNFe))]
    public class ConfiguracaoNFe : IConfiguracaoNFe
    {
        public long Codigo { get; set; }
        public int Ambiente { get; set; }
        public string Versao { get; set; }
        public string Logo { get; set; }
        public string NumeroSerieCertificado { get; set; }
        public string TipoCertificado { get; set; }

        /// <summary>
        /// Matches only ConfiguracaoNFe instances, or subclasses, with the same Codigo. No ==
        /// operator is declared, so == on this type still compares references.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ConfiguracaoNFe))
                return false;
            else
                return ((ConfiguracaoNFe)obj).Codigo.Equals(this.Codigo);
        }

        /// <summary>
        /// Hashes Codigo so that hash-based collections agree with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Codigo.GetHashCode();
        }

    }
}
