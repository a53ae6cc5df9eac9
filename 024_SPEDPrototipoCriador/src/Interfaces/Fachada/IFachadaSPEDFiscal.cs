using SabreFramework.Anotadores.Distribuicao;

namespace SPED.PrototipoCriador.Interfaces.Fachada
{
    /// <summary>Facade that loads the layout of an EFD ICMS/IPI document and fills it.</summary>
    [ObjetoRemoto]
    public interface IFachadaSPEDFiscal : IFachadaSPED
    {
    }

    /// <summary>Facade that loads the layout of an EFD PIS/COFINS document and fills it.</summary>
    [ObjetoRemoto]
    public interface IFachadaSPEDFiscalPisCofins : IFachadaSPED
    {
    }
}
