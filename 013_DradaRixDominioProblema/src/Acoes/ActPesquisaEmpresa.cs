/*
 * Defines a company search tied to the company metadata type under key "10", with its filters
 * registered in the constructor and IFachadaPesquisa reported as its facade type.
 */
namespace DradaRix.DominioProblema.Acoes;

using System;

using DradaRix.PrototipoCriador.Criadores.Acoes;
using DradaRix.PrototipoCriador.Interfaces.Acoes;
using DradaRix.PrototipoCriador.Interfaces.Metadados;

using SabreFramework.Apresentacao.Pesquisa;
using SabreFramework.Fachadas.Interfaces;

using DradaRix.PrototipoCriador.Uteis.Enumeradores.Propriedades;

[SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IActPesquisaEmpresa))]
public class ActPesquisaEmpresa : AcaoPesquisaAbstrata, IActPesquisaEmpresa
{
    /// <summary>
    /// Inicializa uma nova instância da classe <see cref="ActPesquisaEmpresa"/>.
    /// </summary>
    public ActPesquisaEmpresa()
        : base(typeof(IMetadadoEmpresa), "10")
    {
        this.AdicioneObjetoPesquisa(new ObjetoPesquisaFiltro("8", EPropriedadeEmpresa.Codigo, "= ?", true));
        this.AdicioneObjetoPesquisa(new ObjetoPesquisaFiltro("0", EPropriedadeEmpresa.Nome, "LIKE '?%'", true));
        // Unlike the code and name filters, the city filter takes a city search action from
        // CriadorAcoesPesquisa instead of an operator text and flag, so the city is chosen through
        // that nested search.
        this.AdicioneObjetoPesquisa(new ObjetoPesquisaFiltro("12", EPropriedadeEmpresa.Cidade, CriadorAcoesPesquisa.CrieAcaoPesquisaCidade()));
    }

    /// <summary>
    /// Obtém o tipo da fachada utilizado na pesquisa.
    /// </summary>
    public override Type FachadaPesquisa
    {
        get { return typeof(IFachadaPesquisa); }
    }
}
