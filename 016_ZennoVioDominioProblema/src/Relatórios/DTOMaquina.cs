/*
 * Groups DTORelatorioApontamentoMaquina rows under one entry keyed by Codigo and CodigoOP, and the
 * constructor creates that list empty.
 */
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Relatórios
{
    public class DTOMaquina
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public long CodigoOP { get; set; }

        public List<DTORelatorioApontamentoMaquina> ApontamentoMaquina { get; set; }
        public DTOMaquina()
        {
            ApontamentoMaquina = new List<DTORelatorioApontamentoMaquina>();
        }
    }
}
