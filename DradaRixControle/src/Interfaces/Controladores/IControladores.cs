/*
 * Declares the controller contracts for the person register, its phone and address list editors,
 * the address and person searches, the settings screen and the Setec municipality list. The
 * register and address controllers receive the search screens (IPesquisaPessoa, IPesquisaEndereco)
 * as arguments. The address search controller supplies the country, state, city and district
 * lists, which narrow one another in that order.
 */
using System.Collections.Generic;
using DradaRix.Controle.Interfaces.CIH;
using DradaRix.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Apresentacao.Pesquisa.Interfaces;

namespace DradaRix.Controle.Interfaces.Controladores
{
    /// <summary>
    /// Controller of the person register screen, where Pessoa holds the person being edited.
    /// </summary>
    public interface IControladorCadastroPessoa
    {
        IPessoa Pessoa { get; set; }
        IList<string> GetInconsistencias();
        void Limpar();
        void HabilitarControlesTipoPessoa();
        void Adicionar();
        void Atualizar();
        void Remover();
        void BuscaPessoa(IPesquisaPessoa pesquisa);
    }

    /// <summary>An editor of a list (phones, addresses) inside the person register.</summary>
    public interface IControladorCadastroLista
    {
        bool DadosTelaOK();
        void Adicionar();
        void Atualizar();
        void Remover();
        void AjudanteCaracterizacaoCIH();
    }

    public interface IControladorCadastroTelefone : IControladorCadastroLista
    {
    }

    public interface IControladorCadastroEndereco : IControladorCadastroLista
    {
        void BusqueEndereco(IPesquisaEndereco pesquisa);
    }

    public interface IControladorPesquisaEndereco
    {
        IList<IPais> ObtenhaPaises();
        /// <summary>
        /// Each list takes the item chosen one level up: the states of a country, the cities of a
        /// state, the districts of a city.
        /// </summary>
        IList<IEstado> ObtenhaEstados(IPais pais);
        IList<ICidade> ObtenhaCidades(IEstado estado);
        IList<IBairro> ObtenhaBairros(ICidade cidade);
        void PesquisaEndereco();
    }

    public interface IControladorPesquisaPessoa
    {
        void PesquisaPessoa();
    }

    /// <summary>The settings screen's controller: the toolbar's operations, and the default NF-e web services.</summary>
    public interface IControladorConfiguracoes : IControladorAbstratoApresentacao
    {
        void PreencherWebServicesPadroes();
    }

    public interface IControladorCodigosMunicipiosSetec
    {
        void ListeMunicipios();
    }
}
