/*
 * Root settings object bundling the company, certificate, e-mail and NF-e sections. It ties them
 * to a company through the numeric CodigoEmpresa rather than an IEmpresa reference.
 */
using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;

namespace DradaRix.DominioProblema.Configuracoes
{
    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IConfiguracao))]
    public class Configuracao : IConfiguracao
    {
        public IConfigEmpresa ConfigEmpresa { get; set; }
        public IConfigCertificado ConfigCertificado { get; set; }
        public IConfigEmail ConfigEmail { get; set; }
        public IConfigNfe ConfigNfe { get; set; }
        public long CodigoEmpresa { get; set; }
    }
}
