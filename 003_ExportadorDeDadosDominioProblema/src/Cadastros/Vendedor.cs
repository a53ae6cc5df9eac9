/*
 * Plain seller record holding codes, names, a status and a date, with no logic; the date is a
 * non-nullable DateTime, so it reads DateTime.MinValue when unset.
 */
using System;

namespace ExportadorDeDados.DominioProblema.NeoGrid.Cadastros
{
    public class Vendedor
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public string CodigoSupervisor { get; set; }
        public string NomeSupervisor { get; set; }
        public string CodigoGerente { get; set; }
        public string NomeGerente { get; set; }
        public string Status { get; set; }
        public DateTime DataDesligamento { get; set; }
    }
}
