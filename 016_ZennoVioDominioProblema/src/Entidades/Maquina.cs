/*
 * Holds one machine as a plain data object implementing IMaquina: its type, controls, operating
 * cost, production time as text, how many operators it takes at once, and its SequenciaCTrabalho
 * and CodigoVinculoCTrabalho values.
 */
using System.Collections.Generic;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Entidades
{
    public class Maquina : IMaquina
    {
        #region Propriedades Públicas
        public long Codigo
        {
            get;
            set;
        }

        public long CodigoNoMovimento
        {
            get;
            set;
        }

        public string Nome
        {
            get;
            set;
        }

        /// <summary>
        /// A new machine is Automatica and its Status is Criado, both being the enums' zero values.
        /// </summary>
        public ETipoMaquina eTipoMaquina
        {
            get;
            set;
        }

        public List<IControle> Controles
        {
            get; 
            set;
        }
        public decimal CustoOperacao
        {
            get; 
            set;
        }
        public string TempoProducao
        {
            get; 
            set;
        }
        /// <summary>
        /// Starts at 0 and takes any int; no lower bound is enforced.
        /// </summary>
        public int QtdOperadoresSimultaneos
        {
            get;
            set;
        }
        public int SequenciaCTrabalho
        {
            get;
            set;
        }
        public long CodigoVinculoCTrabalho
        {
            get;
            set;
        }

        public EStatus Status
        {
            get; 
            set;
        }

        public bool PadraoOperador
        {
            get;
            set;
        }
        #endregion
        #region Construtores
        /// <summary>
        /// Controles is the only list and is created here, so adding to it needs no null check.
        /// </summary>
        public Maquina()
        {
            Controles = new List<IControle>();
        }
        #endregion
    }
}
