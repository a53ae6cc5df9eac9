/*
 * Holds one maintenance definition: its kind, an EBaixaConsumo choice, whether it requires a stop,
 * the time spent as text, and the ProdutoConsumo items it uses.
 */
using System.Collections.Generic;
using ZennoVio.DominioProblema.Enumeradores;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema;
using SylaLix.GalraRex.PrototipoCriador.Interfaces.DominioProblema.Logistica;

namespace ZennoVio.DominioProblema.Entidades
{
    public class Manutencao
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

        /// <summary>
        /// A new record has TipoManutencao Preventiva and BaixaConsumo Inicio, both zero values,
        /// until set.
        /// </summary>
        public ETipoManutencao TipoManutencao
        {
            get;
            set;
        }

        public EBaixaConsumo BaixaConsumo
        {
            get;
            set;
        }

        public bool ExigeParada
        {
            get;
            set;
        }

        public string TempoGasto
        {
            get;
            set;
        }
        public List<ProdutoConsumo> Produtos
        {
            get;
            set;
        }
        #endregion

        #region Construtores
        /// <summary>
        /// Produtos starts empty so items can be added; each ProdutoConsumo added brings its own
        /// ProdutoERP and UnidadeMedida.
        /// </summary>
        public Manutencao()
        {
            Produtos = new List<ProdutoConsumo>();
        }
        #endregion
    }
}
