/*
 * Holds one work station as a plain data object implementing IEstacaoTrabalho, and
 * Operador.EstacoesTrabalho lists these objects. Every member is an auto-property with no checks,
 * so values are kept exactly as set. SequenciaCTrabalho and CodigoVinculoCTrabalho are stored as
 * given, and nothing here orders or validates them.
 */
using System.Collections.Generic;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Entidades
{
    public class EstacaoTrabalho : IEstacaoTrabalho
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

        public List<IControle> Controles
        {
            get;
            set;
        }

        /// <summary>
        /// A new station starts at EStatus.Criado, the enum's zero value, which also answers to
        /// Pendente.
        /// </summary>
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
        public EstacaoTrabalho()
        {
            // Only Controles is created up front, so Add works at once; Nome and TempoProducao
            // stay null until set.
            Controles = new List<IControle>();
        }
        #endregion
    }
}
