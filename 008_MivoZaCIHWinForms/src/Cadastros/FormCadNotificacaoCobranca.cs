/*
 * Registration screen for e-mail collection notifications: a header with description, inactive
 * flag, company, document type, boleto configuration or bearer, and e-mail configuration, plus a
 * grid of items that say when and what to send. The constructor builds the fields and the grid
 * columns, and the base class then calls the overrides. VerificarCampos checks the header and
 * every row before ObterObjetoTela parses them, and PreencherTela writes an entity back. Grid
 * cells are read by column name, but PreencherTela adds rows by position, so both depend on the
 * column order set here.
 */
using GalraRex.CIH_WinForms.Cadastros;
using GalraRex.DominioProblema.Consultas;
using GalraRex.DominioProblema.Email;
using MivoZa.Controle.Cadastros;
using MivoZa.DominioProblema.Entidades;
using MivoZa.DominioProblema.Enumeradores;
using SabreFramework.DominioProblema;
using SabreFramework.Utilitarios;
using System;
using System.Windows.Forms;

namespace MivoZa.CIH_WinForms.Cadastros
{
    /// <summary>
    /// Cadastro das notificações de cobrança por e-mail, com seus itens (quando e o que enviar).
    /// </summary>
    public class FormCadNotificacaoCobranca : FormCadastroCobranca
    {
        private readonly TextBox txtDescricao;
        private readonly CheckBox chkInativo;
        private readonly TextBox txtCodigoEmpresa;
        private readonly TextBox txtCodigoTipoDocumento;
        private readonly CampoCodigo campoConfiguracaoBoleto;
        private readonly TextBox txtCodigoPortador;
        private readonly CampoCodigo campoConfiguracaoSMTP;
        private readonly DataGridView gridItens;

        public FormCadNotificacaoCobranca(ETipoChamadaCadastro tipoChamada = ETipoChamadaCadastro.Nenhuma, NotificacaoCobranca entidade = null)
        {
            CriarTela("Cadastro de Notificação de Cobrança");
            Controlador = new ControladorCadNotificacaoCobranca();
            // Typed copy of the controller, captured by both lookup lambdas.
            ControladorCadNotificacaoCobranca controlador = (ControladorCadNotificacaoCobranca)Controlador;
            txtDescricao = AdicionarCampo("Descrição", new TextBox { Name = "txtDescricao" });
            // Width 30 fits the check box alone.
            chkInativo = AdicionarCampo("Inativo", new CheckBox { Name = "chkInativo" }, 30);
            txtCodigoEmpresa = AdicionarCampo("Empresa", new TextBox { Name = "txtCodigoEmpresa" }, 100);
            txtCodigoTipoDocumento = AdicionarCampo("Tipo de Documento", new TextBox { Name = "txtCodigoTipoDocumento" }, 100);
            campoConfiguracaoBoleto = AdicionarCampoCodigo("Configuração de Boleto", ETipoCadastro.ConfiguracaoBoleto, codigo =>
            {
                // A null configuration makes CampoCodigo warn and clear; otherwise its Descricao
                // is shown.
                ConfiguracaoBoleto configuracao = controlador.ObterConfiguracaoBoleto(codigo);
                return configuracao == null ? null : configuracao.Descricao;
            });
            txtCodigoPortador = AdicionarCampo("Portador", new TextBox { Name = "txtCodigoPortador" }, 100);
            campoConfiguracaoSMTP = AdicionarCampoCodigo("Configuração de E-mail", ETipoCadastro.ConfiguracaoSMTP, codigo =>
            {
                ConfiguracaoSMTP configuracao = controlador.ObterConfiguracaoSMTP(codigo);
                return configuracao == null ? null : configuracao.Descricao;
            });

            // AllowUserToAddRows keeps an empty new row at the end, which the loops below skip
            // with IsNewRow. Width 460 and height 160 make this row advance the layout by 168
            // pixels.
            gridItens = AdicionarCampo("Itens", new DataGridView { Name = "gridItens", AllowUserToAddRows = true }, 460, 160);
            // Hidden column holding the stored item code; rows typed by the user leave it null,
            // which ObterObjetoTela turns into 0.
            gridItens.Columns.Add(new DataGridViewTextBoxColumn { Name = "Codigo", Visible = false });
            // The combo items are the enum names, so a cell value is a name: Enum.Parse turns it
            // back into the value, and ToString in PreencherTela produces it again.
            gridItens.Columns.Add(Combo("Tipo", Enum.GetNames(typeof(ETipoNotificacao))));
            gridItens.Columns.Add(new DataGridViewTextBoxColumn { Name = "Dias", HeaderText = "Dias", Width = 50 });
            gridItens.Columns.Add(Combo("Condicao", Enum.GetNames(typeof(ECondicaoNotificacao))));
            gridItens.Columns.Add(Combo("Data", Enum.GetNames(typeof(ETipoDataNotificacao))));
            gridItens.Columns.Add(new DataGridViewTextBoxColumn { Name = "Titulo", HeaderText = "Título do E-mail" });
            gridItens.Columns.Add(new DataGridViewTextBoxColumn { Name = "Corpo", HeaderText = "Corpo do E-mail" });

            TipoCadastro = ETipoCadastro.NotificacaoCobranca;
            TipoChamada = tipoChamada;
            Entidade = entidade;
            IniciarTela();
        }

        /// <summary>
        /// Builds a 90-pixel combo column whose name is also its header, listing the given strings.
        /// </summary>
        private static DataGridViewComboBoxColumn Combo(string nome, string[] valores)
        {
            DataGridViewComboBoxColumn coluna = new DataGridViewComboBoxColumn { Name = nome, HeaderText = nome, Width = 90 };
            coluna.Items.AddRange(valores);
            return coluna;
        }

        protected override void AtivarEdicaoCampos(bool ativar)
        {
            // The two CampoCodigo fields are not Controls, so they are enabled separately below.
            foreach (Control campo in new Control[] { txtDescricao, chkInativo, txtCodigoEmpresa, txtCodigoTipoDocumento, txtCodigoPortador, gridItens })
                campo.Enabled = ativar;
            campoConfiguracaoBoleto.Enabled = ativar;
            campoConfiguracaoSMTP.Enabled = ativar;
            // Focus goes to the description, the first editable field.
            if (ativar)
                txtDescricao.Focus();
        }

        protected override void LimparCampos()
        {
            // Clears the boxes, the flag, both lookup fields and every grid row; PreencherTela
            // adds rows without clearing, so its callers rely on this running first.
            foreach (TextBox campo in new[] { txtCodigo, txtDescricao, txtCodigoEmpresa, txtCodigoTipoDocumento, txtCodigoPortador })
                campo.Text = "";
            chkInativo.Checked = false;
            campoConfiguracaoBoleto.Limpar();
            campoConfiguracaoSMTP.Limpar();
            gridItens.Rows.Clear();
        }

        protected override Retorno VerificarCampos()
        {
            // A boleto configuration counts as given only once its description was looked up; the
            // bearer counts as soon as its box has text.
            bool temConfiguracao = campoConfiguracaoBoleto.Descricao.Text != "";
            bool temPortador = txtCodigoPortador.Text != "";
            if (txtDescricao.Text == "")
                return new Retorno(false, "Descrição deve ser informada!");
            else if (!UtilitarioNumerico.IsNumeric(txtCodigoEmpresa.Text))
                return new Retorno(false, "O código da Empresa deve ser informado!");
            else if (!UtilitarioNumerico.IsNumeric(txtCodigoTipoDocumento.Text))
                return new Retorno(false, "O código do Tipo de documento deve ser informado!");
            else if (temConfiguracao == temPortador)
                return new Retorno(false, "Informe a Configuração de boleto ou o Portador!");
            else if (temPortador && !UtilitarioNumerico.IsNumeric(txtCodigoPortador.Text))
                return new Retorno(false, "O código do Portador deve ser numérico!");
            else if (campoConfiguracaoSMTP.Descricao.Text == "")
                return new Retorno(false, "A Configuração de e-mail deve ser informada!");

            // Counts the rows that pass; the first failing row stops the check with its own
            // message.
            int itens = 0;
            foreach (DataGridViewRow linha in gridItens.Rows)
            {
                if (linha.IsNewRow)
                    continue;
                // Corpo is the only item column allowed to stay empty.
                if (linha.Cells["Tipo"].Value == null || linha.Cells["Condicao"].Value == null || linha.Cells["Data"].Value == null)
                    return new Retorno(false, "Tipo, condição e data de cada item devem ser informados!");
                // Convert.ToString turns an empty cell's null into an empty string before the
                // numeric check.
                if (!UtilitarioNumerico.IsNumeric(Convert.ToString(linha.Cells["Dias"].Value)))
                    return new Retorno(false, "A quantidade de dias de cada item deve ser numérica!");
                if (Convert.ToString(linha.Cells["Titulo"].Value) == "")
                    return new Retorno(false, "O título do e-mail de cada item deve ser informado!");
                itens++;
            }
            // A grid holding only the new row gives 0 and is refused.
            if (itens == 0)
                return new Retorno(false, "Informe ao menos um item da notificação!");
            return new Retorno(true);
        }

        protected override object ObterObjetoTela()
        {
            NotificacaoCobranca entidade = new NotificacaoCobranca();
            if (txtCodigo.Text != "")
                entidade.Codigo = long.Parse(txtCodigo.Text);
            entidade.Descricao = txtDescricao.Text;
            entidade.Inativo = chkInativo.Checked;
            // Parsed without a guard: Salvar calls VerificarCampos first, which has checked these
            // boxes with IsNumeric.
            entidade.CodigoEmpresa = long.Parse(txtCodigoEmpresa.Text);
            entidade.CodigoTipoDocumento = long.Parse(txtCodigoTipoDocumento.Text);
            // Only the codes of the two configurations are carried; Valor is 0 for an empty box.
            entidade.ConfiguracaoBoleto.Codigo = campoConfiguracaoBoleto.Valor;
            // No bearer is stored as 0, matching PreencherTela, which shows 0 as an empty box.
            entidade.CodigoPortador = UtilitarioNumerico.IsNumeric(txtCodigoPortador.Text) ? long.Parse(txtCodigoPortador.Text) : 0;
            entidade.ConfiguracaoSMTP.Codigo = campoConfiguracaoSMTP.Valor;
            foreach (DataGridViewRow linha in gridItens.Rows)
            {
                if (linha.IsNewRow)
                    continue;
                // The hidden Codigo is null on rows typed by the user, so ?? gives 0L for new
                // items. The other cells were checked in VerificarCampos, so the Parse calls read
                // names picked from the combos and the numeric Dias text.
                entidade.ItensNotificacaoCobranca.Add(new NotificacaoCobrancaItem
                {
                    Codigo = Convert.ToInt64(linha.Cells["Codigo"].Value ?? 0L),
                    TipoNotificacao = (ETipoNotificacao)Enum.Parse(typeof(ETipoNotificacao), linha.Cells["Tipo"].Value.ToString()),
                    QuantidadeDias = int.Parse(linha.Cells["Dias"].Value.ToString()),
                    CondicaoNotificacao = (ECondicaoNotificacao)Enum.Parse(typeof(ECondicaoNotificacao), linha.Cells["Condicao"].Value.ToString()),
                    TipoDataNotificacao = (ETipoDataNotificacao)Enum.Parse(typeof(ETipoDataNotificacao), linha.Cells["Data"].Value.ToString()),
                    TituloEmail = Convert.ToString(linha.Cells["Titulo"].Value),
                    CorpoEmail = Convert.ToString(linha.Cells["Corpo"].Value)
                });
            }
            return entidade;
        }

        protected override void PreencherTela(object entidade)
        {
            NotificacaoCobranca objeto = (NotificacaoCobranca)entidade;
            txtCodigo.Text = objeto.Codigo.ToString();
            txtDescricao.Text = objeto.Descricao;
            chkInativo.Checked = objeto.Inativo;
            txtCodigoEmpresa.Text = objeto.CodigoEmpresa.ToString();
            txtCodigoTipoDocumento.Text = objeto.CodigoTipoDocumento.ToString();
            if (objeto.ConfiguracaoBoleto != null)
                campoConfiguracaoBoleto.Preencher(objeto.ConfiguracaoBoleto.Codigo, objeto.ConfiguracaoBoleto.Descricao);
            // Zero means no bearer and is shown as an empty box.
            txtCodigoPortador.Text = objeto.CodigoPortador > 0 ? objeto.CodigoPortador.ToString() : "";
            if (objeto.ConfiguracaoSMTP != null)
                campoConfiguracaoSMTP.Preencher(objeto.ConfiguracaoSMTP.Codigo, objeto.ConfiguracaoSMTP.Descricao);
            // Values go in column order (Codigo, Tipo, Dias, Condicao, Data, Titulo, Corpo); enums
            // are passed as names so the combo cells accept them.
            foreach (NotificacaoCobrancaItem item in objeto.ItensNotificacaoCobranca)
                gridItens.Rows.Add(item.Codigo, item.TipoNotificacao.ToString(), item.QuantidadeDias.ToString(), item.CondicaoNotificacao.ToString(),
                                   item.TipoDataNotificacao.ToString(), item.TituloEmail, item.CorpoEmail);
        }
    }
}
