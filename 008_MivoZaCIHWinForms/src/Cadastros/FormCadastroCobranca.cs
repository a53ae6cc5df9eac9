/*
 * Base form for the collection registration screens. A subclass constructor calls CriarTela, adds
 * its fields with AdicionarCampo or AdicionarCampoCodigo, sets TipoCadastro, Controlador,
 * TipoChamada and Entidade, and ends with IniciarTela, which needs the buttons that CriarTela
 * made. The button handlers then move the screen between viewing and editing. Inserir and Alterar
 * set the private inclusao flag that Salvar reads to choose Criar or Editar on the controller, and
 * AtualizarBotoes keeps the buttons in step with the mode and with Entidade. The five virtual
 * methods are where each screen reads, writes, checks and locks its own fields.
 */
using GalraRex.CIH_WinForms.Cadastros;
using GalraRex.DominioProblema.Consultas;
using MivoZa.CIH_WinForms.Consultas;
using MivoZa.Controle.Cadastros;
using SabreFramework.DominioProblema;
using SabreFramework.Utilitarios;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MivoZa.CIH_WinForms.Cadastros
{
    /// <summary>
    /// Base das telas de cadastro: os oito botões (F1 Pesquisar, F2 Inserir, F3 Alterar, F4 Excluir,
    /// F5 Cancelar, F6 Salvar, F7 Imprimir, F8 Sair) e o fluxo de pesquisa, inclusão, alteração e
    /// exclusão pelo controlador; cada tela dá seus campos (AtivarEdicaoCampos, LimparCampos,
    /// VerificarCampos, ObterObjetoTela, PreencherTela).
    /// </summary>
    public class FormCadastroCobranca : MetroFramework.Forms.MetroForm
    {
        protected TextBox txtCodigo;
        protected Button bPesquisar;
        protected Button bInserir;
        protected Button bAlterar;
        protected Button bExcluir;
        protected Button bCancelar;
        protected Button bSalvar;
        protected Button bImprimir;
        protected Button bSair;
        protected Label lblF1;
        protected Label lblF2;
        protected Label lblF3;
        protected Label lblF4;
        protected Label lblF5;
        protected Label lblF6;
        protected Label lblF7;
        protected Label lblF8;

        /// <summary>
        /// Set to true by Inserir and false by Alterar; Salvar reads it to choose Criar or Editar.
        /// </summary>
        private bool inclusao;
        /// <summary>
        /// Top of the next field row in pixels; AdicionarCampo advances it.
        /// </summary>
        private int proximaLinha = 20;

        /// <summary>Cadastro da tela (o da consulta do botão Pesquisar).</summary>
        public ETipoCadastro TipoCadastro { get; set; }

        /// <summary>
        /// Set by the subclass constructor; Excluir, Salvar and CarregarRegistro call it, so it
        /// must be set before any button is used.
        /// </summary>
        public ControladorCadastro Controlador { get; set; }

        public ETipoChamadaCadastro TipoChamada { get; set; }

        /// <summary>O registro mostrado na tela; null quando não há.</summary>
        public object Entidade { get; set; }

        #region Fluxo do cadastro

        /// <summary>
        /// Prepara a tela: limpa os campos, mostra a Entidade recebida e deixa os campos fechados
        /// para edição.
        /// </summary>
        protected void IniciarTela()
        {
            // KeyPreview lets the form see F1 to F8 before the focused control does.
            KeyPreview = true;
            // Subscribed here, so calling IniciarTela a second time would run TeclaFuncao twice
            // for each key.
            KeyDown += TeclaFuncao;
            LimparCampos();
            if (Entidade != null)
                PreencherTela(Entidade);
            // Starts locked in view mode whether or not an entity was given.
            AtivarEdicaoCampos(false);
            AtualizarBotoes(false);
        }

        protected void Pesquisar(object sender, EventArgs e)
        {
            // The consultation lists records of this screen's TipoCadastro; a returned code of 0
            // means it was closed without a choice.
            FormConsultaCadastrosCobranca consulta = new FormConsultaCadastrosCobranca(TipoCadastro);
            consulta.ShowDialog(this);
            long codigo = consulta.CodigoSelecionado;
            consulta.Dispose();

            if (codigo != 0)
                CarregarRegistro(codigo);
        }

        protected void Inserir(object sender, EventArgs e)
        {
            inclusao = true;
            // Entidade is cleared so that Cancelar restores an empty screen and Alterar and
            // Excluir stay off until a record is loaded.
            Entidade = null;
            LimparCampos();
            AtivarEdicaoCampos(true);
            AtualizarBotoes(true);
        }

        protected void Alterar(object sender, EventArgs e)
        {
            if (Entidade == null)
            {
                UtilitarioMensagens.MostrarMensagemAlerta(this, "Nenhum registro selecionado!");
                return;
            }
            inclusao = false;
            AtivarEdicaoCampos(true);
            AtualizarBotoes(true);
        }

        protected void Excluir(object sender, EventArgs e)
        {
            if (Entidade == null)
            {
                UtilitarioMensagens.MostrarMensagemAlerta(this, "Nenhum registro selecionado!");
                return;
            }
            // txtCodigo holds the code of the loaded Entidade, written by PreencherTela, so the
            // parse below reads that record's code.
            if (!UtilitarioMensagens.MostrarQuestionamento(this, "Exclusão", "Confirma a exclusão do registro " + txtCodigo.Text + "?"))
                return;

            // On failure the screen keeps the record and its buttons.
            Retorno retorno = Controlador.Destruir(long.Parse(txtCodigo.Text));
            if (!retorno.Status)
            {
                UtilitarioMensagens.MostrarMensagemErro(this, retorno.Mensagem);
                return;
            }
            Entidade = null;
            LimparCampos();
            AtualizarBotoes(false);
            UtilitarioMensagens.MostrarMensagemInformativa(this, "Registro excluído com sucesso!");
        }

        protected void Cancelar(object sender, EventArgs e)
        {
            // Drops any edits by clearing and refilling from Entidade; after Inserir, Entidade is
            // null and the screen stays empty.
            AtivarEdicaoCampos(false);
            LimparCampos();
            if (Entidade != null)
                PreencherTela(Entidade);
            AtualizarBotoes(false);
        }

        /// <summary>
        /// Verifica os campos (a mensagem da tela recusa o que faltar), grava a inclusão ou a
        /// alteração e mostra o registro alterado (após uma inclusão, a tela fica limpa).
        /// </summary>
        protected void Salvar(object sender, EventArgs e)
        {
            // VerificarCampos runs before ObterObjetoTela, whose parses rely on the checks done
            // here.
            Retorno verificacao = VerificarCampos();
            if (!verificacao.Status)
            {
                UtilitarioMensagens.MostrarMensagemAlerta(this, verificacao.Mensagem);
                return;
            }

            object objeto = ObterObjetoTela();
            // On failure the fields stay open, so the user can correct them and save again.
            Retorno retorno = inclusao ? Controlador.Criar(objeto) : Controlador.Editar(objeto);
            if (!retorno.Status)
            {
                UtilitarioMensagens.MostrarMensagemErro(this, retorno.Mensagem);
                return;
            }

            AtivarEdicaoCampos(false);
            // After an insert txtCodigo is still empty (read-only and cleared by Inserir), so the
            // new record is not reloaded by code; after an edit the record is read back from the
            // controller, so the screen shows what was stored.
            if (inclusao)
            {
                Entidade = null;
                LimparCampos();
                AtualizarBotoes(false);
            }
            else
                CarregarRegistro(long.Parse(txtCodigo.Text));
            UtilitarioMensagens.MostrarMensagemInformativa(this, "Registro salvo com sucesso!");
        }

        protected void Sair(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Mostra o registro do código.
        /// </summary>
        protected void CarregarRegistro(long codigo)
        {
            // A null result leaves Entidade and the screen as they were.
            object entidade = Controlador.Obter(codigo);
            if (entidade == null)
            {
                UtilitarioMensagens.MostrarMensagemAlerta(this, "Registro não encontrado!");
                return;
            }
            Entidade = entidade;
            // Clearing first matters because PreencherTela may skip a field with a null reference
            // or append grid rows.
            LimparCampos();
            PreencherTela(entidade);
            AtualizarBotoes(false);
        }

        private void AtualizarBotoes(bool edicao)
        {
            bPesquisar.Enabled = !edicao;
            bInserir.Enabled = !edicao;
            // Alterar and Excluir need view mode and a loaded record; Imprimir is never enabled
            // and has no Click handler.
            bAlterar.Enabled = !edicao && Entidade != null;
            bExcluir.Enabled = !edicao && Entidade != null;
            bCancelar.Enabled = edicao;
            bSalvar.Enabled = edicao;
            bImprimir.Enabled = false;
        }

        private void TeclaFuncao(object sender, KeyEventArgs e)
        {
            Button[] botoes = { bPesquisar, bInserir, bAlterar, bExcluir, bCancelar, bSalvar, bImprimir, bSair };
            // F1 to F8 have consecutive Keys values, so F1 gives 0 and F8 gives 7; for example, F6
            // gives 5, which is bSalvar. Any other key falls outside 0 to 7, and a key whose
            // button is disabled is left unhandled.
            int indice = e.KeyCode - Keys.F1;
            if (indice >= 0 && indice < botoes.Length && botoes[indice].Enabled)
            {
                // Handled stops the key from reaching the focused control once the button acts.
                e.Handled = true;
                botoes[indice].PerformClick();
            }
        }

        #endregion

        #region Campos de cada tela

        /// <summary>
        /// Overrides enable or lock the screen's own fields; the buttons are handled by
        /// AtualizarBotoes.
        /// </summary>
        protected virtual void AtivarEdicaoCampos(bool ativar)
        {
        }

        protected virtual void LimparCampos()
        {
        }

        /// <summary>
        /// The base accepts everything; a screen returns false with the message that Salvar shows.
        /// </summary>
        protected virtual Retorno VerificarCampos()
        {
            return new Retorno(true);
        }

        /// <summary>
        /// Builds a new entity from the fields, which Salvar passes to Criar or Editar.
        /// </summary>
        protected virtual object ObterObjetoTela()
        {
            return null;
        }

        /// <summary>
        /// Receives the object from Controlador.Obter or from the constructor; every caller clears
        /// the fields first.
        /// </summary>
        protected virtual void PreencherTela(object entidade)
        {
        }

        #endregion

        #region Montagem das telas simples

        /// <summary>
        /// Monta a tela simples: título, o código (só leitura) e os oito botões no rodapé; os campos
        /// vêm depois, com AdicionarCampo.
        /// </summary>
        protected void CriarTela(string titulo)
        {
            Text = titulo;
            Resizable = false;
            StartPosition = FormStartPosition.CenterScreen;
            Font = new Font("Tahoma", 9F);

            // The code box is read-only: only PreencherTela fills it, and it stays empty for a new
            // record.
            txtCodigo = AdicionarCampo("Código", new TextBox { Name = "txtCodigo", ReadOnly = true }, 100);

            // Height 58 fits the 32-pixel buttons starting at y 4 and the F-key labels from y 38
            // to 54.
            Panel painel = new Panel { Dock = DockStyle.Bottom, Height = 58 };
            string[] nomes = { "Pesquisar", "Inserir", "Alterar", "Excluir", "Cancelar", "Salvar", "Imprimir", "Sair" };
            // Imprimir has null here, so no Click handler is attached to it.
            EventHandler[] acoes = { Pesquisar, Inserir, Alterar, Excluir, Cancelar, Salvar, null, Sair };
            Button[] botoes = new Button[8];
            Label[] rotulos = new Label[8];
            for (int i = 0; i < 8; i++)
            {
                // Columns are 86 pixels apart and buttons are 82 wide, so button i starts at x 8 +
                // 86i: 8, 94, 180 and so on.
                botoes[i] = new Button { Name = "b" + nomes[i], Text = nomes[i], Location = new Point(8 + i * 86, 4), Size = new Size(82, 32) };
                if (acoes[i] != null)
                    botoes[i].Click += acoes[i];
                rotulos[i] = new Label { Text = "F" + (i + 1), Location = new Point(8 + i * 86, 38), Size = new Size(82, 16), TextAlign = ContentAlignment.MiddleCenter };
                painel.Controls.Add(botoes[i]);
                painel.Controls.Add(rotulos[i]);
            }
            bPesquisar = botoes[0]; bInserir = botoes[1]; bAlterar = botoes[2]; bExcluir = botoes[3];
            bCancelar = botoes[4]; bSalvar = botoes[5]; bImprimir = botoes[6]; bSair = botoes[7];
            lblF1 = rotulos[0]; lblF2 = rotulos[1]; lblF3 = rotulos[2]; lblF4 = rotulos[3];
            lblF5 = rotulos[4]; lblF6 = rotulos[5]; lblF7 = rotulos[6]; lblF8 = rotulos[7];
            Controls.Add(painel);
            // Width 8 + 8 × 86 = 696 fits the eight buttons; the height grows as AdicionarCampo
            // adds rows.
            ClientSize = new Size(8 + 8 * 86, 120);
        }

        /// <summary>
        /// Põe um campo com seu rótulo na próxima linha da tela.
        /// </summary>
        protected T AdicionarCampo<T>(string rotulo, T controle, int largura = 300, int altura = 0) where T : Control
        {
            // Labels start at x 12 and sit 3 pixels below the top of their row; controls start at
            // x 190.
            Controls.Add(new Label { Text = rotulo, Location = new Point(12, proximaLinha + 3), AutoSize = true });
            controle.Location = new Point(190, proximaLinha);
            controle.Width = largura;
            if (altura > 0)
                controle.Height = altura;
            Controls.Add(controle);
            // A row takes the control's height, but at least 22, plus 8 of spacing: a 160-pixel
            // grid advances 168, and a control up to 22 high advances 30.
            proximaLinha += Math.Max(controle.Height, 22) + 8;
            // The extra 70 pixels leave room for the 58-pixel button panel docked at the bottom.
            ClientSize = new Size(ClientSize.Width, proximaLinha + 70);
            return controle;
        }

        /// <summary>
        /// Põe um campo de código de outro cadastro, com a descrição ao lado: Enter com o código
        /// vazio abre a consulta do cadastro; com um código, mostra a descrição do registro.
        /// </summary>
        protected CampoCodigo AdicionarCampoCodigo(string rotulo, ETipoCadastro? tipoConsulta, Func<long, string> obterDescricao)
        {
            CampoCodigo campo = new CampoCodigo(this, tipoConsulta, obterDescricao);
            // Only the code box takes a row; the description is placed beside it without moving
            // proximaLinha.
            AdicionarCampo(rotulo, campo.Codigo, 100);
            // The code box ends at x 290 (190 + 100), so the description starts 6 pixels to its
            // right.
            campo.Descricao.Location = new Point(296, campo.Codigo.Top);
            Controls.Add(campo.Descricao);
            return campo;
        }

        #endregion
    }
}
