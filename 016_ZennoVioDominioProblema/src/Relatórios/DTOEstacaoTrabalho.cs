/*
 * Groups DTORelatorioApontamentoEstacao rows under one entry keyed by Codigo and CodigoOP. The
 * list is created empty by the constructor, so it is never null initially.
 */
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Relatórios
{
    public class DTOEstacaoTrabalho
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public long CodigoOP { get; set; }


        public List<DTORelatorioApontamentoEstacao> ApontamentoEstacao { get; set; }


        public DTOEstacaoTrabalho()
        {
            ApontamentoEstacao = new List<DTORelatorioApontamentoEstacao>();
        }
    }
}
