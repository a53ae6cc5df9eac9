using DradaRix.PrototipoCriador.Interfaces.DominioProblema;

namespace GalraRex.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>The customer role of a person (the NFS-e taker): its document, city and registration.</summary>
    public interface ICliente
    {
        string Nome { get; set; }
        string CpfCnpj { get; set; }
        string InscricaoMunicipal { get; set; }
        ICidade Cidade { get; set; }
        IPessoa Pessoa { get; set; }
    }
}
