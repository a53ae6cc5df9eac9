using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;

namespace DradaRix.DominioProblema.Configuracoes
{
    [Serializable]
    public class ConfigCertificado : IConfigCertificado
    {
        public string NumeroSerie { get; set; }
        public int DiasAvisarCertificadoExpirando { get; set; }
    }
}
