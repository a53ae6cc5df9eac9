/*
 * Holds SMTP sending settings with a nested proxy configuration. Porta is kept as a string, and
 * nothing here checks that it is numeric or that the proxy is set.
 */
using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;

namespace DradaRix.DominioProblema.Configuracoes
{
    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IConfigEmail))]
    public class ConfigEmail : IConfigEmail
    {
        public IConfigProxyEmail ConfigProxyEmail { get; set; }
        public string EnderecoDeEmail { get; set; }
        public string NomeExibicao { get; set; }
        public string Porta { get; set; }
        public string Senha { get; set; }
        public string ServidorSmtp { get; set; }
        public bool UtilizaSsl { get; set; }
    }
}
