/*
 * Pairs the type of data of a searchable property with the kind of control it is typed into.
 * TipoDeDadosPadrao adds whether the property may be searched. The constructors set all values.
 */
using System;
using SabreFramework.Apresentacao.Pesquisa.TiposControle;

namespace SabreFramework.Apresentacao.Pesquisa.TiposDados
{
    /// <summary>The type of data of a searchable property and the control that takes it.</summary>
    [Serializable]
    public abstract class TipoAbstratoDeDados
    {
        protected TipoAbstratoDeDados(TipoControleAbstrato tipoControle)
        {
            // The value is stored as given, and null is accepted.
            TipoControle = tipoControle;
        }

        public TipoControleAbstrato TipoControle { get; private set; }
    }

    [Serializable]
    public class TipoDeDadosPadrao : TipoAbstratoDeDados
    {
        public TipoDeDadosPadrao(TipoControleAbstrato tipoControle, bool pesquisavel) : base(tipoControle)
        {
            Pesquisavel = pesquisavel;
        }

        public bool Pesquisavel { get; private set; }
    }
}
