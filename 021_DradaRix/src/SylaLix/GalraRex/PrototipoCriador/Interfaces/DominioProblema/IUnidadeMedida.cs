/*
 * A unit record: long code, name, abbreviation, and a decimal FatorConversao.
 */
namespace SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema
{
    public interface IUnidadeMedida
    {
        long                    Codigo        { get; set; }
        string                  Nome          { get; set; }
        string                  Sigla         { get; set; }
        decimal                 FatorConversao{ get; set; }
    }
}
