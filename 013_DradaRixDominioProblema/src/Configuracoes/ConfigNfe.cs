/*
 * Groups the NF-e settings: web service configuration, environment type, a trace switch, nested
 * DANFE settings, packet file directories, main and schema directories, and the process version.
 * It only stores these values. Nothing here checks that the paths exist or that the nested objects
 * are assigned.
 */
using System;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;
using SylaLix.DradaRix.PrototipoCriador.Uteis.Enumeradores.Configuracoes;

namespace DradaRix.DominioProblema.Configuracoes
{
    [Serializable]
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IConfigNfe))]
    public class ConfigNfe : IConfigNfe
    {
        public IConfigWebServiceNfe ConfigWebServicesNfe { get; set; }
        public ETipoAmbienteNfe TipoAmbienteNfe { get; set; }
        public bool AtivaTrace { get; set; }
        public IConfigDanfe ConfigDanfe { get; set; }
        public string DiretorioArquivoPacketXtr { get; set; }
        public string DiretorioArquivoPacketCCeXtr { get; set; }
        public string DiretorioArquivoPacketFormSegXtr { get; set; }
        public string DiretorioPrincipal { get; set; }
        public string DiretorioSchemas { get; set; }
        public string VersaoProcesso { get; set; }
    }
}
