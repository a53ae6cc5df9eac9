/*
 * Holds NFS-e settings: environment, timeout, version, a directory and two web service URLs. The
 * members use lower-case names and default to zero or null.
 */
using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;

namespace DradaRix.DominioProblema.Configuracoes
{
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IConfiguracaoNFSe))]
    public class ConfiguracaoNFSe : IConfiguracaoNFSe
    {
        public int ambiente { get; set; } 
        public int timeout { get; set; }
        public string versao { get; set; }
        public string diretorio { get; set; }
        public string urlwebservice { get; set; }
        public string urlretornomunicipio { get; set; }
    }
}
