/*
 * Lets a user control act as the target of a working panel's toolbar by forwarding each operation
 * to its controller. Because it implements IOperacoesTela, a panel with no Workspace picks it when
 * it is the first such child. Subclasses override the virtual operations to handle them on the
 * screen itself.
 */
using System.Windows.Forms;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Apresentacao.Pesquisa.Interfaces;
using SabreFramework.Apresentacao.Win.Controles.Agrupadores;

namespace SabreFramework.Apresentacao.Win
{
    /// <summary>
    /// A screen placed in a working panel: the panel's toolbar operations go to the screen's
    /// controller unless the screen overrides them.
    /// </summary>
    public class SbControleOperacoesBasicas : UserControl, IOperacoesTela, IOperacoesBasicas
    {
        /// <summary>
        /// While this is null, every operation returns without doing anything, so toolbar clicks
        /// are silently ignored.
        /// </summary>
        public IControladorAbstratoApresentacao Controlador { get; set; }

        public SbPainelDeTrabalho PainelBase { get; set; }

        public bool Bloqueavel { get; set; }

        /// <summary>
        /// Setting it to false also disables all child controls, as Enabled does in WinForms.
        /// </summary>
        public bool Habilitado { get { return Enabled; } set { Enabled = value; } }

        public virtual void Novo() { if (Controlador != null) Controlador.Novo(); }
        public virtual void Editar() { if (Controlador != null) Controlador.Editar(); }
        public virtual void Alterar() { if (Controlador != null) Controlador.Alterar(); }
        public virtual void Excluir() { if (Controlador != null) Controlador.Excluir(); }
        public virtual void Cancelar() { if (Controlador != null) Controlador.Cancelar(); }
        public virtual void Salvar() { if (Controlador != null) Controlador.Salvar(); }
        public virtual void Pesquisar() { if (Controlador != null) Controlador.Pesquisar(); }
        public virtual void AlterarCondicaoEdicao(bool valor) { if (Controlador != null) Controlador.AlterarCondicaoEdicao(valor); }
        public virtual void Imprimir() { if (Controlador != null) Controlador.Imprimir(); }
    }
}
