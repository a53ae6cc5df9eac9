/*
 * Holds an address as plain data. The constructor creates an empty Cidade, so fields such as
 * Endereco.Cidade.Nome can be set or read right after construction without a null check.
 */
namespace GalraRex.DominioProblema.Cadastros
{
    /// <summary>
    /// Endereço (tabela tb_endereco).
    /// </summary>
    public class Endereco
    {
        public Endereco()
        {
            Cidade = new Cidade();
        }

        public long Codigo { get; set; }
        public string Cep { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string Complemento { get; set; }
        public Cidade Cidade { get; set; }
    }
}
