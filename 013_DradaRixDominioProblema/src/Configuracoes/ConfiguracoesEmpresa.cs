/*
 * Holds a company's settings as a dictionary of IConfiguracao values keyed by long.
 */
namespace DradaRix.DominioProblema.Configuracoes;

using System;
using System.Collections.Generic;

using DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes;

[Serializable]
[SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IConfiguracoesEmpresa))]
public class ConfiguracoesEmpresa : IConfiguracoesEmpresa
{
    #region Propriedades Públicas

    /// <summary>
    /// No dictionary is created here, so this stays null until assigned.
    /// </summary>
    public IDictionary<long, IConfiguracao> Configuracoes { get; set; }

    #endregion
}
