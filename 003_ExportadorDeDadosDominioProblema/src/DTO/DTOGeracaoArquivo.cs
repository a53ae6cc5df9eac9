/*
 * Groups the inputs of one file generation: a company code, a start date, an end date, one
 * IntegracaoNeoGrid configuration entry and two boolean switches, holding data only.
 */
using ExportadorDeDados.DominioProblema.NeoGrid.XML;
using System;

namespace ExportadorDeDados.DominioProblema.NeoGrid.DTO
{
    public class DTOGeracaoArquivo
    {
        public long CodigoEmpres { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public IntegracaoNeoGrid IntegracaoNeoGrid { get; set; }
        public bool IncrementarSequencia { get; set; }
        public bool AtualizarDataExportacao { get; set; }
    }
}
