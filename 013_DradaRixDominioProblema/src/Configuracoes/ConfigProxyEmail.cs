/*
 * Holds the proxy host, port, user and password nested inside ConfigEmail. The port is a string,
 * and no member is checked or defaulted here.
 */
using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;

namespace DradaRix.DominioProblema.Configuracoes
{
    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IConfigProxyEmail))]
    public class ConfigProxyEmail : IConfigProxyEmail
    {
        public string Host { get; set; }
        public string Porta { get; set; }
        public string Usuario { get; set; }
        public string Senha { get; set; }
    }
}
