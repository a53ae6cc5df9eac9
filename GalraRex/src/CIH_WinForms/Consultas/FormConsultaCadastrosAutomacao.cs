/*
 * Runs a modal lookup of a register. The text box or the Pesquisar button runs ObterRegistros with
 * the typed text and fills a two-column grid. Selecionar stores the current row's code and closes
 * the form. ObterRegistros picks a mapper and a searched column by TipoCadastro and reduces each
 * record to code and label; subclasses can override it to add registers. Callers read
 * CodigoSelecionado after the form closes.
 */
using GalraRex.DominioProblema.Consultas;
using GalraRex.FachadaPersistencia.Mapeadores;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GalraRex.CIH_WinForms.Consultas
{
    /// <summary>
    /// Consulta rápida de um cadastro: pesquisa pela descrição, lista código e descrição, e o
    /// registro escolhido (duplo clique, Enter ou Selecionar) fica em CodigoSelecionado (0 quando
    /// a tela é fechada sem escolha).
    /// </summary>
    public class FormConsultaCadastrosAutomacao : Form
    {
        private readonly TextBox txtPesquisa;
        private readonly DataGridView gridRegistros;

        public ETipoCadastro TipoCadastro { get; private set; }
        public long CodigoSelecionado { get; private set; }

        /// <param name="tipoCadastro">Cadastro consultado.</param>
        /// <param name="pesquisarAoAbrir">Lista todos os registros ao abrir; senão, só ao pesquisar.</param>
        public FormConsultaCadastrosAutomacao(ETipoCadastro tipoCadastro, bool pesquisarAoAbrir)
        {
            TipoCadastro = tipoCadastro;
            Text = "Consulta de Cadastros";
            Width = 640;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
            // KeyPreview lets the form's KeyDown see Escape and Enter first, whichever control has
            // focus.
            KeyPreview = true;

            txtPesquisa = new TextBox { Dock = DockStyle.Top, Name = "txtPesquisa" };
            txtPesquisa.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) Pesquisar(); };

            gridRegistros = new DataGridView
            {
                Dock = DockStyle.Fill,
                Name = "gridRegistros",
                ReadOnly = true,
                AllowUserToAddRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            gridRegistros.Columns.Add("Codigo", "Código");
            gridRegistros.Columns.Add("Descricao", "Descrição");
            gridRegistros.CellDoubleClick += (s, e) => Selecionar();

            // With RightToLeft flow, the first button added, Cancelar, sits at the right edge and
            // Pesquisar ends up leftmost.
            var painel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var bCancelar = new Button { Name = "bCancelar", Text = "Cancelar" };
            bCancelar.Click += (s, e) => Close();
            var bSelecionar = new Button { Name = "bSelecionar", Text = "Selecionar" };
            bSelecionar.Click += (s, e) => Selecionar();
            var bPesquisar = new Button { Name = "bPesquisar", Text = "Pesquisar" };
            bPesquisar.Click += (s, e) => Pesquisar();
            painel.Controls.AddRange(new Control[] { bCancelar, bSelecionar, bPesquisar });

            // Later-added controls dock first, so adding the grid first lets the top text box and
            // the bottom panel take their edges while the Fill grid gets the rest.
            Controls.Add(gridRegistros);
            Controls.Add(txtPesquisa);
            Controls.Add(painel);

            KeyDown += (s, e) =>
            {
                // Enter selects only when the grid has focus; in the text box the same key runs
                // the search through that box's own handler.
                if (e.KeyCode == Keys.Escape) Close();
                else if (e.KeyCode == Keys.Return && gridRegistros.Focused) Selecionar();
            };

            if (pesquisarAoAbrir)
                Load += (s, e) => Pesquisar();
        }

        /// <summary>
        /// Código e descrição dos registros do cadastro cuja descrição contém o texto.
        /// </summary>
        protected virtual List<KeyValuePair<long, string>> ObterRegistros(string texto)
        {
            switch (TipoCadastro)
            {
                case ETipoCadastro.ConfiguracaoSMTP:
                    // Each case searches its own column: descricao for SMTP configurations,
                    // razao_social for clients.
                    var configuracoes = new MapeadorConfiguracaoSMTP().ObterRegistros(new ConsultaCadastros { Campo = "descricao", Valor = texto });
                    return configuracoes.Registros.Select(c => new KeyValuePair<long, string>(c.Codigo, c.Descricao)).ToList();
                // CLIENTE has the same value as ClienteFornecedor, so it is handled here too.
                case ETipoCadastro.ClienteFornecedor:
                    var clientes = new MapeadorCliente().ObterRegistros(new ConsultaCadastros { Campo = "razao_social", Valor = texto });
                    return clientes.Registros.Select(c => new KeyValuePair<long, string>(c.Codigo, c.RazaoSocial)).ToList();
                // Other registers have no mapper here and give an empty grid unless a subclass
                // overrides this method.
                default:
                    return new List<KeyValuePair<long, string>>();
            }
        }

        /// <summary>
        /// Lista os registros que contêm o texto pesquisado.
        /// </summary>
        public void Pesquisar()
        {
            // Clearing first makes each search replace the previous result instead of adding to
            // it.
            gridRegistros.Rows.Clear();
            foreach (var registro in ObterRegistros(txtPesquisa.Text))
                gridRegistros.Rows.Add(registro.Key, registro.Value);
        }

        private void Selecionar()
        {
            // With an empty grid there is no current row, so the form stays open and
            // CodigoSelecionado keeps its value.
            if (gridRegistros.CurrentRow == null)
                return;
            // Cells[0] is the Codigo column, added first in the constructor.
            CodigoSelecionado = Convert.ToInt64(gridRegistros.CurrentRow.Cells[0].Value);
            Close();
        }
    }
}
