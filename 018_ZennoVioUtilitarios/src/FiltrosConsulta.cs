/*
 * Holds one query filter as settable values: a field name, a criterion, a condition string, a data
 * type, a query kind and extra filter text.
 */
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.Utilitarios
{
    public class FiltrosConsulta
    {
        public string Campo { get; set; }
        public ECriterioConsulta Criterio { get; set; }
        public string Condicao { get; set; }
        public ETipoDeDado TipoDeDado { get; set; }
        public EConsultaIndustria eConsulta { get; set; }
        public string FiltroAdicional { get; set; }
    }
}
