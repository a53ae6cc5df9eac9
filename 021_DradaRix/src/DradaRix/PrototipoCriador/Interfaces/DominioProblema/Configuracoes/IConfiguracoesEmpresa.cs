/*
 * Maps long keys to IConfiguracao entries in one settable dictionary.
 */
using System.Collections.Generic;

namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema.Configuracoes
{
    public interface IConfiguracoesEmpresa
    {
        IDictionary<long, IConfiguracao> Configuracoes { get; set; }
    }
}
