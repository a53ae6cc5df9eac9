/*
 * Holds the intermediary's identification and company name; the identification starts as a new
 * Identificador, whose own CpfCnpj is also pre-created, so callers fill fields directly.
 */
namespace GalraRex.NFSe.DominioProblema
{
    /// <summary>Intermediary of the service: identification and company name.</summary>
    public class DadosIntermediario
    {
        private Identificador _identificacaoIntermediario = new Identificador();
        private string _razaoSocial;

        public Identificador IdentificacaoIntermediario { get { return _identificacaoIntermediario; } set { _identificacaoIntermediario = value; } }
        public string RazaoSocial { get { return _razaoSocial; } set { _razaoSocial = value; } }
    }
}
