/*
 * Holds a payment's receiving party as plain strings: name, tax id, bank, agency and account with
 * their check digits, and address. The CNAB400 payment reader fills only Nome, taking it from
 * NomeSacado.
 */
namespace BoletoConector.Adapters
{
    public class FavorecidoAdapter
    {
        public string Nome { get; set; }
        public string CpfCnpj { get; set; }
        public string Agencia { get; set; }
        public string AgenciaDV { get; set; }
        public string Conta { get; set; }
        public string ContaDV { get; set; }
        public string Banco { get; set; }
        public string Endereco { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string Uf { get; set; }
        public string Cep { get; set; }
    }
}
