/*
 * Abstract base for list screens: a header with an optional configuration code and a date period,
 * a grid, and a footer with an action button and an exit button, also driven by F1, F2 and F3.
 * Subclasses supply ObterRegistros and ObterLinha, and may override Executar. Pesquisar refills
 * the grid with each record from ObterRegistros and its visible cells from ObterLinha.
 * ExecutarAcao gathers the records whose check cell is ticked, passes them to Executar, reports
 * the outcome and searches again on success. The configuration is looked up through the callback
 * handed to CampoCodigo and kept in Configuracao, which subclasses cast to the concrete type they
 * expect.
 */
using GalraRex.DominioProblema.Consultas;
using MivoZa.Controle.Movimentações;
using MivoZa.DominioProblema.Entidades;
using SabreFramework.DominioProblema;
using SabreFramework.Utilitarios;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MivoZa.CIH_WinForms.Movimentações
{
    /// <summary>
    /// Base das telas de movimentação em lista: a configuração (boleto ou pagamento), o período,
    /// a lista do que a tela pesquisa (F1) com a coluna de seleção, e a ação da tela (F2) sobre os
    /// registros marcados.
    /// </summary>
    public abstract class FormListaCobranca : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Shared with the subclasses, which run their queries and actions through it;
        /// ObterConfiguracao uses it too.
        /// </summary>
        protected readonly ControladorCobranca Controlador = new ControladorCobranca();
        /// <summary>
        /// Null means the screen has no configuration: the code field and its label are hidden and
        /// Pesquisar skips the configuration check.
        /// </summary>
        private readonly ETipoCadastro? tipoConfiguracao;
        private readonly CampoCodigo campoConfiguracao;
        private readonly DateTimePicker dtpDataInicial;
        private readonly DateTimePicker dtpDataFinal;
        private readonly DataGridView gridRegistros;
        private readonly Button bAcao;

        /// <summary>A configuração escolhida (ConfiguracaoBoleto ou ConfiguracaoPagamento); null quando não há.</summary>
        protected object Configuracao { get; private set; }

        /// <summary>
        /// Both dates drop the time part, so subclasses receive whole days.
        /// </summary>
        protected DateTime DataInicial { get { return dtpDataInicial.Value.Date; } }
        protected DateTime DataFinal { get { return dtpDataFinal.Value.Date; } }

        protected FormListaCobranca(string titulo, ETipoCadastro? tipoConfiguracao, string acao, params string[] colunas)
        {
            this.tipoConfiguracao = tipoConfiguracao;
            Text = titulo;
            ClientSize = new Size(820, 480);
            StartPosition = FormStartPosition.CenterScreen;
            // KeyPreview lets the form receive F1 to F3 before the focused control does, which the
            // KeyDown handler below depends on.
            KeyPreview = true;

            Panel topo = new Panel { Dock = DockStyle.Top, Height = 64 };
            // CampoCodigo is given ObterConfiguracao as its lookup for a typed code.
            campoConfiguracao = new CampoCodigo(this, tipoConfiguracao, ObterConfiguracao);
            campoConfiguracao.Codigo.Name = "txtCodigoConfiguracao";
            campoConfiguracao.Codigo.Location = new Point(110, 8);
            campoConfiguracao.Codigo.Width = 80;
            campoConfiguracao.Descricao.Location = new Point(196, 8);
            // The chained assignment shows or hides both the code box and the description box
            // together.
            campoConfiguracao.Codigo.Visible = campoConfiguracao.Descricao.Visible = tipoConfiguracao.HasValue;
            // The default period runs from 30 days before today to 30 days after, a 61-day window.
            dtpDataInicial = new DateTimePicker { Name = "dtpDataInicial", Format = DateTimePickerFormat.Short, Location = new Point(110, 36), Width = 110, Value = DateTime.Today.AddDays(-30) };
            dtpDataFinal = new DateTimePicker { Name = "dtpDataFinal", Format = DateTimePickerFormat.Short, Location = new Point(250, 36), Width = 110, Value = DateTime.Today.AddDays(30) };
            Button bPesquisar = new Button { Name = "bPesquisar", Text = "Pesquisar (F1)", Location = new Point(380, 34), Width = 120 };
            bPesquisar.Click += (s, e) => Pesquisar();
            topo.Controls.AddRange(new Control[]
            {
                new Label { Text = "Configuração", Location = new Point(8, 11), AutoSize = true, Visible = tipoConfiguracao.HasValue },
                campoConfiguracao.Codigo, campoConfiguracao.Descricao,
                new Label { Text = "Período", Location = new Point(8, 39), AutoSize = true }, dtpDataInicial,
                new Label { Text = "a", Location = new Point(230, 39), AutoSize = true }, dtpDataFinal, bPesquisar
            });

            gridRegistros = new DataGridView { Name = "gridRegistros", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            // Hidden column 0 holds the record object itself, so the action gets the original
            // objects back rather than the displayed text.
            gridRegistros.Columns.Add(new DataGridViewTextBoxColumn { Name = "Objeto", Visible = false });
            // Column 1 is the check column, hidden when acao is null, which makes the screen a
            // plain list.
            gridRegistros.Columns.Add(new DataGridViewCheckBoxColumn { Name = "X", HeaderText = "", Width = 30, Visible = acao != null });
            // The remaining columns follow colunas in order and must match the order of the values
            // returned by ObterLinha.
            foreach (string coluna in colunas)
                gridRegistros.Columns.Add(new DataGridViewTextBoxColumn { Name = coluna, HeaderText = coluna, ReadOnly = true });

            Panel rodape = new Panel { Dock = DockStyle.Bottom, Height = 44 };
            // With acao null the button is hidden, and the KeyDown handler then ignores F2 because
            // it tests Visible.
            bAcao = new Button { Name = "bAcao", Text = acao + " (F2)", Location = new Point(8, 6), Size = new Size(160, 32), Visible = acao != null };
            bAcao.Click += (s, e) => ExecutarAcao();
            Button bSair = new Button { Name = "bSair", Text = "Sair (F3)", Location = new Point(176, 6), Size = new Size(100, 32) };
            bSair.Click += (s, e) => Close();
            rodape.Controls.Add(bAcao);
            rodape.Controls.Add(bSair);

            // The Fill grid is added before the docked panels. WinForms docks in reverse z-order,
            // so the top and bottom panels take their space first and the grid fills what remains.
            Controls.Add(gridRegistros);
            Controls.Add(topo);
            Controls.Add(rodape);

            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.F1) bPesquisar.PerformClick();
                else if (e.KeyCode == Keys.F2 && bAcao.Visible) bAcao.PerformClick();
                else if (e.KeyCode == Keys.F3) bSair.PerformClick();
            };
        }

        /// <summary>O que a tela lista (a configuração e o período já escolhidos).</summary>
        protected abstract IEnumerable<object> ObterRegistros();

        /// <summary>Os valores das colunas de um registro.</summary>
        protected abstract object[] ObterLinha(object registro);

        /// <summary>A ação da tela sobre os registros marcados.</summary>
        protected virtual Retorno Executar(List<object> selecionados)
        {
            // The default reports success without doing anything; a screen without an action
            // cannot reach it because its button is hidden.
            return new Retorno(true);
        }

        /// <summary>
        /// Carrega a configuração ativa do código; a descrição dela, ou null quando não há.
        /// </summary>
        private string ObterConfiguracao(long codigo)
        {
            // Any value other than ConfiguraçãoPagamento, including ConfiguracaoBoleto, goes to
            // the boleto branch.
            if (tipoConfiguracao == ETipoCadastro.ConfiguraçãoPagamento)
            {
                ConfiguracaoPagamento configuracao = Controlador.ObterConfiguracaoPagamento(codigo);
                // An inactive configuration counts as missing. Configuracao is overwritten on
                // every lookup, so a failed lookup also clears an earlier choice.
                Configuracao = configuracao != null && !configuracao.Inativar ? configuracao : null;
                return Configuracao == null ? null : configuracao.Descricao;
            }
            else
            {
                ConfiguracaoBoleto configuracao = Controlador.ObterConfiguracaoBoleto(codigo);
                Configuracao = configuracao != null && !configuracao.Inativar ? configuracao : null;
                return Configuracao == null ? null : configuracao.Descricao;
            }
        }

        protected void Pesquisar()
        {
            // Both checks apply: Configuracao must be set and the description box must not be
            // empty.
            if (tipoConfiguracao.HasValue && (Configuracao == null || campoConfiguracao.Descricao.Text == ""))
            {
                UtilitarioMensagens.MostrarMensagemAlerta(this, "A configuração deve ser informada!");
                return;
            }
            // The grid is cleared before querying, so an empty result leaves an empty grid and
            // earlier ticks are lost.
            gridRegistros.Rows.Clear();
            foreach (object registro in ObterRegistros())
            {
                // Row values follow the column order: the record for the hidden Objeto column,
                // false for the check column, then the display values.
                List<object> valores = new List<object> { registro, false };
                valores.AddRange(ObterLinha(registro));
                gridRegistros.Rows.Add(valores.ToArray());
            }
        }

        private void ExecutarAcao()
        {
            // Convert.ToBoolean turns a null cell value into false, so only rows actually ticked
            // are taken.
            List<object> selecionados = gridRegistros.Rows.Cast<DataGridViewRow>()
                .Where(l => Convert.ToBoolean(l.Cells["X"].Value)).Select(l => l.Cells["Objeto"].Value).ToList();
            if (selecionados.Count == 0)
            {
                UtilitarioMensagens.MostrarMensagemAlerta(this, "Nenhum registro selecionado!");
                return;
            }

            // The Retorno from Executar decides the outcome; on failure its Mensagem is shown and
            // the grid is left untouched.
            Retorno retorno = Executar(selecionados);
            if (!retorno.Status)
            {
                UtilitarioMensagens.MostrarMensagemErro(this, retorno.Mensagem);
                return;
            }
            UtilitarioMensagens.MostrarMensagemInformativa(this, "Operação concluída com sucesso!");
            // Searching again reloads the rows from ObterRegistros and clears all ticks.
            Pesquisar();
        }
    }
}
