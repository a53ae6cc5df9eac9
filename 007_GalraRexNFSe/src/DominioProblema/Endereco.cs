/*
 * Holds a postal address as eight strings, each in a private field behind a property that reads
 * and writes it unchanged. There is no validation, trimming or default, so every value stays null
 * until it is set.
 */
namespace GalraRex.NFSe.DominioProblema
{
    public class Endereco
    {
        private string _tipoENomeLogradouro;

        private string _numeroEndereco;

        private string _complementoEndereco;

        private string _bairro;

        /// <summary>
        /// Kept as text, not a number, so the characters set are stored exactly as given, with no
        /// length or digit check.
        /// </summary>
        private string _codigoMunicipioIbge;

        private string _uf;

        private string _codigoPaisBacen;

        private string _cep;

        public string TipoENomeLogradouro
        {
            get { return _tipoENomeLogradouro; }
            set { _tipoENomeLogradouro = value; }
        }
        public string NumeroEndereco
        {
            get { return _numeroEndereco; }
            set { _numeroEndereco = value; }
        }
        public string ComplementoEndereco
        {
            get { return _complementoEndereco; }
            set { _complementoEndereco = value; }
        }
        public string Bairro
        {
            get { return _bairro; }
            set { _bairro = value; }
        }
        public string CodigoMunicipioIbge
        {
            get { return _codigoMunicipioIbge; }
            set { _codigoMunicipioIbge = value; }
        }
        public string Uf
        {
            get { return _uf; }
            set { _uf = value; }
        }
        public string CodigoPaisBacen
        {
            get { return _codigoPaisBacen; }
            set { _codigoPaisBacen = value; }
        }
        public string Cep
        {
            get { return _cep; }
            // Like every setter here, it accepts null or empty input and overwrites the previous
            // value.
            set { _cep = value; }
        }
    }
}
