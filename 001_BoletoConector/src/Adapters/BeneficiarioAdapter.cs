/*
 * Holds the account-holder data of a slip or payment as settable strings, with TipoPessoa as an
 * int and an address object. The constructor creates an empty EnderecoAdapter, so Endereco starts
 * out non-null.
 */
namespace BoletoConector.Adapters
{
    public class BeneficiarioAdapter
    {
        public string CodigoBeneficiario { get; set; }
        public string DvBeneficiario { get; set; }
        public string Nome { get; set; }
        public string CpfCnpj { get; set; }
        public string CodigoTransmissao { get; set; }
        public string CodigoAgencia { get; set; }
        public string DvAgencia { get; set; }
        public string NumeroContaCorrente { get; set; }
        public string DvContaCorrente { get; set; }
        public int TipoPessoa { get; set; }/*Tipo de Pessoa 1-Fisica, 2-Juridica*/
        public EnderecoAdapter Endereco { get; set; }
        public string OperacaoConta { get; set; }
        public BeneficiarioAdapter()
        {
            Endereco = new EnderecoAdapter();
        }
    }
}
