/*
 * Describes a maintenance order: number, creation, start and finish dates with separate times,
 * time spent as text, a status, flags for stopping and for posting consumption, links by code,
 * maintenance and screen types, names, and the consumed items.
 */
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using System;
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Movimentos
{
    public class OrdemManutencao
    {
        public long Codigo { get; set; }
        public string Numero { get; set; }        
        public DateTime DataCriacao { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataTermino { get; set; }
        public TimeSpan HoraInicio { get; set; }
        public TimeSpan HoraTermino { get; set; }
        /// <summary>
        /// TempoGasto is a string, unlike the TimeSpan TempoGasto in DtoDadosConclusaoOP, so it
        /// must be parsed before it can be summed or compared.
        /// </summary>
        public string TempoGasto { get; set; }        
        public EStatus Status { get; set; }
        public bool ExigeParada { get; set; }
        public bool BaixaConsumo { get; set; }
        public long CodigoVinculo { get; set; }
        public long CodigoVinculoManutencao { get; set; }
        public ETipoManutencao TipoManutencao { get; set; }
        public ETipoTela TipoTela { get; set; }
        public List<OMItemConsumo> ItemConsumo { get; set; }
        public string Nome { get; set; }
        public string NomeVinculo { get; set; }


        public OrdemManutencao()
        {
            // Only the item list is created; the dates keep DateTime.MinValue and the times
            // TimeSpan.Zero until set.
            this.ItemConsumo = new List<OMItemConsumo>();
        }
    }
}
