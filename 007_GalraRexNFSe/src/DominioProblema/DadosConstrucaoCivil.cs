/*
 * Holds the civil-construction block of a service declaration, a work code and an ART, both kept
 * as plain strings without checks.
 */
namespace GalraRex.NFSe.DominioProblema
{
    public class DadosConstrucaoCivil
    {
        string _codigoObra;
        string _art;

        public string CodigoObra
        {
            get { return _codigoObra; }
            set { _codigoObra = value; }
        }

        public string Art
        {
            get { return _art; }
            set { _art = value; }
        }
    }
}
