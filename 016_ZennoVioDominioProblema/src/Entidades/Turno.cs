/*
 * Holds one shift with a cost addition, an operator-default flag and its per-day schedule entries.
 */
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Entidades
{
    public class Turno
    {
        #region Propriedades
        public long Codigo
        {
            get;
            set;
        }

        public string Nome
        {
            get;
            set;
        }

        public bool PadraoOperador
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as set; nothing in this class applies it to any cost.
        /// </summary>
        public decimal AdicionalCusto
        {
            get;
            set;
        }
        public List<TurnoCargaHoraria> CargaHoraria
        {
            get;
            set;
        }
        #endregion
        #region Construtores
        /// <summary>
        /// CargaHoraria starts empty; nothing here checks for two entries with the same DiaSemana.
        /// </summary>
        public Turno()
        {
            CargaHoraria = new List<TurnoCargaHoraria>();
        }
        #endregion
    }
}
