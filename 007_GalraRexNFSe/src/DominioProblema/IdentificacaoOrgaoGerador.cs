/*
 * Carries the municipality code and state the mapper writes inside OrgaoGerador, with the code
 * left-padded with zeros to seven characters.
 */
namespace GalraRex.NFSe.DominioProblema
{
    public class IdentificacaoOrgaoGerador
    {
        private string _codigoMunicipioIbge;
        private string _uf;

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
    }
}
