namespace DradaRix.DominioProblema.Acoes;

using System;

using DradaRix.PrototipoCriador.Interfaces.Acoes;
using DradaRix.PrototipoCriador.Interfaces.Metadados;

using SabreFramework.Apresentacao.Pesquisa;
using SabreFramework.Fachadas.Interfaces;

using DradaRix.PrototipoCriador.Uteis.Enumeradores.Propriedades;

[SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IActPesquisaCidade))]
public class ActPesquisaCidade : AcaoPesquisaAbstrata, IActPesquisaCidade
{
    /// <summary>
    /// Inicializa uma nova instância da classe <see cref="ActPesquisaCidade"/>.
    /// </summary>
    public ActPesquisaCidade()
        : base(typeof(IMetadadoCidade), "11")
    {
        // Order of registration is the order filters are added. "= ?" matches the code exactly.
        this.AdicioneObjetoPesquisa(new ObjetoPesquisaFiltro("8", EPropriedadeCidade.Codigo, "= ?", true));
        // "LIKE '?%'" matches names that begin with the typed text, so an empty value would match
        // every name.
        this.AdicioneObjetoPesquisa(new ObjetoPesquisaFiltro("0", EPropriedadeCidade.Nome, "LIKE '?%'", true));
    }

    /// <summary>
    /// Obtém o tipo da fachada utilizado na pesquisa.
    /// </summary>
    public override Type FachadaPesquisa
    {
        // Same generic search facade as the company search.
        get { return typeof(IFachadaPesquisa); }
    }
}
