/*
 * NFe settings: a long Codigo, an int Ambiente, and string Versao, Logo, NumeroSerieCertificado
 * and TipoCertificado.
 */
namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes
{
    public interface IConfiguracaoNFe
    {
        long Codigo { get; set; }
        int Ambiente { get; set; }
        
        string Versao { get; set; }
        string Logo { get; set; }

        string NumeroSerieCertificado { get; set; }

        string TipoCertificado { get; set; }
         
    }
}
