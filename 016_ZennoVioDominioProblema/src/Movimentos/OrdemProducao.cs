/*
 * Describes a production order: number, finished product and similar products, dates, status, a
 * sequencing flag, quantities per load and in total, the plan, the lot link, controls and cost
 * rows, and produced totals with a unit cost. The constructor backs the interface-typed product
 * and plan with concrete defaults and creates the lists empty.
 */
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Interfaces;
using System;
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class OrdemProducao
    {
        public long Codigo { get; set; }
        public long CodigoVinculoEngenharia { get; set; }
        public string Numero { get; set; }
        public IProdutoAcabado ProdutoAcabado { get; set; }
        public List<IProdutoAcabado> ProdutoSimilar { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime DataEntrega { get; set; }
        public ZennoVio.DominioProblema.Enumeradores.EStatus Status { get; set; }
        public bool ProducaoSequenciada { get; set; }
        public decimal QuantidadePorCarga { get; set; }
        public decimal Quantidade { get; set; }
        public decimal QuantidadeTotal { get; set; }
        public IPlanoProducao   Plano { get; set; }
        public long CodigoVinculoLote { get; set; }
        public List<IControle> Controles { get; set; }
        public List<ICustoProducao> CustosProducao { get; set; }


        /// <summary>
        /// These totals are only stored; nothing in this class derives them from CustosProducao or
        /// the quantities above.
        /// </summary>
        public decimal QuantidadeTotalProduzida { get; set; }
        public decimal CustoPorUnidade { get; set; }

        public OrdemProducao()
        {
            this.Controles = new List<IControle>();
            this.CustosProducao = new List<ICustoProducao>();
            // Concrete PlanoProducao and ProdutoAcabado objects back the interface properties, so
            // a new order never returns null for them.
            this.Plano = new PlanoProducao();
            this.ProdutoAcabado = new Entidades.ProdutoAcabado();
            ProdutoSimilar = new List<IProdutoAcabado>();
        }


    }
}
