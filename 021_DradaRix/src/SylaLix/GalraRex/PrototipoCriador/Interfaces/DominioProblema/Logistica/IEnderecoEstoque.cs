/*
 * A stock address with a long Codigo and a separate string CodigoEnderecoEstoque. It has three
 * independent boolean flags for entry, exit and other movements.
 */
namespace SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema.Logistica
{
    public interface IEnderecoEstoque
    {
        long                    Codigo                  { get; set; }
        string                  Descricao               { get; set; }
        bool                    PermitirEntrada         { get; set; }
        bool                    PermitirSaida           { get; set; }
        bool                    PermitirOutras          { get; set; }
        string                  CodigoEnderecoEstoque   { get; set; }
    }
}
