using SabreFramework.Enumeradores.DominioProblema;

namespace SabreFramework.DominioProblema.Interfaces
{
    /// <summary>
    /// One value of an application parameter.
    /// </summary>
    public interface IValorParametroAplicacao
    {
        string Identificador { get; set; }
        string Valor { get; set; }
        EnumeradorTipoValorParametro TipoParametro { get; set; }
    }
}
