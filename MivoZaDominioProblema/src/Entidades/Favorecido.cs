/*
 * Payee of a payment, with a name, a document, bank details and an address created by the
 * constructor.
 */
using GalraRex.DominioProblema.Cadastros;

namespace MivoZa.DominioProblema.Entidades
{
    /// <summary>
    /// Favorecido de um pagamento (fornecedor ou transportadora) com seus dados bancários.
    /// </summary>
    public class Favorecido
    {
        public Favorecido()
        {
            Endereco = new Endereco();
        }

        public long Codigo { get; set; }
        public string Nome { get; set; }
        public string CpfCnpj { get; set; }
        /// <summary>
        /// Bank code, branch and account are strings here, unlike the int CodigoBanco of Banco, so
        /// leading zeros are kept exactly as given.
        /// </summary>
        public string CodigoBanco { get; set; }
        public string Agencia { get; set; }
        public string DVAgencia { get; set; }
        public string Conta { get; set; }
        public string DVConta { get; set; }
        public Endereco Endereco { get; set; }
    }
}
