namespace DradaRix.PrototipoCriador.Interfaces.Acoes
{
    /// <summary>The company search (CriadorAcoesPesquisa hands it on as AcaoPesquisaAbstrata).</summary>
    public interface IActPesquisaEmpresa
    {
    }

    /// <summary>The city search.</summary>
    public interface IActPesquisaCidade
    {
    }
}
