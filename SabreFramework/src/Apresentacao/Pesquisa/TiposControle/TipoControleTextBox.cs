using System;

namespace SabreFramework.Apresentacao.Pesquisa.TiposControle
{
    /// <summary>The kind of control a search field is typed into.</summary>
    [Serializable]
    public abstract class TipoControleAbstrato
    {
    }

    /// <summary>A text box taking at most Tamanho characters.</summary>
    [Serializable]
    public class TipoControleTextBox : TipoControleAbstrato
    {
        public TipoControleTextBox(int tamanho)
        {
            Tamanho = tamanho;
        }

        public int Tamanho { get; private set; }
    }
}
