/*
 * Groups identification, company name, address and contact data. Identifier, address and contact
 * start as new instances, so they read as non-null unless a caller assigns null; the company name
 * starts null.
 */
namespace GalraRex.NFSe.DominioProblema
{
    public class DadosTomador
    {
        private Identificador _identificacaoTomador = new Identificador();
        private string _razaoSocial;
        private Endereco _endereco = new Endereco();
        private Contato _contato = new Contato();

        public string RazaoSocial { get { return _razaoSocial; } set { _razaoSocial = value; } }
        public Endereco Endereco { get { return _endereco; } set { _endereco = value; } }
        public Contato Contato { get { return _contato; } set { _contato = value; } }
        public Identificador IdentificacaoTomador { get { return _identificacaoTomador; } set { _identificacaoTomador = value; } }
    }
}
