/*
 * Holds one settable string for each NF-e web service operation, from cancellation and status
 * checks to event reception, exposed through IConfigWebServiceNfe.
 */
namespace DradaRix.DominioProblema.Configuracoes;

using System;

using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;

/// <summary>
/// Serializable lets the runtime serializer accept instances; all thirteen properties are plain
/// auto-properties, so each stays null until assigned.
/// </summary>
[Serializable]
[SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IConfigWebServiceNfe))]
public class ConfigWebServiceNfe : IConfigWebServiceNfe
{
    public string Cancelamento { get; set; }

    public string ConsultaCadastro { get; set; }

    public string ConsultaDest { get; set; }

    public string ConsultaDpec { get; set; }

    public string ConsultaProtocolo { get; set; }

    public string DownloadNf { get; set; }

    public string Inutilizacao { get; set; }

    public string Manifestacao { get; set; }

    public string Recepcao { get; set; }

    public string RecepcaoDpec { get; set; }

    public string RecepcaoEvento { get; set; }

    public string RetornoRecepcao { get; set; }

    public string StatusServico { get; set; }
}
