/*
 * MDFe settings: a long Codigo key, a long Numero, int Serie, Modelo, Ambiente, TipoEmitente and
 * TipoEmissao, a string Versao and a long RNTRC.
 */
namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes
{
    public interface IConfiguracaoMDFe
    {
        long Codigo { get; set; }
        long Numero { get; set; }
        int Serie { get; set; }
        int Modelo { get; set; }
        int Ambiente { get; set; }
        string Versao { get; set; }
        int TipoEmitente { get; set; }
        int TipoEmissao { get; set; }
        long RNTRC { get; set; }
    }
}
