/*
 * Groups DTORelatorioApontamentoRefugo rows under one entry with a string Codigo, a unit and
 * CodigoOP. The constructor creates the row list empty before any rows are added.
 */
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Relatórios
{
    public class DTORefugo
    {

        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Unidade { get; set; }
        public long CodigoOP { get; set; }

        public List<DTORelatorioApontamentoRefugo> ApontamentoRefugo { get; set; }

        public DTORefugo()
        {

            ApontamentoRefugo = new List<DTORelatorioApontamentoRefugo>();
        }

    }
}
