/*
 * Static factory for search actions. Each method asks the inherited generic Crie for an interface
 * type and narrows the result with as, so an object that is not an AcaoPesquisaAbstrata comes back
 * as null instead of throwing.
 */
using DradaRix.PrototipoCriador.Interfaces.Acoes;
using SabreFramework.Apresentacao.Pesquisa;
using SabreFramework.Utilitarios.Criadores;

namespace DradaRix.PrototipoCriador.Criadores.Acoes
{
    public class CriadorAcoesPesquisa : CriadorAbstrato
    {
        public static AcaoPesquisaAbstrata CrieAcaoPesquisaEmpresa()
        {
            return Crie<IActPesquisaEmpresa>() as AcaoPesquisaAbstrata;
        }

        public static AcaoPesquisaAbstrata CrieAcaoPesquisaCidade()
        {
            return Crie<IActPesquisaCidade>() as AcaoPesquisaAbstrata;
        }


    }
}
