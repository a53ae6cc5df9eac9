/*
 * Groups DTORelatorioApontamentoProdutoIntermediario rows under one entry with a string Codigo, a
 * unit and CodigoOP. The constructor creates the row list empty so rows can be appended
 * immediately.
 */
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Relatórios
{
    public class DTOProdutoIntermediario
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Unidade { get; set; }
        public long CodigoOP { get; set; }

        public List<DTORelatorioApontamentoProdutoIntermediario> ApontamentoProdutoIntermediario { get; set; }

        public DTOProdutoIntermediario()
        {
            ApontamentoProdutoIntermediario = new List<DTORelatorioApontamentoProdutoIntermediario>();
        }

    }
}
