/*
 * Loads a bank return file for a chosen payment configuration, lists its records in the grid, and
 * lets the user tick rows to settle or discount them, or print a report grouped by occurrence
 * code. The usual path is: pick a configuration (BuscarConfiguracao, then PreencherConfiguracao),
 * pick a file (BuscarDiretorio), then AbrirArquivo validates, asks Controlador to parse the file
 * and hands the records to PreencherGrade. Grid column 0 holds each RetornoCobranca object itself
 * and column 1 its selection checkbox, and the totals, settle and discount routines all read those
 * two cells. ListaRetorno, nomeArquivo and dadosBancarios are set while loading and later read by
 * Visualizar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GalraRex.CIH_WinForms.Consultas;
using GalraRex.DominioProblema.Consultas;
using MivoZa.CIH_WinForms.Consultas;
using MivoZa.Controle.Movimentações;
using MivoZa.DominioProblema.Entidades;
using SabreFramework.DominioProblema;
using SabreFramework.Utilitarios;
using MivoZa.DominioProblema.Relatorios;
using GalraRex.DominioProblema.Financeiro;
using MivoZa.DominioProblema.Movimentações;
using BoletoConector.Utilitarios;

namespace MivoZa.CIH_WinForms.Movimentações {
    public partial class FormBaixaRetornoPagamento : MetroFramework.Forms.MetroForm {

        /// <summary>
        /// Created in the constructor and used for every lookup, file parse, settlement, discount
        /// and report call.
        /// </summary>
        private ControladorBaixaRetorno Controlador;
        /// <summary>
        /// Filled by PreencherGrade with every record from the last file read. It stays null until
        /// a file is loaded, which ValidarDadosParaVisualizacao checks for.
        /// </summary>
        List<RetornoCobranca> ListaRetorno;

        /// <summary>
        /// File name without its folder, set by BuscarDiretorio and shown in the report.
        /// </summary>
        private string nomeArquivo;
        /// <summary>
        /// Bank, branch and account text built in AbrirArquivo and passed to the report as the bank
        /// line.
        /// </summary>
        string dadosBancarios;

        /// <summary>
        /// Controlador is created after InitializeComponent, so no handler can use it before the
        /// form is built.
        /// </summary>
        public FormBaixaRetornoPagamento() {
            InitializeComponent();
            Controlador = new ControladorBaixaRetorno();
        }

        /// <summary>
        /// KeyPreview is on, so this runs before the focused control sees the key. Return moves
        /// focus forward and Shift+Return backward; Escape does the reverse. F1 to F5 match the
        /// five buttons in the order of their labels.
        /// </summary>
        private void FormBaixaRetorno_KeyDown(object sender, KeyEventArgs e) {

            if (e.KeyCode == Keys.Return) {
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape) {
                SelectNextControl(ActiveControl, e.Shift, true, true, true);
            }

            switch (e.KeyCode) {
                case Keys.F1:
                    bAbrirArquivo_Click(sender, e);
                    break;
                case Keys.F2:
                    bBaixarTitulos_Click(sender, e);
                    break;
                case Keys.F3:
                    bDescontarTitulos_Click(sender, e);
                    break;
                case Keys.F4:
                    bVisualizar_Click(sender, e);
                    break;
                case Keys.F5:
                    bSair_Click(sender, e);
                    break;
                default:
                    break;
            }
        }

        private void bBuscarDiretorio_Click(object sender, EventArgs e) {
            BuscarDiretorio();
        }

        private void txtCodigoConfiguracao_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) BuscarConfiguracao();
        }

        private void gridBoletos_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e) {
            TrocarCliente();
        }

        private void bAbrirArquivo_Click(object sender, EventArgs e) {
            AbrirArquivo();
        }

        private void bBaixarTitulos_Click(object sender, EventArgs e) {
            BaixarTitulos();
        }

        private void bDescontarTitulos_Click(object sender, EventArgs e) {
            DescontarTitulos();
        }

        private void bSair_Click(object sender, EventArgs e) {
            // Disposing the form closes it.
            Dispose();
        }

        private void BuscarDiretorio() {
            // The name is cleared first, so cancelling the dialog leaves nomeArquivo empty even
            // though the text box keeps its old path.
            nomeArquivo = "";
            OpenFileDialog ofd = new OpenFileDialog();
            // The dialog starts in whatever the text box holds, which PreencherConfiguracao sets
            // to the configuration's return directory.
            ofd.InitialDirectory = txtDiretorioArquivo.Text;

            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                txtDiretorioArquivo.Text = ofd.FileName;
                nomeArquivo = ofd.SafeFileName;
            }
        }

        /// <summary>
        /// With an empty code a lookup dialog opens, and a selected code of 0 means nothing was
        /// chosen. A typed code must be numeric and must match an active configuration; if not,
        /// both fields are cleared and focus returns to the code box.
        /// </summary>
        private void BuscarConfiguracao() {

            txtDescricaoConfiguracao.Text = "";

            if (txtCodigoConfiguracao.Text == "") {

                FormConsultaCadastrosCobranca formConsulta = new FormConsultaCadastrosCobranca(ETipoCadastro.ConfiguraçãoPagamento);
                formConsulta.ShowDialog(this);

                if (formConsulta.CodigoSelecionado != 0) {
                    PreencherConfiguracao(formConsulta.CodigoSelecionado);
                } else {
                    txtCodigoConfiguracao.Focus();
                }

                formConsulta.Dispose();
            } else {
                if (UtilitarioNumerico.IsNumeric(txtCodigoConfiguracao.Text)) {

                    Retorno retorno = PreencherConfiguracao(long.Parse(txtCodigoConfiguracao.Text));

                    if (!retorno.Status) {
                        UtilitarioMensagens.MostrarMensagemAlerta(this, "Registro não encontrado");
                        txtCodigoConfiguracao.Text = "";
                        txtDescricaoConfiguracao.Text = "";
                        txtCodigoConfiguracao.Focus();
                    }
                } else {
                    UtilitarioMensagens.MostrarMensagemAlerta(this, "O Código da configuração deve ser numérico!");
                    txtCodigoConfiguracao.Text = "";
                    txtDescricaoConfiguracao.Text = "";
                    txtCodigoConfiguracao.Focus();
                }
            }
        }

        private void TrocarCliente() {
            // Only a double click in column 8 (Cliente) does anything. The chosen client replaces
            // the payer on the boleto and the client code and name on its title, and the updated
            // object is written back to column 0 so later settlement uses the new client.
            DataGridViewRow row = gridBoletos.Rows[gridBoletos.CurrentRow.Index];

            if (gridBoletos.CurrentCell.ColumnIndex == 8) {

                RetornoCobranca retorno = (RetornoCobranca)row.Cells[0].Value;

                FormConsultaCadastrosAutomacao formConsulta = new FormConsultaCadastrosAutomacao(ETipoCadastro.ClienteFornecedor, false);
                formConsulta.ShowDialog(this);

                // A code of 0 or less means the lookup was closed without a choice.
                if (formConsulta.CodigoSelecionado > 0) {
                    GalraRex.DominioProblema.Papel.Cliente pagador = Controlador.ObterCliente(formConsulta.CodigoSelecionado);

                    retorno.Boleto.Pagador = pagador;
                    retorno.Boleto.Titulo.Cliente.Codigo = pagador.Codigo;
                    retorno.Boleto.Titulo.Cliente.Nome = pagador.RazaoSocial;
                    row.Cells[8].Value = pagador.Codigo.ToString() + " - " + pagador.RazaoSocial;
                    row.Cells[0].Value = retorno;
                }
            }
        }

        /// <summary>
        /// On success it fills the code, description and return directory boxes; on failure it
        /// leaves them untouched and the caller decides what to clear.
        /// </summary>
        private Retorno PreencherConfiguracao(long codigo) {
            ConfiguracaoPagamento configuracao = Controlador.ObterConfiguracaoPagamento(codigo);

            // Accepts only an active configuration (Inativar false); any other result is reported
            // as not found or inactive.
            if (configuracao != null && !configuracao.Inativar) {
                txtCodigoConfiguracao.Text = configuracao.Codigo.ToString();
                txtDescricaoConfiguracao.Text = configuracao.Descricao;
                txtDiretorioArquivo.Text = configuracao.DiretorioArquivoRetorno;
                return new Retorno(true);
            } else {
                return new Retorno(false, "Registro não encontrado ou Inativo!");
            }
        }

        private Retorno PreencherGrade(List<RetornoCobranca> retornos) {
            // The grid, totals and ListaRetorno are reset before the null and empty checks, so a
            // file with no records leaves an empty list and Visualizar then refuses to run.
            gridBoletos.Rows.Clear();

            txtQtdTotal.Text = "0";
            txtValorTotal.Text = "0,00";

            ListaRetorno = new List<RetornoCobranca>();

            if (retornos == null) return new Retorno(false, "Nenhum registro encontrado!");
            if (retornos.Count == 0) return new Retorno(false, "Nenhum registro encontrado!");

            foreach (RetornoCobranca retorno in retornos) {

                int linha = gridBoletos.Rows.Add();

                // The occurrence type depends on both the bank code and the occurrence code,
                // because the same code can mean different things at different banks.
                var tipoOcorrencia = UtilitarioOcorrencia.ObterTipoOcorrencia(retorno.Boleto.CodigoBanco, retorno.CodigoOcorrencia);

                ListaRetorno.Add(retorno);
                gridBoletos.Rows[linha].Cells[0].Value = retorno;

                // Liquidation-type rows whose title is not yet settled start ticked and are added
                // to the totals. For example, two such rows of 100.50 and 20.00 give a quantity of
                // 2 and a value of 120.50 in the "0,0.00" format. Confirmed-entry rows start
                // unticked but can be ticked; every other row is unticked and locked.
                if ((tipoOcorrencia == EOcorrencia.Liquidação || tipoOcorrencia == EOcorrencia.LiquidaçãoSemRegistro || tipoOcorrencia == EOcorrencia.BaixaManualPagoBanco) && retorno.Boleto.Titulo.Status != GalraRex.DominioProblema.Financeiro.EStatusTituloFinanceiro.Baixado) {
                    gridBoletos.Rows[linha].Cells[1].Value = true;
                    txtQtdTotal.Text = (long.Parse(txtQtdTotal.Text) + 1).ToString();
                    txtValorTotal.Text = string.Format("{0:0,0.00}", double.Parse(txtValorTotal.Text) + retorno.Boleto.ValorDocumento);
                } else if (tipoOcorrencia == EOcorrencia.EntradaConfirmada && retorno.Boleto.Titulo.Status != EStatusTituloFinanceiro.Baixado) {
                    gridBoletos.Rows[linha].Cells[1].Value = false;
                } else {
                    gridBoletos.Rows[linha].Cells[1].Value = false;
                    gridBoletos.Rows[linha].Cells[1].ReadOnly = true;
                }

                // A row counts as unreadable when the due date is the default DateTime (shown as
                // 01/01/0001), and the document number and payer name are both blank. Such a row
                // is locked unticked even if the branch above ticked it, but the totals already
                // added for it are not reversed.
                if (retorno.Boleto.DataVencimento.ToShortDateString() == "01/01/0001" && retorno.Boleto.NumeroDocumento.Trim() == "" && retorno.Boleto.Pagador.Nome.Trim() == "") {
                    gridBoletos.Rows[linha].Cells[2].Value = "Ilegível";
                    gridBoletos.Rows[linha].Cells[1].Value = false;
                    gridBoletos.Rows[linha].Cells[1].ReadOnly = true;
                } else {

                    // Any status other than not found, settled or open is shown as "Descontado".
                    if (retorno.Boleto.Titulo.Status == GalraRex.DominioProblema.Financeiro.EStatusTituloFinanceiro.NãoEncontrado) {
                        gridBoletos.Rows[linha].Cells[2].Value = "Não encontrado";
                    } else if (retorno.Boleto.Titulo.Status == GalraRex.DominioProblema.Financeiro.EStatusTituloFinanceiro.Baixado) {
                        gridBoletos.Rows[linha].Cells[2].Value = "Baixado";
                    } else if (retorno.Boleto.Titulo.Status == GalraRex.DominioProblema.Financeiro.EStatusTituloFinanceiro.Aberto) {
                        gridBoletos.Rows[linha].Cells[2].Value = "Pendente";
                    } else {
                        gridBoletos.Rows[linha].Cells[2].Value = "Descontado";
                    }
                }

                gridBoletos.Rows[linha].Cells[3].Value = retorno.CodigoOcorrencia;
                gridBoletos.Rows[linha].Cells[4].Value = retorno.DescricaoOcorrencia;
                gridBoletos.Rows[linha].Cells[5].Value = retorno.DataOcorrencia.ToShortDateString();
                gridBoletos.Rows[linha].Cells[6].Value = retorno.Boleto.NumeroDocumento;
                gridBoletos.Rows[linha].Cells[7].Value = retorno.Boleto.NossoNumero;
                gridBoletos.Rows[linha].Cells[8].Value = retorno.Boleto.Pagador.Codigo.ToString() + " - " + retorno.Boleto.Pagador.RazaoSocial;
                gridBoletos.Rows[linha].Cells[9].Value = retorno.Boleto.DataVencimento.ToShortDateString();
                // Column 10 keeps the value as formatted text, which ContarSelecionados later
                // parses back into a number.
                gridBoletos.Rows[linha].Cells[10].Value = string.Format("{0:0,0.00}", retorno.Boleto.ValorDocumento);
            }

            gridBoletos.AllowUserToAddRows = false;

            return new Retorno(true);
        }

        private void AbrirArquivo() {

            // The bank text is cleared at the start so a failed load does not keep the previous
            // account for the report.
            dadosBancarios = "";

            Retorno retorno = new Retorno(true);

            // All four checks run, and each failure overwrites the message of the one before, so
            // only the last failure is shown. For example, an empty code together with a missing
            // file shows "Arquivo especificado não foi encontrado!".
            if (txtCodigoConfiguracao.Text == "") retorno = new Retorno(false, "O Código da configuração deve ser informado!");
            if (!UtilitarioNumerico.IsNumeric(txtCodigoConfiguracao.Text)) retorno = new Retorno(false, "O Código da configuração deve ser numérico!");
            if (txtDiretorioArquivo.Text == "") retorno = new Retorno(false, "Nenhum arquivo foi especificado");
            if (!System.IO.File.Exists(txtDiretorioArquivo.Text)) retorno = new Retorno(false, "Arquivo especificado não foi encontrado!");

            if (!retorno.Status) {
                UtilitarioMensagens.MostrarMensagemErro(this, retorno.Mensagem);
                return;
            }

            ConfiguracaoPagamento configuracao = Controlador.ObterConfiguracaoPagamento(long.Parse(txtCodigoConfiguracao.Text));

            if (configuracao == null) {
                UtilitarioMensagens.MostrarMensagemErro(this, "Configuração não encontrada!");
                return;
            }

            // The detected layout is an empty string when the file cannot be recognised. A
            // recognised layout that differs from the configuration's only asks the user, and
            // declining clears the grid.
            string tipoArquivo = UtilitarioRetorno.VerificaCNABArquivo(txtDiretorioArquivo.Text);

            // Built before the layout check, so it is set even when the file then turns out to be
            // unreadable.
            dadosBancarios = configuracao.Beneficiario.ContaCorrente.Banco.Nome + " - AG:" + configuracao.Beneficiario.ContaCorrente.NumeroAgencia + "-" + configuracao.Beneficiario.ContaCorrente.DvAgencia + " CC:" + configuracao.Beneficiario.ContaCorrente.NumeroContaCorrente + "-" + configuracao.Beneficiario.ContaCorrente.DvContaCorrente;

            if (tipoArquivo == "") { 
                UtilitarioMensagens.MostrarMensagemErro(this, "Arquivo ilegível");
                return;
            }
            else if (tipoArquivo != configuracao.LeiauteRetorno) {
                if (!UtilitarioMensagens.MostrarQuestionamento(this, "Layout incorreto", "Foi detectado que o layout do arquivo não é o mesmo que o layout da configuração, deseja continuar?")) {
                    gridBoletos.Rows.Clear();
                    return;
                }
            }

            if (retorno.Status) {
                // The controller parses the file against the configuration. A parse failure is
                // reported without touching the grid, while a successful parse always rebuilds it.
                RetornoConsulta<RetornoCobranca> consulta = Controlador.ObterRetornoPagamento(configuracao, txtDiretorioArquivo.Text);

                if (consulta.Retorno.Status) {
                    retorno = PreencherGrade(consulta.Registros);

                    if (retorno.Status)
                        UtilitarioMensagens.MostrarMensagemInformativa(this, "Arquivo lido com sucesso!");
                    else
                        UtilitarioMensagens.MostrarMensagemErro(this, retorno.Mensagem);
                } else {
                    UtilitarioMensagens.MostrarMensagemErro(this, consulta.Retorno.Mensagem);
                }
            } else {
                UtilitarioMensagens.MostrarMensagemErro(this, retorno.Mensagem);
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first failure. The configuration is fetched only
        /// to confirm that it still exists, and the confirmed-entry rule applies only when baixa is
        /// true.
        /// </summary>
        private Retorno VerificarCampos(bool baixa) {

            if (gridBoletos.Rows.Count == 0) return new Retorno(false, "Nenhum boleto listado");
            if (txtCodigoConfiguracao.Text == "") return new Retorno(false, "O Código da configuração deve ser informado!");
            if (!UtilitarioNumerico.IsNumeric(txtCodigoConfiguracao.Text)) return new Retorno(false, "O Código da configuração deve ser numérico!");

            ConfiguracaoPagamento configuracao = Controlador.ObterConfiguracaoPagamento(long.Parse(txtCodigoConfiguracao.Text));

            if (configuracao == null) return new Retorno(false, "Configuração não encontrada!");

            if (!ValidaTitulosParaBaixa(baixa))
                return new Retorno(false, "Títulos com status Entrada Confirmada não podem ser baixados!");

            return new Retorno(true);
        }

        /// <summary>
        /// Sums the ticked rows from the stored RetornoCobranca values rather than the grid text.
        /// The cast in column 1 holds because PreencherGrade writes a bool into every row.
        /// </summary>
        private TotaisBaixaDesconto ObterTotais() {
            TotaisBaixaDesconto totais = new TotaisBaixaDesconto();

            for (int i = 0; i < gridBoletos.Rows.Count; i++) {

                if ((bool)gridBoletos.Rows[i].Cells[1].Value) {
                    RetornoCobranca retorno = (RetornoCobranca)(gridBoletos.Rows[i].Cells[0].Value);
                    totais.QuantidadeBoletos++;
                    totais.TotalJurosMulta += retorno.ValorJurosMulta;
                    totais.TotalDescontos += retorno.ValorDescontos;
                    totais.TotalTaxas += retorno.ValorTaxas;
                    totais.TotalGeral += retorno.ValorTitulo;
                }
            }

            return totais;
        }

        /// <summary>
        /// The closing form gets the totals of the ticked rows. If it leaves BaixaDesconto null,
        /// nothing is settled. On success only the grid is cleared; ListaRetorno keeps the loaded
        /// records.
        /// </summary>
        private void BaixarTitulos() {
            Retorno retorno = VerificarCampos(true);

            if (retorno.Status) {
                FormFechamentoBaixaDesconto form = new FormFechamentoBaixaDesconto("Baixa", ObterTotais());
                form.ShowDialog();

                if (form.BaixaDesconto != null) {
                    Retorno retornoBaixa = EfetuarBaixarTitulos(form.BaixaDesconto);

                    if (retornoBaixa.Status) {
                        gridBoletos.Rows.Clear();
                        UtilitarioMensagens.MostrarMensagemInformativa(this, "Título(s) baixado(s) com sucesso!");
                    } else {
                        UtilitarioMensagens.MostrarMensagemErro(this, retornoBaixa.Mensagem);
                    }
                }

                form.Dispose();
            } else {
                UtilitarioMensagens.MostrarMensagemAlerta(this, retorno.Mensagem);
            }
        }

        /// <summary>
        /// Same flow as BaixarTitulos, but with the "Desconto" closing form and no confirmed-entry
        /// check in VerificarCampos.
        /// </summary>
        private void DescontarTitulos() {
            Retorno retorno = VerificarCampos(false);

            if (retorno.Status) {
                FormFechamentoBaixaDesconto form = new FormFechamentoBaixaDesconto("Desconto", ObterTotais());
                form.ShowDialog();

                if (form.BaixaDesconto != null) {
                    Retorno retornoBaixa = EfetuarDescontarTitulos(form.BaixaDesconto);

                    if (retornoBaixa.Status) {
                        gridBoletos.Rows.Clear();
                        UtilitarioMensagens.MostrarMensagemInformativa(this, "Título(s) descontado(s) com sucesso!");
                    } else {
                        UtilitarioMensagens.MostrarMensagemErro(this, retornoBaixa.Mensagem);
                    }
                }

                form.Dispose();
            } else {
                UtilitarioMensagens.MostrarMensagemAlerta(this, retorno.Mensagem);
            }
        }

        /// <summary>
        /// Collects the objects of the ticked rows in grid order. If none are ticked, the
        /// controller is not called.
        /// </summary>
        private Retorno EfetuarBaixarTitulos(BaixaDescontoTitulos baixaDesconto) {
            List<RetornoCobranca> listaRetorno = new List<RetornoCobranca>();

            for (int i = 0; i < gridBoletos.Rows.Count; i++) {
                if ((bool)gridBoletos.Rows[i].Cells[1].Value) {
                    listaRetorno.Add((RetornoCobranca)gridBoletos.Rows[i].Cells[0].Value);
                }
            }

           if(listaRetorno.Count == 0) return new Retorno(false, "Nenhum boleto selecionado!");

            return Controlador.BaixarTitulos(baixaDesconto, listaRetorno);
        }

        private Retorno EfetuarDescontarTitulos(BaixaDescontoTitulos baixaDesconto) {
            List<RetornoCobranca> listaRetorno = new List<RetornoCobranca>();

            for (int i = 0; i < gridBoletos.Rows.Count; i++) {
                if ((bool)gridBoletos.Rows[i].Cells[1].Value) {
                    RetornoCobranca retorno = (RetornoCobranca)gridBoletos.Rows[i].Cells[0].Value;

                    // The first ticked title that is already discounted stops the whole operation
                    // with its document number, so no partial list reaches the controller.
                    if(retorno.Boleto.Titulo.Status == GalraRex.DominioProblema.Financeiro.EStatusTituloFinanceiro.Descontado) return new Retorno(false, "Título " + retorno.Boleto.NumeroDocumento + " já foi descontado!");

                    listaRetorno.Add(retorno);
                }
            }

            if (listaRetorno.Count == 0) return new Retorno(false, "Nenhum boleto selecionado!");

            return Controlador.DescontarTitulos(baixaDesconto, listaRetorno);
        }

        private void bVisualizar_Click(object sender, EventArgs e) {
            Visualizar();
        }

        /// <summary>
        /// Relies only on ListaRetorno, so it passes after a file is loaded even if the grid was
        /// later cleared by a settlement.
        /// </summary>
        private bool ValidarDadosParaVisualizacao() {
            string mensagemErro = "Arquivo não selecionado ou nenhum título encontrado!";

            if (ListaRetorno == null) {
                UtilitarioMensagens.MostrarMensagemAlerta(this, mensagemErro);
                return false;
            }

            if (ListaRetorno.Count == 0) {
                UtilitarioMensagens.MostrarMensagemAlerta(this, mensagemErro);
                return false;
            }

            return true;
        }

        private void Visualizar() {
            if (ValidarDadosParaVisualizacao()) {
                DTORelatorioRetorno dtoRelatorioRetorno = new DTORelatorioRetorno();

                List<int> codigoOcorrencia = new List<int>();
                DTORetornoPorOcorrencia dtoRetornoPorOcorrencia;
                int ocorrencia = 0;
                
                // Sorting by occurrence code lets the loop below collect each code once by
                // comparing it with the one before it. For example, codes 6, 2, 6, 9 sort to 2, 6,
                // 6, 9 and give the list 2, 6, 9.
                var listaRetornoOrdenada = ListaRetorno.OrderBy(lst => lst.CodigoOcorrencia);

                foreach (RetornoCobranca retorno in listaRetornoOrdenada) {
                    if (ocorrencia != retorno.CodigoOcorrencia)
                        codigoOcorrencia.Add(retorno.CodigoOcorrencia);
                    ocorrencia = retorno.CodigoOcorrencia;
                }

                // Each code gets one group holding all its records. The group description is taken
                // from the last matching record.
                foreach (int co in codigoOcorrencia) {
                    dtoRetornoPorOcorrencia = new DTORetornoPorOcorrencia();
                    dtoRetornoPorOcorrencia.CodigoOcorrencia = co;

                    foreach (RetornoCobranca retorno in listaRetornoOrdenada) {
                        if (co == retorno.CodigoOcorrencia) {
                            dtoRetornoPorOcorrencia.DescricaoOcorrencia = retorno.DescricaoOcorrencia;
                            dtoRetornoPorOcorrencia.ListaRetorno.Add(retorno);
                        }
                    }

                    dtoRelatorioRetorno.ListaRetornoPorOcorrencia.Add(dtoRetornoPorOcorrencia);
                }

                dtoRelatorioRetorno.Banco = dadosBancarios;
                dtoRelatorioRetorno.ArquivoRetorno = nomeArquivo;

                // The controller builds and shows the report; only a failure is reported back
                // here.
                SabreFramework.DominioProblema.Retorno retornoRelatorio = Controlador.ImprimirRelatorioRetorno(dtoRelatorioRetorno);

                if (!retornoRelatorio.Status) UtilitarioMensagens.MostrarMensagemErro(this, retornoRelatorio.Mensagem);
            }
        }

        /// <summary>
        /// Matches rows by the description text in column 4, so it only catches records whose
        /// description is exactly "02-Entrada Confirmada" and that are ticked.
        /// </summary>
        private bool ValidaTitulosParaBaixa (bool baixa) {
            if (baixa) {
                for (int i = 0; i < gridBoletos.Rows.Count; i++) {
                    if (gridBoletos.Rows[i].Cells[4].Value.ToString() == "02-Entrada Confirmada" && bool.Parse(gridBoletos.Rows[i].Cells[1].Value.ToString())) return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rebuilds both totals from scratch, counting ticked rows and adding the formatted value
        /// in column 10 of each one.
        /// </summary>
        private void ContarSelecionados() {
            txtQtdTotal.Text = "0";
            txtValorTotal.Text = "0,00";

            foreach (DataGridViewRow row in gridBoletos.Rows) {
                if ((bool)row.Cells[1].Value) {
                    txtQtdTotal.Text = (long.Parse(txtQtdTotal.Text) + 1).ToString();
                    txtValorTotal.Text = string.Format("{0:0,0.00}", double.Parse(txtValorTotal.Text) + double.Parse(row.Cells[10].Value.ToString()));
                }
            }
        }

        private void gridBoletos_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == 1 && e.RowIndex >= 0 && !gridBoletos.Rows[e.RowIndex].Cells[1].ReadOnly) {
                // The checkbox is toggled by hand and recounted at once, so the totals follow each
                // click. Locked rows are read-only and are skipped here.
                gridBoletos.Rows[e.RowIndex].Cells[1].Value = !(bool)gridBoletos.Rows[e.RowIndex].Cells[1].Value;
                ContarSelecionados();
            }
        }
    }
}
