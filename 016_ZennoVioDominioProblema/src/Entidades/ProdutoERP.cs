/*
 * Holds an ERP product record: code, name, its units, traceability entries, quantity, cost,
 * average cost, gross and net weights, and characteristic movements; ProdutoConsumo embeds one.
 */
using System.Collections.Generic;
using GalraRex.DominioProblema.Movimentacao;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema.Logistica;

namespace ZennoVio.DominioProblema.Entidades
{
    public class ProdutoERP
    {
        #region Propriedades Públicas
        public string Codigo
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
        /// Unidades holds IUnidadeMedida, so any implementation fits, not only UnidadeMedida.
        /// </summary>
        public List<IUnidadeMedida> Unidades
        {
            get;
            set;
        }

        public List<IRastreabilidade> Rastreabilidades
        {
            get;
            set;
        }

        public decimal Quantidade
        {
            get;
            set;
        }

        public decimal Custo
        {
            get;
            set;
        }

        public decimal CustoMedio
        {
            get;
            set;
        }
        /// <summary>
        /// PesoBruto and PesoLiquido are stored as set; no rule here keeps net at or below gross.
        /// </summary>
        public decimal PesoBruto
        {
            get;
            set;
        }

        public decimal PesoLiquido
        {
            get;
            set;
        }
        public List<MovimentoCaracteristicaProduto> MovCaracteristica { get; set; }
        #endregion
        #region Construtores
        /// <summary>
        /// All three lists start empty so callers can add without null checks; Codigo and Nome stay
        /// null.
        /// </summary>
        public ProdutoERP()
        {
            Unidades = new List<IUnidadeMedida>();
            Rastreabilidades = new List<IRastreabilidade>();
            MovCaracteristica = new List<MovimentoCaracteristicaProduto>();
        }
        #endregion
    }
}
