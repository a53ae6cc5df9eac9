/*
 * Minimal mutable company record: a numeric code, a name and an ERegimeIncidencia taken from
 * SPED.PrototipoCriador.Uteis.Enumeradores.
 */
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Enumeradores;
using SPED.PrototipoCriador.Uteis.Enumeradores;

namespace SPED.PrototipoCriador.Interfaces.DominioProblema
{
    public interface IEmpresaExtendida
    {
        long Codigo { get; set; }
        ERegimeIncidencia TipoIncidencia { get; set; }
        string Nome { get; set; }
    }
}
