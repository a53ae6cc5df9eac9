using SabreFramework.Apresentacao.Interfaces;

namespace SabreFramework.Apresentacao.Pesquisa.Interfaces
{
    /// <summary>
    /// The controller a screen hands its toolbar operations to; it also reports the progress of
    /// long operations.
    /// </summary>
    public interface IControladorAbstratoApresentacao : IOperacoesTela, IOperacoesBasicas
    {
        void AtribuaValorMaximo(int valor);
        void AtualizeContagemAtual(int valor);
        void AtualzeMensagem(string mensagem);
    }
}
