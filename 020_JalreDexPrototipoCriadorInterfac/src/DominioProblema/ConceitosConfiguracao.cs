/*
 * Interfaces for control-panel settings, each registry holding items whose values are typed by
 * ETipoDado.
 */
using System.Collections.Generic;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;

namespace JalreDex.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>Registro do painel de controle: um por tipo, com os itens pelo identificador.</summary>
    public interface IRegistroPainelControle
    {
        long Codigo { get; set; }
        string Descricao { get; set; }
        ETipoRegistroPainelControle TipoRegistro { get; set; }
        /// <summary>
        /// There is no setter, so items go into the dictionary the implementation supplies.
        /// </summary>
        IDictionary<string, IItemRegistroPainelControle> ItensRegistro { get; }
    }

    public interface IItemRegistroPainelControle
    {
        long Codigo { get; set; }
        IRegistroPainelControle Registro { get; set; }
        string Descricao { get; set; }
        string Identificador { get; set; }
        /// <summary>
        /// The value is kept as text, and TipoValor gives its data type.
        /// </summary>
        string Valor { get; set; }
        ETipoDado TipoValor { get; set; }
    }
}
