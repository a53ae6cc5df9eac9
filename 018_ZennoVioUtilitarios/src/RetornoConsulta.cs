/*
 * Holds one query result as strings: a code, a name and three additional values.
 */
namespace ZennoVio.Utilitarios
{
    public class RetornoConsulta
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string Adicional_1 { get; set; }
        public string Adicional_2 { get; set; }
        public string Adicional_3 { get; set; }
    }
}
