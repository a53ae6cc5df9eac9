/*
 * Holds the certificate serial number and how many days before expiry a warning is wanted; it has
 * no behaviour of its own.
 */
using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;

namespace DradaRix.DominioProblema.Configuracoes
{
    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IConfigCertificado))]
    public class ConfigCertificado : IConfigCertificado
    {
        public string NumeroSerie { get; set; }
        public int DiasAvisarCertificadoExpirando { get; set; }
    }
}
