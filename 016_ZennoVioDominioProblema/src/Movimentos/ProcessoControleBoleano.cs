/*
 * One boolean-style result linked by code, stored as an int Retorno rather than a bool.
 */
namespace ZennoVio.DominioProblema.Movimentos
{
    public class ProcessoControleBoleano
    {
        public long Codigo { get; set; }
        public long CodigoVinculo { get; set; }
        public int Retorno { get; set; }
    }
}
