/*
 * Six NFSe settings. Unlike the sibling configuration interfaces, the member names are lowercase
 * and there is no Codigo key.
 */
namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes
{
    public interface IConfiguracaoNFSe
    {
        int ambiente { get; set; }
        int timeout { get; set; }
        string versao { get; set; }
        string diretorio { get; set; }
        string urlwebservice { get; set; }
        string urlretornomunicipio { get; set; }
    }
}
