/*
 * Holds MDF-e issuing settings: Numero, series, model, environment, version, emitter and emission
 * types, and RNTRC as a long. The numeric codes are bare ints with no range checks.
 */
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;

namespace DradaRix.DominioProblema.Configuracoes
{
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IConfiguracaoMDFe))]
    public class ConfiguracaoMDFe : IConfiguracaoMDFe
    {
        public long Codigo { get; set; }
        public long Numero { get; set; }
        public int Serie { get; set; }
        public int Modelo { get; set; }
        public int Ambiente { get; set; }
        public string Versao { get; set; }
        public int TipoEmitente { get; set; }
        public int TipoEmissao { get; set; }
        public long RNTRC { get; set; }
    }
}
