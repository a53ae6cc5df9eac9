using System.Collections.Generic;

namespace SabreFramework.Apresentacao.Dinamica.Intefaces
{
    /// <summary>Data of a dynamic screen or record: its fields, in order.</summary>
    public interface IDadosInformacao
    {
        IList<ICampoInformacao> Campos { get; }
    }

    /// <summary>One field of an IDadosInformacao: its name and value.</summary>
    public interface ICampoInformacao
    {
        string Nome { get; }
        object Valor { get; set; }
    }
}
