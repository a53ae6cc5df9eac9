/*
 * Declares a read-write contract: a long Codigo plus string Nome, Registro and Assinatura.
 */
namespace ZennoVio.DominioProblema.Interfaces
{
    public interface IResponsavelTecnico
    {
        long Codigo { get; set; }
        string Nome { get; set; }
        string Registro { get; set; }
        string Assinatura { get; set; }

    }
}
