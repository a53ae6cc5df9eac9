/*
 * Holds a phone number and an email as plain settable strings, with no validation.
 */
namespace GalraRex.NFSe.DominioProblema
{
    public class Contato
    {
        private string _telefone;
        private string _email;

        public string Telefone { get { return _telefone; } set { _telefone = value; } }
        public string Email { get { return _email; } set { _email = value; } }
    }
}
