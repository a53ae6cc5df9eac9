/*
 * Holds one invoice header with its line items in itens; the constructor makes itens an empty
 * list, so a new NotaFiscal can take items through Add without a null check.
 */
using System;
using System.Collections.Generic;

namespace ExportadorDeDados.DominioProblema.NeoGrid.Movimentacoes
{
    public class NotaFiscal
    {
        public string TipoFaturamento { get; set; }
        public string Numero { get; set; }
        public string Serie { get; set; }
        public string Tipo { get; set; }
        public DateTime DataEmissao { get; set; }
        public string CodigoVendedor { get; set; }
        public string CodigoCliente { get; set; }
        public string UFEmissor { get; set; }
        public int CEPEmissor { get; set; }
        public string UFDestinatario { get; set; }
        public int CEPDestinatario { get; set; }
        public string CondicaoEntrega { get; set; }
        public int DiasPagamento {  get; set; }
        /// <summary>
        /// The setter is public, so callers can still replace this list or set it to null after
        /// construction.
        /// </summary>
        public List<ItemNotaFiscal> itens { get; set; }
        public NotaFiscal()
        {
            itens = new List<ItemNotaFiscal>();
        }
    }
}
