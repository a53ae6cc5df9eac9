/*
 * Plain customer record with a code, a name and a CNPJ stored as a long number.
 */
namespace ZennoVio.DominioProblema.Entidades
{
    public class ClienteERP
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public long CNPJ { get; set; }
    }
}
