/*
 * Groups DTORelatorioApontamentoMP rows under one entry with a string Codigo, a unit and CodigoOP.
 * The constructor creates the row list empty.
 */
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Relatórios
{
    public class DTOMateriaPrima
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Unidade { get; set; }
        public long CodigoOP { get; set; }

        public List<DTORelatorioApontamentoMP> ApontamentoMP { get; set; }

        public DTOMateriaPrima()
        {
            ApontamentoMP = new List<DTORelatorioApontamentoMP>();
        }
    }
}
