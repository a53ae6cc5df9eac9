using GalraRex.DominioProblema.Cadastros;

namespace MivoZa.DominioProblema.Entidades
{
    /// <summary>
    /// Beneficiário (cedente) das cobranças: quem emite o boleto, com sua conta corrente e endereço.
    /// </summary>
    public class Beneficiario
    {
        public Beneficiario()
        {
            ContaCorrente = new ContaCorrente();
            Endereco = new Endereco();
        }

        public long Codigo { get; set; }

        /// <summary>Código do beneficiário no banco (convênio/código do cedente).</summary>
        public string CodigoBeneficiario { get; set; }
        public string DvBeneficiario { get; set; }
        public string Nome { get; set; }
        public string CpfCnpj { get; set; }
        public string CodigoTransmissaoCNAB400 { get; set; }
        public string CodigoTransmissaoCNAB240 { get; set; }

        /// <summary>Tipo de pessoa: 1 física, 2 jurídica.</summary>
        public int TipoPessoa { get; set; }
        public ContaCorrente ContaCorrente { get; set; }
        public Endereco Endereco { get; set; }
    }
}
