/*
 * Lists the five report kinds as Enumeradores.ETipoRelatorio, numbered 0 (Clientes) to 4 (Vendas)
 * by declaration order.
 */
namespace ExportadorDeDados.DominioProblema.NeoGrid
{
    public class Enumeradores
    {
        public enum ETipoRelatorio
        {
            Clientes,
            Vendedores,
            Produtos,
            Estoque,
            Vendas
        }
    }
}
