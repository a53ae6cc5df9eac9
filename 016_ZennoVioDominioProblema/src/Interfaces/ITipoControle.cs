namespace ZennoVio.DominioProblema.Interfaces
{
    /// <summary>
    /// Contract for a kind of control: a numeric code and a display name, both settable by any
    /// holder.
    /// </summary>
    public interface ITipoControle
    {
        // <summary>
        // Propriedade referente ao codigo do tipo de controle
        // </summary>
        long Codigo { get; set; }

        // <summary>
        // Propriedade referente ao nome do tipo de controle
        // </summary>
        string Nome { get; set; }

    }
}
