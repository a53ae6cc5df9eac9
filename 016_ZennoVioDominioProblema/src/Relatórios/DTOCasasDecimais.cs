/*
 * Stores three decimal-place settings as strings, for stock, cost and sale. The parameterless
 * constructor leaves all three null, and the other one copies its arguments as given.
 */
namespace ZennoVio.DominioProblema.Relatórios
{
    public class DTOCasasDecimais
    {

        public string CasaDecimalEstoque { get; set; }
        public string CasaDecimalCusto { get; set; }
        public string CasaDecimalVenda { get; set; }


        public DTOCasasDecimais(string estoque, string custo, string venda)
        {
            CasaDecimalEstoque = estoque;
            CasaDecimalCusto = custo;
            CasaDecimalVenda = venda;
        }

        public DTOCasasDecimais()
        {
        }
    }
}
