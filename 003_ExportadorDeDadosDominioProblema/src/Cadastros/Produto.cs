/*
 * Plain product record holding strings and two double values, with no logic; strings stay null and
 * numbers stay 0 until set.
 */
namespace ExportadorDeDados.DominioProblema.NeoGrid.Cadastros
{
    public class Produto
    {
        public string CNPJIndustria { get; set; }
        public string CodigoItem { get; set; }
        public string CodigoProduto { get; set; }
        public string TipoItem { get; set; }
        public double QuantidadeEmbalagem { get; set; }
        public double PrecoTabela { get; set; }
        public string DescricaoItem { get; set; }
        public string Status { get; set; }
    }
}
