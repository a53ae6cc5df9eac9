using System;
using System.Linq;
using System.Windows.Forms;
using SabreFramework.Apresentacao.Interfaces;
using SabreFramework.Enumeradores.Apresentacao;

namespace SabreFramework.Apresentacao.Win.Controles.Agrupadores
{
    /// <summary>
    /// The working panel: a toolbar (new, edit, save, delete, cancel, search) over the screen it
    /// holds. Each button runs the operation on the Workspace (or, when none is given, on the first
    /// child that has the operations) and moves the panel's state; while a record is only being
    /// viewed the Bloqueavel group boxes inside are locked.
    /// </summary>
    public class SbPainelDeTrabalho : UserControl, IControladoPorEstados
    {
        private readonly ToolStrip _toolStripBase;
        private EnumeradorStatusTela _statusAtual;

        public SbPainelDeTrabalho()
        {
            _toolStripBase = new ToolStrip { Name = "_toolStripBase", Dock = DockStyle.Top };
            BtnAdicionar = Botao("Novo", t => { t.Novo(); AlterarStatus(EnumeradorStatusTela.Insercao); });
            Botao("Alterar", t => { t.Alterar(); AlterarStatus(EnumeradorStatusTela.Edicao); });
            BtnSalvar = Botao("Salvar", t => { t.Salvar(); AlterarStatus(EnumeradorStatusTela.Observacao); });
            BtnExcluir = Botao("Excluir", t => t.Excluir());
            Botao("Cancelar", t => { t.Cancelar(); AlterarStatus(EnumeradorStatusTela.Observacao); });
            BtnPesquisar = Botao("Pesquisar", t => t.Pesquisar());
            Controls.Add(_toolStripBase);
        }

        public ToolStrip ToolStripBase { get { return _toolStripBase; } }

        public ToolStripButton BtnAdicionar { get; private set; }
        public ToolStripButton BtnSalvar { get; private set; }
        public ToolStripButton BtnExcluir { get; private set; }
        public ToolStripButton BtnPesquisar { get; private set; }

        /// <summary>The screen the toolbar works on.</summary>
        public Control Workspace { get; set; }

        public string ID { get; set; }
        public string Nome { get; set; }
        public bool Marcado { get; set; }
        public bool Bloqueavel { get; set; }
        public bool Limpavel { get; set; }
        public string Valor { get { return Text; } set { Text = value; } }
        public int ValorInteiro { get; set; }
        public object ValorObjeto { get; set; }

        public EnumeradorStatusTela StatusAtual
        {
            get { return _statusAtual; }
            set { AlterarStatus(value); }
        }

        public void StatusObservacao()
        {
            AlterarStatus(EnumeradorStatusTela.Observacao);
        }

        public void AlterarStatus(EnumeradorStatusTela status)
        {
            _statusAtual = status;
            if (status != EnumeradorStatusTela.Neutro)
                Bloqueie(this, status == EnumeradorStatusTela.Observacao);
        }

        private static void Bloqueie(Control pai, bool bloquear)
        {
            foreach (Control controle in pai.Controls)
            {
                var grupo = controle as SbGroupBox;
                if (grupo != null && grupo.Bloqueavel)
                    grupo.Enabled = !bloquear;
                Bloqueie(controle, bloquear);
            }
        }

        private IOperacoesTela Alvo
        {
            get { return (Workspace ?? Controls.Cast<Control>().FirstOrDefault(c => c is IOperacoesTela)) as IOperacoesTela; }
        }

        private ToolStripButton Botao(string texto, Action<IOperacoesTela> operacao)
        {
            var botao = new ToolStripButton(texto) { Name = "btn" + texto, DisplayStyle = ToolStripItemDisplayStyle.Text };
            botao.Click += (s, e) =>
            {
                if (Alvo != null)
                    operacao(Alvo);
            };
            _toolStripBase.Items.Add(botao);
            return botao;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The toolbar is docked first, so the screen fills what is left under it.
            if (e.Control != _toolStripBase)
                _toolStripBase.SendToBack();
        }
    }
}
