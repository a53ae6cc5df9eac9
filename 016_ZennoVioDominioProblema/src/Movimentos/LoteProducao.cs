/*
 * Groups production requests and production orders under one lot with a lot number, creation and
 * delivery dates and a status.
 */
using ZennoVio.DominioProblema.Enumeradores;
using System;
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class LoteProducao
    {
        public long Codigo { get; set; }
        public string NumeroLote { get; set; }
        
        public DateTime DataCriacao { get; set; }
        public DateTime DataEntrega { get; set; }
        public EStatus Status { get; set; }

        /// <summary>
        /// This class has no constructor, so both lists stay null until a caller assigns them.
        /// </summary>
        public List<SolicitacaoProducao> Solicitacoes { get; set; }
        public List<OrdemProducao> OrdensProducao { get; set; }

    }
}
