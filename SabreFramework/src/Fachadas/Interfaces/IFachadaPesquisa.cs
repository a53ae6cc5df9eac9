using System.Data;
using SabreFramework.Apresentacao.Pesquisa;
using SabreFramework.Distribuicao.Interfaces;

namespace SabreFramework.Fachadas.Interfaces
{
    /// <summary>The generic search facade named by the search actions.</summary>
    public interface IFachadaPesquisa : IObjetoRemoto
    {
        DataTable Pesquise(AcaoPesquisaAbstrata acao, ObjetoPesquisaFiltro filtro, string valor);
    }
}
