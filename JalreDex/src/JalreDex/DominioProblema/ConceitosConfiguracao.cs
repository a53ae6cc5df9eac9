/*
 * Control panel configuration model: a register typed by ETipoRegistroPainelControle holds named
 * items, and each item is a text value with the ETipoDado it should be read as.
 */
using System;
using System.Collections.Generic;
using DradaRix.PrototipoCriador.Uteis.Enumeradores;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Anotadores.Criacao;

namespace JalreDex.DominioProblema
{
    [Serializable]
    [InterfaceReferencia(typeof(IRegistroPainelControle))]
    public class RegistroPainelControle : IRegistroPainelControle
    {
        /// <summary>
        /// Created with the object and never replaced: ItensRegistro has no setter, so callers fill
        /// this same dictionary. Its string keys are compared case-sensitively by default.
        /// </summary>
        private readonly IDictionary<string, IItemRegistroPainelControle> itensRegistro = new Dictionary<string, IItemRegistroPainelControle>();

        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public ETipoRegistroPainelControle TipoRegistro { get; set; }
        public IDictionary<string, IItemRegistroPainelControle> ItensRegistro { get { return itensRegistro; } }
    }

    [Serializable]
    [InterfaceReferencia(typeof(IItemRegistroPainelControle))]
    public class ItemRegistroPainelControle : IItemRegistroPainelControle
    {
        public long Codigo { get; set; }
        public IRegistroPainelControle Registro { get; set; }
        public string Descricao { get; set; }
        public string Identificador { get; set; }
        /// <summary>
        /// Stored as text whatever TipoValor says; converting it is left to the code that reads it.
        /// </summary>
        public string Valor { get; set; }
        public ETipoDado TipoValor { get; set; }
    }
}
