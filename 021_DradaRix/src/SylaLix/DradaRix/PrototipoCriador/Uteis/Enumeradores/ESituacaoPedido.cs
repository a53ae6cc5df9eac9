/*
 * Order status enumerator with long ids 1 to 7. It also implements IComparable, ordering by
 * description instead of by id, so sorting a list of statuses gives alphabetical order rather than
 * id order.
 */
using SabreFramework.Enumeradores;
using System;

namespace SylaLix.DradaRix.PrototipoCriador.Uteis.Enumeradores
{
    [Serializable]
    public class ESituacaoPedido : EnumeradorAbstrato<ESituacaoPedido>, IComparable
    {
        protected ESituacaoPedido(object codigo, string nome) 
            : base(codigo, nome) { }

        protected ESituacaoPedido(Object codigo)
            : base(codigo) { }

        public static ESituacaoPedido EmAberto
        {
            // Ids are boxed longs (1L), so an object-based comparison needs a long; a boxed int or
            // short with the same number is not equal.
            get { return new ESituacaoPedido(1L, "EM ABERTO"); }
        }

        public static ESituacaoPedido Despachado
        {
            get { return new ESituacaoPedido(2L, "DESPACHADO"); }
        }

        public static ESituacaoPedido Entregue
        {
            get { return new ESituacaoPedido(3L, "ENTREGUE"); }
        }

        public static ESituacaoPedido Devolvido
        {
            get { return new ESituacaoPedido(4L, "DEVOLVIDO"); }
        }

        public static ESituacaoPedido Cancelado
        {
            get { return new ESituacaoPedido(5L, "CANCELADO"); }
        }

        public static ESituacaoPedido ParcialmenteFaturado
        {
            get { return new ESituacaoPedido(6L, "PARCIALMENTE FATURADO"); }
        }

        public static ESituacaoPedido Faturado
        {
            get { return new ESituacaoPedido(7L, "FATURADO"); }
        }

        /// <summary>
        /// A null argument makes this status sort after it (returns 1), and an object of another
        /// type throws ArgumentException. Otherwise the two descriptions are compared with
        /// string.CompareTo, which is culture-sensitive. Example: Cancelado (id 5) sorts before
        /// EmAberto (id 1), and Despachado comes before Devolvido.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            ESituacaoPedido outro = obj as ESituacaoPedido;
            if (outro == null)
                throw new ArgumentException("Comparação inválida de um objeto com uma situação de pedido.");

            return Descricao.CompareTo(outro.Descricao);
        }
    }
}
