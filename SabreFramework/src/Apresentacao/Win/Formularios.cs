using System.Windows.Forms;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Apresentacao.Pesquisa.Interfaces;
using SabreFramework.Apresentacao.Win.Controles.Agrupadores;

namespace SabreFramework.Apresentacao.Win
{
    /// <summary>
    /// Base of the framework's windows.
    /// </summary>
    public class FormBaseWin : Form
    {
    }

    /// <summary>
    /// A window for a record: a working panel (_pnlTrabalho) whose toolbar works on this window,
    /// and under it the area (_pnlWorkspace) that holds the screen's fields. The operations go to
    /// the controller.
    /// </summary>
    public class FormCrudWin : FormBaseWin, IOperacoesTela, IOperacoesBasicas
    {
        protected SbPainelDeTrabalho _pnlTrabalho;
        protected Panel _pnlWorkspace;

        public FormCrudWin()
        {
            _pnlTrabalho = new SbPainelDeTrabalho { Name = "_pnlTrabalho", Dock = DockStyle.Fill };
            _pnlWorkspace = new Panel { Name = "_pnlWorkspace", Dock = DockStyle.Fill };
            _pnlTrabalho.Controls.Add(_pnlWorkspace);
            _pnlTrabalho.Workspace = this;
            Controls.Add(_pnlTrabalho);
        }

        public SbPainelDeTrabalho PnlTrabalho { get { return _pnlTrabalho; } }

        public IControladorAbstratoApresentacao Controlador { get; set; }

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

    /// <summary>
    /// Base of the framework's user controls; AdicioneEvento runs a treatment when the user leaves
    /// the given control for another control of the window (Leave, not LostFocus, which a message
    /// box or another window taking the focus fires too).
    /// </summary>
    public class SbUserControl : UserControl
    {
        protected void AdicioneEvento(Control controle, MethodInvoker tratamento)
        {
            controle.Leave += (s, e) => tratamento();
        }
    }

    /// <summary>
    /// Asks the user for one line of text; Resultado holds what was typed.
    /// </summary>
    public class PopupPrompt : FormBaseWin
    {
        private readonly TextBox _texto;

        public PopupPrompt(string mensagem, string titulo)
        {
            Text = titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(320, 90);
            _texto = new TextBox { Name = "txtResultado", Left = 10, Top = 30, Width = 300 };
            var botao = new Button { Name = "btnOk", Text = "OK", Left = 235, Top = 58, DialogResult = DialogResult.OK };
            Controls.Add(new Label { Text = mensagem, Left = 10, Top = 8, Width = 300 });
            Controls.Add(_texto);
            Controls.Add(botao);
            AcceptButton = botao;
        }

        public string Resultado { get { return _texto.Text; } }
    }
}
