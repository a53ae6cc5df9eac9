/*
 * Interfaces for patient attributes. A category groups attributes, and each attribute has an
 * ETipoAtributo. IAtributoPaciente ties one attribute to one patient together with its values.
 */
using System.Collections.Generic;
using JalreDex.PrototipoCriador.Uteis.Enumeradores;

namespace JalreDex.PrototipoCriador.Interfaces.DominioProblema
{
    public interface ICategoriaAtributos
    {
        long Codigo { get; set; }
        string Descricao { get; set; }
    }

    public interface IAtributo
    {
        long Codigo { get; set; }
        string Descricao { get; set; }
        ETipoAtributo TipoAtributo { get; set; }
        ICategoriaAtributos Categoria { get; set; }
    }

    /// <summary>Um atributo ligado a um paciente, com os valores que ele tem para o paciente.</summary>
    public interface IAtributoPaciente
    {
        IAtributo Atributo { get; set; }
        IPaciente Paciente { get; set; }
        IList<IValorAtributo> Valores { get; set; }
    }

    /// <summary>
    /// Each value also carries its patient and its attribute, so it can be handled apart from
    /// IAtributoPaciente.
    /// </summary>
    public interface IValorAtributo
    {
        long Codigo { get; set; }
        string Valor { get; set; }
        IPaciente Paciente { get; set; }
        IAtributo Atributo { get; set; }
    }
}
