/*
 * Holds one component row of an engineering change as plain settable properties with no logic. The
 * component kind is typed by ETipoComponente, identifiers mix long and string, and quantity and
 * cost are decimal.
 */
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema
{
    public class DtoAlteracaoEngenharia
    {
        public ETipoComponente TipoComponente { get; set; }
        public string CodigoComponene { get; set; }
        public string NomePA { get; set; }
        public long CodigoDaEngenharia { get; set; }
        public long CodigoCompNaEng { get; set; }
        public string CodigoCompCad { get; set; }
        public string NomeComponente { get; set; }
        public string Unidade { get; set; }
        public decimal Quantidade { get; set; }
        public string Tempo { get; set; }
        public decimal Custo { get; set; }
    }
}
