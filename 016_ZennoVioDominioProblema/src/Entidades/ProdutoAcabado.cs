/*
 * Holds a product line implementing IProdutoAcabado; EngenhariaProduto uses this type for its main
 * product and, through the interface, for its lists of intermediate and similar products. It keeps
 * codes, name, a unit sigla and unit object, minimum lot, quantity, costs, status and a
 * UtilizarCustoMedio flag.
 */
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;

namespace ZennoVio.DominioProblema.Entidades
{
    public class ProdutoAcabado : IProdutoAcabado
    {
        #region Propriedades Publicas
        public string Codigo
        {
            get;
            set;
        }

        public long CodigoNoMovimento
        {
            get;
            set;
        }

        public long CodigoVinculoEng
        {
            get;
            set;
        }

        public long CodigoVinculoCT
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
        /// UnidadeSigla is independent of UnidadeProducao.Sigla; setting one leaves the other
        /// unchanged.
        /// </summary>
        public string UnidadeSigla
        {
            get;
            set;
        }
        public IUnidadeMedida UnidadeProducao
        {
            get;
            set;
        }

        public decimal LoteMinimo
        {
            get;
            set;
        }

        public decimal Quantidade
        {
            get;
            set;
        }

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

        /// <summary>
        /// Nothing in this class reads this flag to pick between CustoUnitario and
        /// CustoMedioUnitario.
        /// </summary>
        public bool UtilizarCustoMedio
        {
            get;
            set;
        }

        #endregion
        #region Construtores
        public ProdutoAcabado()
        {
            UnidadeProducao = new UnidadeMedida();
        }
        #endregion
    }
}
