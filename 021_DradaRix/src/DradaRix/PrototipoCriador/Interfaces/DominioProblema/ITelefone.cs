using DradaRix.PrototipoCriador.Uteis.Enumeradores;

namespace DradaRix.PrototipoCriador.Interfaces.DominioProblema
{
    /// <summary>A phone: area code, prefix and suffix (or the whole number as written).</summary>
    public interface ITelefone
    {
        long Codigo { get; set; }
        string DDD { get; set; }
        string Prefixo { get; set; }
        string Sufixo { get; set; }
        ETipoTelefone Tipo { get; set; }
        string TelefoneCompleto { set; }
    }
}
