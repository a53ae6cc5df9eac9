/*
 * Patient attribute model: attributes grouped into categories and typed by ETipoAtributo, and the
 * values a patient holds for them. Each class names the interface it implements through
 * InterfaceReferencia.
 */
using System;
using System.Collections.Generic;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;
using SabreFramework.Anotadores.Criacao;

namespace JalreDex.DominioProblema
{
    [Serializable]
    [InterfaceReferencia(typeof(ICategoriaAtributos))]
    public class CategoriaAtributos : ICategoriaAtributos
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
    }

    [Serializable]
    [InterfaceReferencia(typeof(IAtributo))]
    public class Atributo : IAtributo
    {
        public long Codigo { get; set; }
        public string Descricao { get; set; }
        public ETipoAtributo TipoAtributo { get; set; }
        public ICategoriaAtributos Categoria { get; set; }
    }

    [Serializable]
    [InterfaceReferencia(typeof(IAtributoPaciente))]
    public class AtributoPaciente : IAtributoPaciente
    {
        public IAtributo Atributo { get; set; }
        public IPaciente Paciente { get; set; }
        /// <summary>
        /// Null until set, since nothing here creates the list; a new AtributoPaciente has no value
        /// collection.
        /// </summary>
        public IList<IValorAtributo> Valores { get; set; }
    }

    /// <summary>
    /// Each value repeats the patient and the attribute it belongs to, in addition to being listed
    /// under AtributoPaciente.Valores. Nothing here keeps the two in agreement.
    /// </summary>
    [Serializable]
    [InterfaceReferencia(typeof(IValorAtributo))]
    public class ValorAtributo : IValorAtributo
    {
        public long Codigo { get; set; }
        public string Valor { get; set; }
        public IPaciente Paciente { get; set; }
        public IAtributo Atributo { get; set; }
    }
}
