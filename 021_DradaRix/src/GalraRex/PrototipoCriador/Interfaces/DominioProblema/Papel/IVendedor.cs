using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace GalraRex.PrototipoCriador.Interfaces.DominioProblema.Papel
{
    /// <summary>The salesman role of a person.</summary>
    public interface IVendedor
    {
        long Codigo { get; set; }
        IPessoa Pessoa { get; set; }
    }
}
