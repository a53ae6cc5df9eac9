using System;
using SabreFramework.Apresentacao.Pesquisa.TiposDados;
using SabreFramework.Enumeradores;

namespace SabreFramework.DominioProblema.LigacaoObjetos
{
    /// <summary>
    /// Names a property of a domain object (id and description), with the path the search follows
    /// (PropriedadeComposta, e.g. "Cidade.Nome") and the type of data it takes.
    /// </summary>
    [Serializable]
    public abstract class DefinidorPropriedadeAbstrato<T> : EnumeradorAbstrato<T>, IDefinidorPropriedade where T : DefinidorPropriedadeAbstrato<T>
    {
        protected DefinidorPropriedadeAbstrato(object id, string descricao, string propriedadeComposta, TipoAbstratoDeDados tipo)
            : base(id, descricao)
        {
            PropriedadeComposta = propriedadeComposta;
            TipoDeDados = tipo;
        }

        protected DefinidorPropriedadeAbstrato(object id, string descricao, TipoAbstratoDeDados tipo) : this(id, descricao, null, tipo) { }
        protected DefinidorPropriedadeAbstrato(object id, string descricao) : this(id, descricao, null, null) { }
        protected DefinidorPropriedadeAbstrato(object id) : this(id, string.Empty) { }

        public string PropriedadeComposta { get; private set; }
        public TipoAbstratoDeDados TipoDeDados { get; private set; }
    }

    /// <summary>A property definer seen without its enumeration type.</summary>
    public interface IDefinidorPropriedade
    {
        object Id { get; }
        string Descricao { get; }
        string PropriedadeComposta { get; }
        TipoAbstratoDeDados TipoDeDados { get; }
    }
}
