/*
 * Chooses how the DANFE shows discounts: hide the column, show a percentage, or show an amount in
 * reais. Ids are boxed shorts from 0 to 2, and the constructors are protected.
 */
using SabreFramework.Enumeradores;
using System;

namespace SylaLix.DradaRix.PrototipoCriador.Uteis.Enumeradores.Configuracoes
{
    [Serializable]
    public class ETipoDescricaoDescontoDanfe : EnumeradorAbstrato<ETipoDescricaoDescontoDanfe>
    {
        protected ETipoDescricaoDescontoDanfe(object id, string descricao)
            : base(id, descricao) { }

        protected ETipoDescricaoDescontoDanfe(object id)
            : base(id) { }

        public static ETipoDescricaoDescontoDanfe OcultarColunaDesconto
        {
            // Ids here start at 0, unlike the other DANFE enumerators, which start at 1. So
            // (short)0 is a real option, not an unset value.
            get { return new ETipoDescricaoDescontoDanfe((short)0, "Ocultar coluna desconto"); }
        }

        public static ETipoDescricaoDescontoDanfe DescontoEmPorcentagem
        {
            get { return new ETipoDescricaoDescontoDanfe((short)1, "Apresentar desconto em porcentagem (%)"); }
        }

        public static ETipoDescricaoDescontoDanfe DescontoEmPreco
        {
            get { return new ETipoDescricaoDescontoDanfe((short)2, "Apresentar desconto em real (R$)"); }
        }
    }
}
