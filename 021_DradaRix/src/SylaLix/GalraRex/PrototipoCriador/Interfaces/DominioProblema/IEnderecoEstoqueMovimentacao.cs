/*
 * One stock-address movement record. Empresa and EnderecoEstoque are long codes rather than object
 * references, and DescricaoEndereco is held as a separate string.
 */
namespace SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema
{
    public interface IEnderecoEstoqueMovimentacao
    {
        long                    Codigo                  { get; set; }
        long                    Empresa                 { get; set; }
        string                  Produto                 { get; set; }
        long                    EnderecoEstoque         { get; set; }
        string                  DescricaoEndereco       { get; set; }
        string                  TipoMovimento           { get; set; }
        long                    CodigoItem              { get; set; }
        /// <summary>
        /// Quantidade and QuantidadeAlterada are double, while the kit and traceability interfaces
        /// use decimal, so moving values between them needs an explicit cast.
        /// </summary>
        double                  Quantidade              { get; set; }
        double    QuantidadeAlterada { get; set; }
    }
}
