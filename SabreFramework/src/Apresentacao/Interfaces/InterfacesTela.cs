using SabreFramework.Enumeradores.Apresentacao;

namespace SabreFramework.Apresentacao.Interfaces
{
    /// <summary>
    /// Marks a screen that a controller is given.
    /// </summary>
    public interface ITela
    {
    }

    /// <summary>
    /// A screen that adds, edits and removes records and so has a state.
    /// </summary>
    public interface ITelaCrud : ITela
    {
        EnumeradorStatusTela StatusAtual { get; set; }
    }

    /// <summary>
    /// A container (the working panel) that holds the state of the screen inside it.
    /// </summary>
    public interface IControladoPorEstados
    {
        EnumeradorStatusTela StatusAtual { get; set; }
    }

    /// <summary>
    /// The operations of the working panel's toolbar.
    /// </summary>
    public interface IOperacoesTela
    {
        void Novo();
        void Editar();
        void Alterar();
        void Excluir();
        void Cancelar();
        void Salvar();
        void Pesquisar();
    }

    public interface IOperacoesBasicas
    {
        void AlterarCondicaoEdicao(bool valor);
        void Imprimir();
    }
}
