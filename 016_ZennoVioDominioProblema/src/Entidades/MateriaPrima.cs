/*
 * Models a materia prima (raw material) line and, in a second class, a record that ties one
 * alternative raw material to a main one. MateriaPrima carries its identifying and link codes,
 * quantity, costs, status, unit and a list of alternatives typed as IMateriaPrima.
 * MateriaPrimaAlternativa wraps a concrete MateriaPrima with its own Codigo and CodigoVinculo.
 * Both constructors fill their reference members, so a new object of either class has no null list
 * or unit.
 */
using System.Collections.Generic;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;

namespace ZennoVio.DominioProblema.Entidades
{
    public class MateriaPrima : IMateriaPrima
    {
        #region Propriedades Publicas
        /// <summary>
        /// Codigo is a string here, while every link code below is a long.
        /// </summary>
        public string Codigo
        {
            get;
            set;
        }

        public long CodigoMPMov
        {
            get;
            set;
        }

        public long CodigoMPA
        {
            get;
            set;
        }

        public long CodigoVinculoEngenharia
        {
            get;
            set;
        }

        public long CodigoVinculoCT
        {
            get;
            set;
        }

        public long CodigoVinculoComponente
        {
            get;
            set;
        }

        public string TipoComponenteVinculo
        {
            get;
            set;
        }

        public string Nome
        {
            get;
            set;
        }

        public long CodigoVinculoMP
        {
            get;
            set;
        }

        public decimal Quantidade
        {
            get;
            set;
        }

        /// <summary>
        /// CustoTotal, CustoUnitario and CustoMedioUnitario are stored separately; nothing here
        /// derives one from Quantidade or from another cost, so each must be set.
        /// </summary>
        public decimal CustoTotal
        {
            get;
            set;
        }

        public decimal CustoUnitario
        {
            get;
            set;
        }

        public decimal CustoMedioUnitario
        {
            get;
            set;
        }

        public EStatus Status
        {
            get;
            set;
        }
        public IUnidadeMedida UnidadeProducao
        {
            get;
            set;
        }

        public List<IMateriaPrima> MPAlternativas
        {
            get;
            set;
        }
        #endregion
        #region Construtores
        /// <summary>
        /// A fresh UnidadeMedida means UnidadeProducao.ToString() returns an empty string until its
        /// Sigla is set.
        /// </summary>
        public MateriaPrima()
        {
            MPAlternativas = new List<IMateriaPrima>();
            UnidadeProducao = new UnidadeMedida();
        }
        #endregion
    }
    #region Classes Auxiliares
    /// <summary>
    /// Classe que guarda as Matérias Primas que podem ser Alternativas pela Matéria Prima.
    /// </summary>
    public class MateriaPrimaAlternativa
    {
        #region Propriedades
        /// <summary>
        /// Codigo de Controle da Materia Prima Alternativa
        /// </summary>
        public long Codigo
        {
            get;
            set;
        }

        /// <summary>
        /// Código do Vínculo da Matéria Prima Alternativa com a Matéria Prima Principal
        /// </summary>
        public long CodigoVinculo
        {
            get;
            set;
        }

        /// <summary>
        /// Matéria Prima a ser Alternativa
        /// </summary>
        public MateriaPrima MateriaPrima
        {
            get;
            set;
        }
        #endregion
        #region Construtores
        /// <summary>
        /// Builds a MateriaPrima, which in turn builds its own alternatives list and unit, so one
        /// wrapper allocates three nested objects.
        /// </summary>
        public MateriaPrimaAlternativa()
        {
            MateriaPrima = new MateriaPrima();
        }
        #endregion
    }
    #endregion
}
