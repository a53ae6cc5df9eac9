/*
 * Groups DTORelatorioApontamentoCT rows under one entry keyed by Codigo and CodigoOP. The
 * constructor creates the list empty so rows can be appended at once.
 */
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Relatórios
{
    public class DTOCentroTrabalho
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public long CodigoOP { get; set; }

        public List<DTORelatorioApontamentoCT> ApontamentoCT { get; set; }

        public DTOCentroTrabalho()
        {
            ApontamentoCT = new List<DTORelatorioApontamentoCT>();
        }

    }
}
