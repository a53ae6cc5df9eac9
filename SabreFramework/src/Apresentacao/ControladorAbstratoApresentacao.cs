/*
 * Base for screen controllers. It stores the screen it was built with and whether it is the
 * default controller, requires each derived controller to implement the seven toolbar operations,
 * and leaves the edit-state, print and progress hooks as empty methods to override.
 */
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Apresentacao.Pesquisa.Interfaces;

namespace SabreFramework.Apresentacao
{
    /// <summary>
    /// Base of the screen controllers: keeps the screen and leaves the toolbar operations to the
    /// controller that derives from it.
    /// </summary>
    public abstract class ControladorAbstratoApresentacao : IControladorAbstratoApresentacao
    {
        /// <summary>
        /// Without the flag, the controller is not the default one.
        /// </summary>
        protected ControladorAbstratoApresentacao(ITela tela) : this(tela, false) { }

        protected ControladorAbstratoApresentacao(ITela tela, bool ehControladorPadrao)
        {
            Tela = tela;
            EhControladorPadrao = ehControladorPadrao;
        }

        /// <summary>
        /// Set only by the constructor, so a controller stays bound to one screen.
        /// </summary>
        public ITela Tela { get; private set; }

        public bool EhControladorPadrao { get; private set; }

        public abstract void Novo();
        public abstract void Editar();
        public abstract void Alterar();
        public abstract void Excluir();
        public abstract void Cancelar();
        public abstract void Salvar();
        public abstract void Pesquisar();

        /// <summary>
        /// These have no effect unless a derived controller overrides them.
        /// </summary>
        public virtual void AlterarCondicaoEdicao(bool valor) { }
        public virtual void Imprimir() { }
        public virtual void AtribuaValorMaximo(int valor) { }
        public virtual void AtualizeContagemAtual(int valor) { }
        public virtual void AtualzeMensagem(string mensagem) { }
    }
}
