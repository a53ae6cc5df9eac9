/*
 * Models a production request with its number, origin, request and delivery dates, status,
 * customer and item list, and the item class that pairs a finished product with a quantity and an
 * integer status. Both constructors create their nested objects so a new request or item has no
 * null members.
 */
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using System;
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class SolicitacaoProducao
    {
        public long Codigo { get; set; }      
        public string NumeroSolicitacao { get; set; }               
        public EOrigemSolicitacao eOrigem { get; set; }       
        public DateTime DataSolicitacao { get; set; }
        public DateTime DataEntrega { get; set; }
        public EStatus Status { get; set; }
        public List<SolicitacaoProducaoItem> Itens { get; set; }
        public ClienteERP Cliente { get; set; }
        public SolicitacaoProducao()
        {
            Itens = new List<SolicitacaoProducaoItem>();
            Cliente = new ClienteERP();
        }




    }

    /// <summary>
    /// Status is an int here, while the request that holds the items uses EStatus.
    /// </summary>
    public class SolicitacaoProducaoItem
    {
        public long Codigo { get; set; }
        public ProdutoAcabado Produto { get; set; }
        public int Status { get; set; }
        public decimal Quantidade { get; set; }

        public SolicitacaoProducaoItem()
        {
            Produto = new ProdutoAcabado();
        }
    }
}
