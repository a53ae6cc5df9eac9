using System;

namespace ExportadorDeDados.DominioProblema.NeoGrid
{
    /// <summary>
    /// What the export reads for one company: the period, the supplier whose items are reported,
    /// the code that marks a bonus item and whether the company is an industrial segment.
    /// </summary>
    public class ParametrosConsulta
    {
        public long CodigoEmpresa { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public string Fornecedor { get; set; }
        public string Bonificacao { get; set; }
        public bool SegmentoIndustrial { get; set; }
    }
}
