/*
 * Contract for a labour entry, implemented by MaoDeObra and listed by ICentroTrabalho.MaoDeObras.
 */
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Interfaces
{
    public interface IMaoDeObra
    {
        long Codigo { get; set; }
        long CodigoVinculoCT { get; set; }
        ETipoComponente TipoComponente { get; set; }
        long CodigoComponente { get; set; }
        long CodigoCompMov { get; set; }
        string NomeComponente { get; set; }
        long CodigoOperador { get; set; }
        string NomeOperador { get; set; }
        decimal CustoHora { get; set; }
        decimal CustoMaoDeObra { get; set; }
        /// <summary>
        /// Campo para guardar o timespan que o Operador ficou no Movimento
        /// </summary>
        string HorasTrabalhadas { get; set; }
        /// <summary>
        /// Any class already satisfies this through object.ToString; MaoDeObra overrides it to give
        /// type, code and name.
        /// </summary>
        string ToString();
    }
}
