/*
 * Holds one scrap line implementing IRefugo: codes, name, unit, how it is treated, its kind, a
 * percentage, a quantity, costs and status.
 */
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;

namespace ZennoVio.DominioProblema.Entidades
{
    public class Refugo : IRefugo
    {
        #region Propriedades Publicas
        public string Codigo
        {
            get;
            set;
        }

        /// <summary>
        /// Código do Movimento de Produção criado
        /// </summary>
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
        public IUnidadeMedida Unidade
        {
            get;
            set;
        }

        /// <summary>
        /// New scrap defaults to Sobra and Reutilizavel, the zero values; Reutilizavel also answers
        /// to Retrabalho, and Perda to Descartar.
        /// </summary>
        public ETipoTratamento eTipoTratamento
        {
            get;
            set;
        }

        public ETipoRefugo eTipoRefugo
        {
            get;
            set;
        }

        /// <summary>
        /// Percentual and Quantidade are stored independently; nothing here turns one into the
        /// other, so both must be set.
        /// </summary>
        public decimal Percentual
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
        #endregion
        #region Construtores
        /// <summary>
        /// Unidade starts as an empty UnidadeMedida, so its ToString() returns an empty string
        /// until Sigla is set.
        /// </summary>
        public Refugo()
        {
            Unidade = new UnidadeMedida();
        }
        #endregion
    }
}
