namespace GalraRex.NFSe.DominioProblema
{
    /// <summary>
    /// Service provider data: identification, trade name, address and contact. Nested objects
    /// start as new instances, so callers fill their fields directly.
    /// </summary>
    public class DadosPrestador
    {
        private Identificador _identificacaoPrestador = new Identificador();
        private string _nomeFantasia;
        private Endereco _endereco = new Endereco();
        private Contato _contato = new Contato();

        public Identificador IdentificacaoPrestador { get { return _identificacaoPrestador; } set { _identificacaoPrestador = value; } }
        public string NomeFantasia { get { return _nomeFantasia; } set { _nomeFantasia = value; } }
        public Endereco Endereco { get { return _endereco; } set { _endereco = value; } }
        public Contato Contato { get { return _contato; } set { _contato = value; } }
    }
}
