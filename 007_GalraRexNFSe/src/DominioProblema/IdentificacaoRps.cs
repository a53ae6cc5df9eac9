/*
 * Identifies an RPS by its number and series, both held as text, plus its ETipoRps type;
 * ServiceNfse fills it from the sale number and series.
 */
using GalraRex.NFSe.Enumeradores;

namespace GalraRex.NFSe.DominioProblema
{
    public class IdentificacaoRps
    {
        private string _numeroRps;
        private string _serieRps;
        /// <summary>
        /// Holds the enum's zero value until a caller assigns a type.
        /// </summary>
        private ETipoRps _tipoRps;


        public string NumeroRps
        {
            get { return _numeroRps; }
            set { _numeroRps = value; }
        }

        public string SerieRps
        {
            get { return _serieRps; }
            set { _serieRps = value; }
        }

        public ETipoRps TipoRps
        {
            get { return _tipoRps; }
            set { _tipoRps = value; }
        }
    }
}
