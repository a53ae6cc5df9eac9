/*
 * Three categories, Custo, Estoque and Venda, numbered 0 to 2 by position.
 */
namespace ZennoVio.DominioProblema.Enumeradores
{
    public enum ECasasDecimais
    {
        Custo, 
        Estoque,
        Venda
    }
}
