/*
 * Records a stock reading for one item code at one DateTime, with two double quantities and no
 * logic.
 */
using System;

namespace ExportadorDeDados.DominioProblema.NeoGrid.Movimentacoes
{
    public class Estoque
    {
        public DateTime DataHoraEstoque { get; set; }
        public string CodigoItem {  get; set; }

        public double QuantidadeEstoque { get; set; }
        public double QuantidadeTransito { get; set; }
    }
}
