/*
 * Builds a fixed-size dialog in code that shows the totals of a batch of settlements or discounts
 * and collects the data needed to close it. The constructor lays the fields out from top to bottom
 * through Campo, which moves the shared linha cursor down, so the buttons end up below the last
 * field. Confirmar validates the cash code and, only for a discount, the bearer, then fills
 * BaixaDesconto and closes. Cancelar closes without setting it, so a caller reads BaixaDesconto
 * after the dialog closes and treats null as cancelled.
 */
using GalraRex.DominioProblema.Financeiro;
using MivoZa.DominioProblema.Movimentações;
using SabreFramework.Utilitarios;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MivoZa.CIH_WinForms.Movimentações
{
    /// <summary>
    /// Fechamento de uma baixa ou de um desconto de títulos: mostra os totais e pede a data, o
    /// caixa e o histórico (no desconto, o portador). Confirmado, o fechamento fica em
    /// BaixaDesconto; cancelado, BaixaDesconto fica null.
    /// </summary>
    public class FormFechamentoBaixaDesconto : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Not shown for editing; it is only carried, as received, into the result on confirmation.
        /// </summary>
        private readonly TotaisBaixaDesconto totais;
        /// <summary>
        /// True only when tipo is exactly "Desconto"; any other string, including "Baixa", behaves
        /// as a settlement.
        /// </summary>
        private readonly bool desconto;
        private readonly DateTimePicker dtpDataBaixa;
        private readonly ComboBox cboTipoCaixa;
        private readonly TextBox txtCodigoCaixa;
        private readonly TextBox txtCodigoPortador;
        private readonly TextBox txtNomePortador;
        private readonly TextBox txtHistorico;
        /// <summary>
        /// Vertical layout cursor in pixels, starting 16 from the top; each Campo call moves it
        /// down 24.
        /// </summary>
        private int linha = 16;

        public BaixaDescontoTitulos BaixaDesconto { get; private set; }

        /// <param name="tipo">"Baixa" ou "Desconto".</param>
        public FormFechamentoBaixaDesconto(string tipo, TotaisBaixaDesconto totais)
        {
            this.totais = totais;
            desconto = tipo == "Desconto";
            Text = "Fechamento - " + tipo;
            Resizable = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(440, 330);

            Campo("Quantidade de boletos", new Label { Text = totais.QuantidadeBoletos.ToString() });
            // The "0,0.00" format groups thousands and keeps two decimals, so 1234.5 shows as
            // 1,234.50 with the culture's separators.
            Campo("Juros/Multa", new Label { Text = string.Format("{0:0,0.00}", totais.TotalJurosMulta) });
            Campo("Descontos", new Label { Text = string.Format("{0:0,0.00}", totais.TotalDescontos) });
            Campo("Taxas", new Label { Text = string.Format("{0:0,0.00}", totais.TotalTaxas) });
            Campo("Total", new Label { Text = string.Format("{0:0,0.00}", totais.TotalGeral) });
            dtpDataBaixa = Campo("Data", new DateTimePicker { Name = "dtpDataBaixa", Format = DateTimePickerFormat.Short });
            cboTipoCaixa = Campo("Caixa", new ComboBox { Name = "cboTipoCaixa", DropDownStyle = ComboBoxStyle.DropDownList });
            cboTipoCaixa.Items.AddRange(new object[] { "Diário", "Geral" });
            // Index 1 is "Geral", so the general cash is preselected; Confirmar maps index 0 to
            // Diario and any other index to Geral.
            cboTipoCaixa.SelectedIndex = 1;
            txtCodigoCaixa = Campo("Código do caixa", new TextBox { Name = "txtCodigoCaixa", Text = "1" });
            // The bearer boxes are editable only for a discount. In a settlement the code is
            // ignored and stored as 0, but the name text is still copied.
            txtCodigoPortador = Campo("Portador", new TextBox { Name = "txtCodigoPortador", Enabled = desconto });
            txtNomePortador = Campo("Nome do portador", new TextBox { Name = "txtNomePortador", Enabled = desconto });
            txtHistorico = Campo("Histórico", new TextBox { Name = "txtHistorico", Text = (desconto ? "Desconto" : "Baixa") + " de títulos por retorno bancário" });

            // Placed 8 px under the cursor after all eleven fields: 16 + 11 × 24 = 280, so the
            // buttons sit at y 288 and end at 318, inside the 330 px client height.
            Button bConfirmar = new Button { Name = "bConfirmar", Text = "Confirmar", Location = new Point(160, linha + 8), Size = new Size(120, 30) };
            bConfirmar.Click += (s, e) => Confirmar();
            Button bCancelar = new Button { Name = "bCancelar", Text = "Cancelar", Location = new Point(290, linha + 8), Size = new Size(120, 30) };
            // Closing here leaves BaixaDesconto null, which is how the caller tells a
            // cancellation.
            bCancelar.Click += (s, e) => Close();
            Controls.Add(bConfirmar);
            Controls.Add(bCancelar);
        }

        /// <summary>
        /// Puts a caption at x 12, 3 px lower to line up with the control's text, and the control
        /// at x 160 with width 250 on the current row, then advances the row. Returning the control
        /// with its own type lets the constructor keep typed references.
        /// </summary>
        private T Campo<T>(string rotulo, T controle) where T : Control
        {
            Controls.Add(new Label { Text = rotulo, Location = new Point(12, linha + 3), AutoSize = true });
            controle.Location = new Point(160, linha);
            controle.Width = 250;
            Controls.Add(controle);
            linha += 24;
            return controle;
        }

        private void Confirmar()
        {
            // This check guards the long.Parse of the cash code below; when it fails, the dialog
            // stays open.
            if (!UtilitarioNumerico.IsNumeric(txtCodigoCaixa.Text))
            {
                UtilitarioMensagens.MostrarMensagemAlerta(this, "O código do caixa deve ser numérico!");
                return;
            }
            // Only a discount requires a numeric bearer code and a non-empty bearer name.
            if (desconto && (!UtilitarioNumerico.IsNumeric(txtCodigoPortador.Text) || txtNomePortador.Text == ""))
            {
                UtilitarioMensagens.MostrarMensagemAlerta(this, "O portador do desconto deve ser informado!");
                return;
            }

            // Date drops the time part of the picker, so DataBaixa is stored at midnight of the
            // chosen day.
            BaixaDesconto = new BaixaDescontoTitulos
            {
                DataBaixa = dtpDataBaixa.Value.Date,
                TipoCaixa = cboTipoCaixa.SelectedIndex == 0 ? ETipoCaixa.Diario : ETipoCaixa.Geral,
                CodigoCaixa = long.Parse(txtCodigoCaixa.Text),
                CodigoPortador = desconto ? long.Parse(txtCodigoPortador.Text) : 0,
                NomePortador = txtNomePortador.Text,
                Historico = txtHistorico.Text,
                Totais = totais
            };
            Close();
        }
    }
}
