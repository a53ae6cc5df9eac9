/*
 * Holds one operator with an operating cost and the shifts, work stations and machines linked to
 * it.
 */
using System.Collections.Generic;

namespace ZennoVio.DominioProblema.Entidades
{
    public class Operador
    {
        #region Propriedades Públicas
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

        public decimal CustoOperacional
        {
            get;
            set;
        }

        public List<Turno> Turnos
        {
            get;
            set;
        }

        /// <summary>
        /// These lists take the concrete EstacaoTrabalho and Maquina types, so an IEstacaoTrabalho
        /// or IMaquina of another class can't be added.
        /// </summary>
        public List<EstacaoTrabalho> EstacoesTrabalho
        {
            get;
            set;
        }

        public List<Maquina> Maquinas
        {
            get;
            set;
        }
        #endregion
        #region Construtores
        /// <summary>
        /// All three lists start empty.
        /// </summary>
        public Operador()
        {
            Turnos = new List<Turno>();
            EstacoesTrabalho = new List<EstacaoTrabalho>();
            Maquinas = new List<Maquina>();
        }
        #endregion
    }
}
