/*
 * Groups DTORelatorioApontamentoProdutoAcabado rows under one entry. Codigo is a long here, unlike
 * the string codes in the other group classes, and the constructor creates an empty row list.
 */
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Relatórios
{
    public class DTOProdutoAcabado
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public string Unidade { get; set; }
        public long CodigoOP { get; set; }

        public List<DTORelatorioApontamentoProdutoAcabado> ApontamentoProdutoAcabado { get; set; }

        public DTOProdutoAcabado()
        {
            ApontamentoProdutoAcabado = new List<DTORelatorioApontamentoProdutoAcabado>();
        }

    }
}
