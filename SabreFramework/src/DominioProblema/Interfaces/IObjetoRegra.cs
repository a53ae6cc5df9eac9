namespace SabreFramework.DominioProblema.Interfaces
{
    /// <summary>A rule on a domain object: it receives the object and tells its inconsistency ("" when none).</summary>
    public interface IObjetoRegra
    {
        string Inconsistencia { get; }
        object ObjetoDominio { get; set; }
        string ObtenhaIndiceInconsistencia();
        void RecebaObjetoNegocio(object objetoParaBind);
    }
}
