/*
 * Holds thirteen string settings, one for each NFe web service operation, for example Recepcao,
 * Cancelamento and StatusServico. The type does not constrain their format, so any of them may be
 * empty or null.
 */
namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes
{
    public interface IConfigWebServiceNfe
    {
        string Cancelamento { get; set; }
        string ConsultaCadastro { get; set; }
        string ConsultaDest { get; set; }
        string ConsultaDpec { get; set; }
        string ConsultaProtocolo { get; set; }
        string DownloadNf { get; set; }
        string Inutilizacao { get; set; }
        string Manifestacao { get; set; }
        string Recepcao { get; set; }
        string RecepcaoDpec { get; set; }
        string RecepcaoEvento { get; set; }
        string RetornoRecepcao { get; set; }
        string StatusServico { get; set; }
    }
}
