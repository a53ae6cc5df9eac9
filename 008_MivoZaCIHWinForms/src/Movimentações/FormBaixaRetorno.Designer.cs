using System;
using System.Drawing;
using System.Windows.Forms;
using SabreFramework.Utilitarios;
using SabreFramework.DominioProblema;
using MivoZa.Controle.Movimentações;
using MivoZa.DominioProblema.Entidades;
using MivoZa.CIH_WinForms.Consultas;
using GalraRex.CIH_WinForms.Consultas;
using GalraRex.DominioProblema.Consultas;
using MivoZa.DominioProblema.Movimentações;
using BoletoConector.Utilitarios;
using GalraRex.DominioProblema.Papel;
using System.IO;
using GalraRex.DominioProblema.Financeiro;
using MivoZa.DominioProblema.Relatorios;
using System.Collections.Generic;
using System.Linq;

namespace MivoZa.CIH_WinForms.Movimentações
{
    public class FormBaixaRetorno : MetroFramework.Forms.MetroForm
    {
        #region Atributos 

        private ControladorBaixaRetorno Controlador;

        private List<RetornoCobranca> ListaRetorno;

        private string nomeArquivo;

        private string dadosBancarios;

        #endregion

        #region Construtor

        public FormBaixaRetorno()
        {
            InitializeComponent();

            Controlador = new ControladorBaixaRetorno();
        }

        #endregion

        #region Eventos 

        /// <summary>
        /// Evento KeyDown do formulario, controla a navegação no formulario
        /// </summary>
        private void FormBaixaRetorno_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)//Pula de campo
            {
                SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                SelectNextControl(this.ActiveControl, e.Shift, true, true, true);
            }

            switch (e.KeyCode)
            {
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
            }
        }

        /// <summary>
        /// Evento Click do botão que procura o diretorio
        /// </summary>
        private void bBuscarDiretorio_Click(object sender, EventArgs e)
        {
            BuscarDiretorio();
        }

        /// <summary>
        /// Evento KeyDown do campo Código da Configuração
        /// </summary>
        private void txtCodigoConfiguracao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                BuscarConfiguracao();
        }

        private void gridBoletos_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            TrocarCliente();
        }

        /// <summary>
        /// Evento Click do botão de abrir arquivo
        /// </summary>
        private void bAbrirArquivo_Click(object sender, EventArgs e)
        {
            AbrirArquivo();
        }

        /// <summary>
        /// Evento Click do botão de Baixar títulos
        /// </summary>
        private void bBaixarTitulos_Click(object sender, EventArgs e)
        {
            BaixarTitulos();
        }

        /// <summary>
        /// Evento Click do botão de Descnotar Títulos
        /// </summary>
        private void bDescontarTitulos_Click(object sender, EventArgs e)
        {
            DescontarTitulos();
        }

        /// <summary>
        /// Evento Click do botão de sair da tela
        /// </summary>
        private void bSair_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Método que abre uma janela para selecionar o arquivo de retorno
        /// </summary>
        private void BuscarDiretorio()
        {
            nomeArquivo = "";
            OpenFileDialog diretorio = new OpenFileDialog();
            diretorio.InitialDirectory = txtDiretorioArquivo.Text;
            if (diretorio.ShowDialog() == DialogResult.OK)
            {
                txtDiretorioArquivo.Text = diretorio.FileName;
                nomeArquivo = diretorio.SafeFileName;
            }
        }

        private void BuscarConfiguracao()
        {
            txtDescricaoConfiguracao.Text = "";
            if (txtCodigoConfiguracao.Text == "")
            {
                FormConsultaCadastrosCobranca consulta = new FormConsultaCadastrosCobranca(ETipoCadastro.CONFIGURACAO_BOLETO);
                consulta.ShowDialog(this);
                if (consulta.CodigoSelecionado != 0)
                {
                    PreencherConfiguracao(consulta.CodigoSelecionado);
                }
                else
                {
                    txtCodigoConfiguracao.Focus();
                }
                consulta.Dispose();
            }
            else
            {
                if (UtilitarioNumerico.IsNumeric(txtCodigoConfiguracao.Text))
                {
                    Retorno retorno = PreencherConfiguracao(long.Parse(txtCodigoConfiguracao.Text));

                    if (!retorno.Status)
                    {
                        UtilitarioMensagens.MostrarMensagemAlerta(this, "Registro não encontrado");
                        txtCodigoConfiguracao.Text = "";
                        txtDescricaoConfiguracao.Text = "";
                        txtCodigoConfiguracao.Focus();
                    }
                }
                else
                {
                    UtilitarioMensagens.MostrarMensagemAlerta(this, "O Código da configuração deve ser numérico!");
                    txtCodigoConfiguracao.Text = "";
                    txtDescricaoConfiguracao.Text = "";
                    txtCodigoConfiguracao.Focus();
                }
            }
        }

        private void TrocarCliente()
        {
            DataGridViewRow selectedRow = gridBoletos.Rows[this.gridBoletos.CurrentRow.Index];

            if (gridBoletos.CurrentCell.ColumnIndex == 8)
            {
                RetornoCobranca linha = (RetornoCobranca)selectedRow.Cells[0].Value;

                FormConsultaCadastrosAutomacao consulta = new FormConsultaCadastrosAutomacao(ETipoCadastro.CLIENTE, false);
                consulta.ShowDialog(this);
                if (consulta.CodigoSelecionado > 0)
                {
                    Cliente cliente = Controlador.ObterCliente(consulta.CodigoSelecionado);
                    linha.Boleto.Pagador = cliente;
                    linha.Boleto.Titulo.Cliente.Codigo = cliente.Codigo;
                    linha.Boleto.Titulo.Cliente.Nome = cliente.RazaoSocial;
                    selectedRow.Cells[8].Value = cliente.Codigo + " - " + cliente.RazaoSocial;
                    selectedRow.Cells[0].Value = linha;
                }
            }
        }

        private Retorno PreencherConfiguracao(long codigo)
        {
            ConfiguracaoBoleto configuracao = Controlador.ObterConfiguracaoBoleto(codigo);

            if (configuracao != null && !configuracao.Inativar)
            {
                txtCodigoConfiguracao.Text = configuracao.Codigo.ToString();
                txtDescricaoConfiguracao.Text = configuracao.Descricao;
                txtDiretorioArquivo.Text = configuracao.DiretorioArquivoRetorno;
                return new Retorno(true);
            }
            else
            {
                return new Retorno(false, "Registro não encontrado ou Inativo!");
            }
        }

        private Retorno PreencherGrade(List<RetornoCobranca> retornos)
        {
            gridBoletos.Rows.Clear();

            txtQtdTotal.Text = "0";
            txtValorTotal.Text = "0,00";

            ListaRetorno = new List<RetornoCobranca>();
            if (retornos == null)
                return new Retorno(false, "Nenhum registro encontrado!");
            else if (retornos.Count == 0)
                return new Retorno(false, "Nenhum registro encontrado!");
            else
            {
                foreach (RetornoCobranca retorno in retornos)
                {
                    int numeroLinha = gridBoletos.Rows.Add();

                    EOcorrencia ocorrencia = UtilitarioOcorrencia.ObterTipoOcorrencia(retorno.Boleto.CodigoBanco, retorno.CodigoOcorrencia);

                    ListaRetorno.Add(retorno);
                    gridBoletos.Rows[numeroLinha].Cells[0].Value = retorno;

                    if ((ocorrencia == EOcorrencia.BAIXA || ocorrencia == EOcorrencia.ENTRADACONF || ocorrencia == EOcorrencia.INSTPROTESTO) && retorno.Boleto.Titulo.Status != EStatusTituloFinanceiro.Baixado)
                    {
                        gridBoletos.Rows[numeroLinha].Cells[1].Value = true;
                        txtQtdTotal.Text = (long.Parse(txtQtdTotal.Text) + 1).ToString();
                        txtValorTotal.Text = string.Format("{0:0,0.00}", double.Parse(txtValorTotal.Text) + retorno.Boleto.ValorDocumento);
                    }
                    else if (ocorrencia == EOcorrencia.DEBITOTARIFA && (retorno.Boleto.Titulo.Status != EStatusTituloFinanceiro.Baixado))
                    {
                        gridBoletos.Rows[numeroLinha].Cells[1].Value = false;
                    }
                    else
                    {
                        gridBoletos.Rows[numeroLinha].Cells[1].Value = false;
                        gridBoletos.Rows[numeroLinha].Cells[1].ReadOnly = true;
                    }

                    if (retorno.Boleto.DataVencimento.ToShortDateString() == "01/01/0001" && retorno.Boleto.NumeroDocumento.Trim() == "" && retorno.Boleto.Pagador.Nome.Trim() == "")
                    {
                        gridBoletos.Rows[numeroLinha].Cells[2].Value = "Ilegível";
                        gridBoletos.Rows[numeroLinha].Cells[1].Value = false;
                        gridBoletos.Rows[numeroLinha].Cells[1].ReadOnly = true;
                    }
                    else
                    {
                        if (retorno.Boleto.Titulo.Status == EStatusTituloFinanceiro.NaoEncontrado)
                        {
                            gridBoletos.Rows[numeroLinha].Cells[2].Value = "Não encontrado";
                        }
                        else if (retorno.Boleto.Titulo.Status == EStatusTituloFinanceiro.Baixado)
                        {
                            gridBoletos.Rows[numeroLinha].Cells[2].Value = "Baixado";
                        }
                        else if (retorno.Boleto.Titulo.Status == EStatusTituloFinanceiro.Pendente)
                        {
                            gridBoletos.Rows[numeroLinha].Cells[2].Value = "Pendente";
                        }
                        else
                        {
                            gridBoletos.Rows[numeroLinha].Cells[2].Value = "Descontado";
                        }
                    }

                    gridBoletos.Rows[numeroLinha].Cells[3].Value = retorno.CodigoOcorrencia;
                    gridBoletos.Rows[numeroLinha].Cells[4].Value = retorno.DescricaoOcorrencia;
                    gridBoletos.Rows[numeroLinha].Cells[5].Value = retorno.DataOcorrencia.ToShortDateString();
                    gridBoletos.Rows[numeroLinha].Cells[6].Value = retorno.Boleto.NumeroDocumento;
                    gridBoletos.Rows[numeroLinha].Cells[7].Value = retorno.Boleto.NossoNumero;
                    gridBoletos.Rows[numeroLinha].Cells[8].Value = retorno.Boleto.Pagador.Codigo + " - " + retorno.Boleto.Pagador.RazaoSocial;
                    gridBoletos.Rows[numeroLinha].Cells[9].Value = retorno.Boleto.DataVencimento.ToShortDateString();
                    gridBoletos.Rows[numeroLinha].Cells[10].Value = string.Format("{0:0,0.00}", retorno.Boleto.ValorDocumento);
                }

                gridBoletos.AllowUserToAddRows = false;
                return new Retorno(true);
            }
        }

        private void AbrirArquivo()
        {
            dadosBancarios = "";

            Retorno retorno = new Retorno(true);
            if (txtCodigoConfiguracao.Text == "")
                retorno = new Retorno(false, "O Código da configuração deve ser informado!");
            if (!UtilitarioNumerico.IsNumeric(txtCodigoConfiguracao.Text))
                retorno = new Retorno(false, "O Código da configuração deve ser numérico!");
            if (txtDiretorioArquivo.Text == "")
                retorno = new Retorno(false, "Nenhum arquivo foi especificado");
            if (!File.Exists(txtDiretorioArquivo.Text))
                retorno = new Retorno(false, "Arquivo especificado não foi encontrado!");

            if (!retorno.Status)
            {
                UtilitarioMensagens.MostrarMensagemErro(this, retorno.Mensagem);
                return;
            }

            ConfiguracaoBoleto configuracao = Controlador.ObterConfiguracaoBoleto(long.Parse(txtCodigoConfiguracao.Text));

            if (configuracao == null)
            {
                UtilitarioMensagens.MostrarMensagemErro(this, "Configuração não encontrada!");
                return;
            }

            string layout = UtilitarioRetorno.VerificaCNABArquivo(txtDiretorioArquivo.Text);
            dadosBancarios = configuracao.Beneficiario.ContaCorrente.Banco.Nome + " - AG:" + configuracao.Beneficiario.ContaCorrente.NumeroAgencia + "-" +
                configuracao.Beneficiario.ContaCorrente.DvAgencia + " CC:" + configuracao.Beneficiario.ContaCorrente.NumeroContaCorrente + "-" + configuracao.Beneficiario.ContaCorrente.DvContaCorrente;

            if (layout == "")
            {
                UtilitarioMensagens.MostrarMensagemErro(this, "Arquivo ilegível");
            }
            else
            {
                if (layout != configuracao.LeiauteRetorno)
                {
                    if (!UtilitarioMensagens.MostrarQuestionamento(this, "Layout incorreto", "Foi detectado que o layout do arquivo não é o mesmo que o layout da configuração, deseja continuar?"))
                    {
                        gridBoletos.Rows.Clear();
                        return;
                    }
                }

                if (retorno.Status)
                {
                    RetornoConsulta<RetornoCobranca> _retorno = Controlador.ObterRetorno(configuracao, txtDiretorioArquivo.Text);
                    if (_retorno.Retorno.Status)
                    {
                        retorno = PreencherGrade(_retorno.Registros);
                        if (retorno.Status)
                            UtilitarioMensagens.MostrarMensagemInformativa(this, "Arquivo lido com sucesso!");
                        else
                            UtilitarioMensagens.MostrarMensagemErro(this, retorno.Mensagem);
                    }
                    else
                    {
                        UtilitarioMensagens.MostrarMensagemErro(this, _retorno.Retorno.Mensagem);
                    }
                }
                else
                {
                    UtilitarioMensagens.MostrarMensagemErro(this, retorno.Mensagem);
                }
            }
        }

        private Retorno VerificarCampos(bool baixa)
        {
            if (gridBoletos.Rows.Count == 0)
                return new Retorno(false, "Nenhum boleto listado");
            else if (txtCodigoConfiguracao.Text == "")
                return new Retorno(false, "O Código da configuração deve ser informado!");
            else if (!UtilitarioNumerico.IsNumeric(txtCodigoConfiguracao.Text))
                return new Retorno(false, "O Código da configuração deve ser numérico!");
            else
            {
                ConfiguracaoBoleto configuracao = Controlador.ObterConfiguracaoBoleto(long.Parse(txtCodigoConfiguracao.Text));
                if (configuracao == null)
                    return new Retorno(false, "Configuração não encontrada!");
                else if (!ValidaTitulosParaBaixa(baixa))
                    return new Retorno(false, "Títulos com status Entrada Confirmada não podem ser baixados!");

            }


            return new Retorno(true);
        }

        private TotaisBaixaDesconto ObterTotais()
        {
            TotaisBaixaDesconto totais = new TotaisBaixaDesconto();

            for (int i = 0; i < this.gridBoletos.Rows.Count; i++)
            {
                if ((bool)this.gridBoletos.Rows[i].Cells[1].Value)
                {
                    RetornoCobranca retorno = (RetornoCobranca)gridBoletos.Rows[i].Cells[0].Value;
                    totais.QuantidadeBoletos++;
                    totais.TotalJurosMulta += retorno.ValorJurosMulta;
                    totais.TotalDescontos += retorno.ValorDescontos;
                    totais.TotalTaxas += retorno.ValorTaxas;
                    totais.TotalGeral += retorno.ValorTitulo;
                }
            }

            return totais;
        }

        private void BaixarTitulos()
        {
            Retorno retorno = VerificarCampos(true);
            if (retorno.Status)
            {
                FormFechamentoBaixaDesconto formFechamento = new FormFechamentoBaixaDesconto("Baixa", ObterTotais());
                formFechamento.ShowDialog();

                if (formFechamento.BaixaDesconto != null)
                {
                    Retorno _retorno = EfetuarBaixarTitulos(formFechamento.BaixaDesconto);
                    if (_retorno.Status)
                    {
                        gridBoletos.Rows.Clear();
                        UtilitarioMensagens.MostrarMensagemInformativa(this, "Título(s) baixado(s) com sucesso!");
                    }
                    else
                        UtilitarioMensagens.MostrarMensagemErro(this, _retorno.Mensagem);
                }
                formFechamento.Dispose();
            }
            else
            {
                UtilitarioMensagens.MostrarMensagemAlerta(this, retorno.Mensagem);
            }
        }

        private void DescontarTitulos()
        {
            Retorno retorno = VerificarCampos(false);
            if (retorno.Status)
            {
                FormFechamentoBaixaDesconto formFechamento = new FormFechamentoBaixaDesconto("Desconto", ObterTotais());
                formFechamento.ShowDialog();

                if (formFechamento.BaixaDesconto != null)
                {
                    Retorno _retorno = EfetuarDescontarTitulos(formFechamento.BaixaDesconto);
                    if (_retorno.Status)
                    {
                        gridBoletos.Rows.Clear();
                        UtilitarioMensagens.MostrarMensagemInformativa(this, "Título(s) descontado(s) com sucesso!");
                    }
                    else
                        UtilitarioMensagens.MostrarMensagemErro(this, _retorno.Mensagem);
                }
                formFechamento.Dispose();
            }
            else
            {
                UtilitarioMensagens.MostrarMensagemAlerta(this, retorno.Mensagem);
            }
        }

        private Retorno EfetuarBaixarTitulos(BaixaDescontoTitulos baixaDesconto)
        {
            List<RetornoCobranca> listaRetorno = new List<RetornoCobranca>();
            for (int i = 0; i < this.gridBoletos.Rows.Count; i++)
            {
                if ((bool)this.gridBoletos.Rows[i].Cells[1].Value)
                {
                    listaRetorno.Add((RetornoCobranca)gridBoletos.Rows[i].Cells[0].Value);
                }
            }

            if (listaRetorno.Count == 0)
                return new Retorno(false, "Nenhum boleto selecionado!");

            return Controlador.BaixarTitulos(baixaDesconto, listaRetorno);
        }

        private Retorno EfetuarDescontarTitulos(BaixaDescontoTitulos baixaDesconto)
        {
            List<RetornoCobranca> listaRetorno = new List<RetornoCobranca>();
            for (int i = 0; i < this.gridBoletos.Rows.Count; i++)
            {
                if ((bool)this.gridBoletos.Rows[i].Cells[1].Value)
                {
                    RetornoCobranca retorno = (RetornoCobranca)gridBoletos.Rows[i].Cells[0].Value;
                    if (retorno.Boleto.Titulo.Status == EStatusTituloFinanceiro.Descontado)
                        return new Retorno(false, "Título " + retorno.Boleto.NumeroDocumento + " já foi descontado!");
                    listaRetorno.Add(retorno);
                }
            }

            if (listaRetorno.Count == 0)
                return new Retorno(false, "Nenhum boleto selecionado!");

            return Controlador.DescontarTitulos(baixaDesconto, listaRetorno);
        }

        private void bVisualizar_Click(object sender, EventArgs e)
        {
            Visualizar();
        }

        private bool ValidarDadosParaVisualizacao()
        {
            string msg = "Arquivo não selecionado ou nenhum título encontrado!";

            if (ListaRetorno == null)
            {
                UtilitarioMensagens.MostrarMensagemAlerta(this, msg);
                return false;
            }
            else if (ListaRetorno.Count == 0)
            {
                UtilitarioMensagens.MostrarMensagemAlerta(this, msg);
                return false;
            }

            return true;
        }

        private void Visualizar()
        {
            if (ValidarDadosParaVisualizacao())
            {
                DTORelatorioRetorno relatorio = new DTORelatorioRetorno();
                DTORetornoPorOcorrencia ocorrencia;
                List<int> Ocorrencias = new List<int>();
                int ocorrenciaAtual = 0;

                var retornos = ListaRetorno.OrderBy(lst => lst.CodigoOcorrencia);
                foreach (var item in retornos)
                {
                    if (ocorrenciaAtual != item.CodigoOcorrencia)
                        Ocorrencias.Add(item.CodigoOcorrencia);
                    ocorrenciaAtual = item.CodigoOcorrencia;
                }

                foreach (var item in Ocorrencias)
                {
                    ocorrencia = new DTORetornoPorOcorrencia();
                    ocorrencia.CodigoOcorrencia = item;

                    foreach (var ret in retornos)
                    {
                        if (item == ret.CodigoOcorrencia)
                        {
                            ocorrencia.DescricaoOcorrencia = ret.DescricaoOcorrencia;
                            ocorrencia.ListaRetorno.Add(ret);
                        }
                    }

                    relatorio.ListaRetornoPorOcorrencia.Add(ocorrencia);
                }

                relatorio.Banco = dadosBancarios;
                relatorio.ArquivoRetorno = nomeArquivo;
                Retorno retorno = Controlador.ImprimirRelatorioRetorno(relatorio);
                if (!retorno.Status)
                    UtilitarioMensagens.MostrarMensagemErro(this, retorno.Mensagem);
            }
        }

        private bool ValidaTitulosParaBaixa(bool baixa)
        {
            if (baixa)
            {
                for (int i = 0; i < gridBoletos.Rows.Count; i++)
                {
                    if (gridBoletos.Rows[i].Cells[4].Value.ToString() == "02-Entrada Confirmada" && bool.Parse(gridBoletos.Rows[i].Cells[1].Value.ToString()))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void ContarSelecionados()
        {
            txtQtdTotal.Text = "0";
            txtValorTotal.Text = "0,00";

            foreach(DataGridViewRow row in gridBoletos.Rows)
            {
                if ((bool) row.Cells[1].Value)
                {
                    txtQtdTotal.Text = (long.Parse(txtQtdTotal.Text) + 1).ToString();
                    txtValorTotal.Text = string.Format("{0:0,0.00}", double.Parse(txtValorTotal.Text) + double.Parse(row.Cells[10].Value.ToString()));
                }
            }
        }

        private void gridBoletos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1 && e.RowIndex >= 0 && !gridBoletos.Rows[e.RowIndex].Cells[1].ReadOnly)
            {
                gridBoletos.Rows[e.RowIndex].Cells[1].Value = !(bool)gridBoletos.Rows[e.RowIndex].Cells[1].Value;
                ContarSelecionados();
            }
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBaixaRetorno));
            this.gridBoletos = new MetroFramework.Controls.MetroGrid();
            this.Objeto = new DataGridViewTextBoxColumn();
            this.X = new DataGridViewCheckBoxColumn();
            this.StatusTitulo = new DataGridViewTextBoxColumn();
            this.CodigoOcorrencia = new DataGridViewTextBoxColumn();
            this.Ocorrencia = new DataGridViewTextBoxColumn();
            this.DataOcorrencia = new DataGridViewTextBoxColumn();
            this.Documento = new DataGridViewTextBoxColumn();
            this.NossoNumero = new DataGridViewTextBoxColumn();
            this.Cliente = new DataGridViewTextBoxColumn();
            this.Vencimento = new DataGridViewTextBoxColumn();
            this.Valor = new DataGridViewTextBoxColumn();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.lblQuintoBotao = new Label();
            this.lblQuartoBotao = new Label();
            this.lblSegundoBotao = new Label();
            this.lblTerceiroBotao = new Label();
            this.lblPrimeiroBotao = new Label();
            this.bSair = new Button();
            this.bDescontarTitulos = new Button();
            this.bBaixarTitulos = new Button();
            this.bAbrirArquivo = new Button();
            this.bVisualizar = new Button();
            this.lblArquiv = new MetroFramework.Controls.MetroLabel();
            this.txtDiretorioArquivo = new TextBox();
            this.txtDescricaoConfiguracao = new TextBox();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.txtCodigoConfiguracao = new TextBox();
            this.bBuscarDiretorio = new Button();
            this.metroLabel11 = new MetroFramework.Controls.MetroLabel();
            this.txtQtdTotal = new MetroFramework.Controls.MetroLabel();
            this.metroLabel9 = new MetroFramework.Controls.MetroLabel();
            this.txtValorTotal = new MetroFramework.Controls.MetroLabel();
            this.txtDescricaoTotalizador = new MetroFramework.Controls.MetroLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gridBoletos)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridBoletos
            // 
            this.gridBoletos.AllowUserToAddRows = false;
            this.gridBoletos.AllowUserToDeleteRows = false;
            this.gridBoletos.AllowUserToResizeRows = false;
            this.gridBoletos.BackgroundColor = Color.FromArgb(255, 255, 255);
            this.gridBoletos.BorderStyle = BorderStyle.None;
            this.gridBoletos.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gridBoletos.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.gridBoletos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridBoletos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridBoletos.Columns.AddRange(new DataGridViewColumn[] {
            this.Objeto,
            this.X,
            this.StatusTitulo,
            this.CodigoOcorrencia,
            this.Ocorrencia,
            this.DataOcorrencia,
            this.Documento,
            this.NossoNumero,
            this.Cliente,
            this.Vencimento,
            this.Valor});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(136, 136, 136);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.gridBoletos.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridBoletos.EnableHeadersVisualStyles = false;
            this.gridBoletos.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.gridBoletos.GridColor = Color.FromArgb(255, 255, 255);
            this.gridBoletos.Location = new Point(11, 156);
            this.gridBoletos.Margin = new Padding(4, 4, 4, 4);
            this.gridBoletos.Name = "gridBoletos";
            this.gridBoletos.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.gridBoletos.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridBoletos.RowHeadersWidth = 51;
            this.gridBoletos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridBoletos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridBoletos.Size = new Size(1068, 366);
            this.gridBoletos.TabIndex = 2;
            this.gridBoletos.CellContentClick += new DataGridViewCellEventHandler(this.gridBoletos_CellContentClick);
            this.gridBoletos.CellContentDoubleClick += new DataGridViewCellEventHandler(this.gridBoletos_CellContentDoubleClick);
            // 
            // Objeto
            // 
            this.Objeto.HeaderText = "Objeto";
            this.Objeto.MinimumWidth = 6;
            this.Objeto.Name = "Objeto";
            this.Objeto.Visible = false;
            this.Objeto.Width = 125;
            // 
            // X
            // 
            this.X.HeaderText = "X";
            this.X.MinimumWidth = 6;
            this.X.Name = "X";
            this.X.Resizable = DataGridViewTriState.True;
            this.X.SortMode = DataGridViewColumnSortMode.Automatic;
            this.X.Width = 20;
            // 
            // StatusTitulo
            // 
            this.StatusTitulo.HeaderText = "Status do Titulo";
            this.StatusTitulo.MinimumWidth = 6;
            this.StatusTitulo.Name = "StatusTitulo";
            this.StatusTitulo.ReadOnly = true;
            this.StatusTitulo.Width = 120;
            // 
            // CodigoOcorrencia
            // 
            this.CodigoOcorrencia.HeaderText = "Código Ocorrência";
            this.CodigoOcorrencia.MinimumWidth = 6;
            this.CodigoOcorrencia.Name = "CodigoOcorrencia";
            this.CodigoOcorrencia.ReadOnly = true;
            this.CodigoOcorrencia.Visible = false;
            this.CodigoOcorrencia.Width = 125;
            // 
            // Ocorrencia
            // 
            this.Ocorrencia.HeaderText = "Ocorrência";
            this.Ocorrencia.MinimumWidth = 6;
            this.Ocorrencia.Name = "Ocorrencia";
            this.Ocorrencia.ReadOnly = true;
            this.Ocorrencia.Width = 120;
            // 
            // DataOcorrencia
            // 
            this.DataOcorrencia.HeaderText = "Data Ocorrência";
            this.DataOcorrencia.MinimumWidth = 6;
            this.DataOcorrencia.Name = "DataOcorrencia";
            this.DataOcorrencia.ReadOnly = true;
            this.DataOcorrencia.Width = 120;
            // 
            // Documento
            // 
            this.Documento.HeaderText = "Documento";
            this.Documento.MinimumWidth = 6;
            this.Documento.Name = "Documento";
            this.Documento.ReadOnly = true;
            this.Documento.Width = 90;
            // 
            // NossoNumero
            // 
            this.NossoNumero.HeaderText = "Nosso Número";
            this.NossoNumero.MinimumWidth = 6;
            this.NossoNumero.Name = "NossoNumero";
            this.NossoNumero.ReadOnly = true;
            this.NossoNumero.Width = 110;
            // 
            // Cliente
            // 
            this.Cliente.HeaderText = "Cliente";
            this.Cliente.MinimumWidth = 6;
            this.Cliente.Name = "Cliente";
            this.Cliente.ReadOnly = true;
            this.Cliente.Width = 200;
            // 
            // Vencimento
            // 
            this.Vencimento.HeaderText = "Vencimento";
            this.Vencimento.MinimumWidth = 6;
            this.Vencimento.Name = "Vencimento";
            this.Vencimento.ReadOnly = true;
            this.Vencimento.Width = 70;
            // 
            // Valor
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Valor.DefaultCellStyle = dataGridViewCellStyle4;
            this.Valor.HeaderText = "Valor";
            this.Valor.MinimumWidth = 6;
            this.Valor.Name = "Valor";
            this.Valor.ReadOnly = true;
            this.Valor.Width = 90;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(0, 174, 219);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.bSair);
            this.panel1.Controls.Add(this.bDescontarTitulos);
            this.panel1.Controls.Add(this.bBaixarTitulos);
            this.panel1.Controls.Add(this.bAbrirArquivo);
            this.panel1.Controls.Add(this.bVisualizar);
            this.panel1.Location = new Point(0, 581);
            this.panel1.Margin = new Padding(4, 4, 4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1091, 86);
            this.panel1.TabIndex = 141;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(0, 104, 172);
            this.panel2.Controls.Add(this.lblQuintoBotao);
            this.panel2.Controls.Add(this.lblQuartoBotao);
            this.panel2.Controls.Add(this.lblSegundoBotao);
            this.panel2.Controls.Add(this.lblTerceiroBotao);
            this.panel2.Controls.Add(this.lblPrimeiroBotao);
            this.panel2.Location = new Point(0, 64);
            this.panel2.Margin = new Padding(4, 4, 4, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1229, 22);
            this.panel2.TabIndex = 88;
            // 
            // lblQuintoBotao
            // 
            this.lblQuintoBotao.BackColor = Color.FromArgb(0, 104, 172);
            this.lblQuintoBotao.ForeColor = Color.White;
            this.lblQuintoBotao.Location = new Point(472, 1);
            this.lblQuintoBotao.Margin = new Padding(4, 0, 4, 0);
            this.lblQuintoBotao.Name = "lblQuintoBotao";
            this.lblQuintoBotao.Size = new Size(107, 16);
            this.lblQuintoBotao.TabIndex = 92;
            this.lblQuintoBotao.Text = " F5";
            this.lblQuintoBotao.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblQuartoBotao
            // 
            this.lblQuartoBotao.BackColor = Color.FromArgb(0, 104, 172);
            this.lblQuartoBotao.ForeColor = Color.White;
            this.lblQuartoBotao.Location = new Point(353, 1);
            this.lblQuartoBotao.Margin = new Padding(4, 0, 4, 0);
            this.lblQuartoBotao.Name = "lblQuartoBotao";
            this.lblQuartoBotao.Size = new Size(107, 16);
            this.lblQuartoBotao.TabIndex = 90;
            this.lblQuartoBotao.Text = " F4";
            this.lblQuartoBotao.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblSegundoBotao
            // 
            this.lblSegundoBotao.BackColor = Color.FromArgb(0, 104, 172);
            this.lblSegundoBotao.ForeColor = Color.White;
            this.lblSegundoBotao.Location = new Point(124, 1);
            this.lblSegundoBotao.Margin = new Padding(4, 0, 4, 0);
            this.lblSegundoBotao.Name = "lblSegundoBotao";
            this.lblSegundoBotao.Size = new Size(107, 16);
            this.lblSegundoBotao.TabIndex = 5;
            this.lblSegundoBotao.Text = " F2";
            this.lblSegundoBotao.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblTerceiroBotao
            // 
            this.lblTerceiroBotao.BackColor = Color.FromArgb(0, 104, 172);
            this.lblTerceiroBotao.ForeColor = Color.White;
            this.lblTerceiroBotao.Location = new Point(239, 1);
            this.lblTerceiroBotao.Margin = new Padding(4, 0, 4, 0);
            this.lblTerceiroBotao.Name = "lblTerceiroBotao";
            this.lblTerceiroBotao.Size = new Size(107, 16);
            this.lblTerceiroBotao.TabIndex = 4;
            this.lblTerceiroBotao.Text = " F3";
            this.lblTerceiroBotao.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblPrimeiroBotao
            // 
            this.lblPrimeiroBotao.BackColor = Color.FromArgb(0, 104, 172);
            this.lblPrimeiroBotao.ForeColor = Color.White;
            this.lblPrimeiroBotao.Location = new Point(9, 1);
            this.lblPrimeiroBotao.Margin = new Padding(4, 0, 4, 0);
            this.lblPrimeiroBotao.Name = "lblPrimeiroBotao";
            this.lblPrimeiroBotao.Size = new Size(107, 16);
            this.lblPrimeiroBotao.TabIndex = 3;
            this.lblPrimeiroBotao.Text = " F1";
            this.lblPrimeiroBotao.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bSair
            // 
            this.bSair.FlatAppearance.BorderColor = Color.FromArgb(128, 255, 255);
            this.bSair.FlatAppearance.BorderSize = 0;
            this.bSair.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 104, 172);
            this.bSair.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 104, 172);
            this.bSair.FlatStyle = FlatStyle.Flat;
            this.bSair.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bSair.ForeColor = Color.White;
            this.bSair.Location = new Point(468, 4);
            this.bSair.Margin = new Padding(4, 4, 4, 4);
            this.bSair.Name = "bSair";
            this.bSair.Size = new Size(107, 62);
            this.bSair.TabIndex = 93;
            this.bSair.Text = "Sair";
            this.bSair.UseVisualStyleBackColor = true;
            this.bSair.Click += new EventHandler(this.bSair_Click);
            // 
            // bDescontarTitulos
            // 
            this.bDescontarTitulos.FlatAppearance.BorderColor = Color.FromArgb(128, 255, 255);
            this.bDescontarTitulos.FlatAppearance.BorderSize = 0;
            this.bDescontarTitulos.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 104, 172);
            this.bDescontarTitulos.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 104, 172);
            this.bDescontarTitulos.FlatStyle = FlatStyle.Flat;
            this.bDescontarTitulos.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bDescontarTitulos.ForeColor = Color.White;
            this.bDescontarTitulos.Location = new Point(239, 4);
            this.bDescontarTitulos.Margin = new Padding(4, 4, 4, 4);
            this.bDescontarTitulos.Name = "bDescontarTitulos";
            this.bDescontarTitulos.Size = new Size(107, 62);
            this.bDescontarTitulos.TabIndex = 9;
            this.bDescontarTitulos.Text = "Descontar Titulos";
            this.bDescontarTitulos.UseVisualStyleBackColor = true;
            this.bDescontarTitulos.Click += new EventHandler(this.bDescontarTitulos_Click);
            // 
            // bBaixarTitulos
            // 
            this.bBaixarTitulos.FlatAppearance.BorderColor = Color.FromArgb(128, 255, 255);
            this.bBaixarTitulos.FlatAppearance.BorderSize = 0;
            this.bBaixarTitulos.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 104, 172);
            this.bBaixarTitulos.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 104, 172);
            this.bBaixarTitulos.FlatStyle = FlatStyle.Flat;
            this.bBaixarTitulos.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bBaixarTitulos.ForeColor = Color.White;
            this.bBaixarTitulos.Location = new Point(124, 4);
            this.bBaixarTitulos.Margin = new Padding(4, 4, 4, 4);
            this.bBaixarTitulos.Name = "bBaixarTitulos";
            this.bBaixarTitulos.Size = new Size(107, 62);
            this.bBaixarTitulos.TabIndex = 8;
            this.bBaixarTitulos.Text = "Baixar Titulos";
            this.bBaixarTitulos.UseVisualStyleBackColor = true;
            this.bBaixarTitulos.Click += new EventHandler(this.bBaixarTitulos_Click);
            // 
            // bAbrirArquivo
            // 
            this.bAbrirArquivo.FlatAppearance.BorderColor = Color.FromArgb(128, 255, 255);
            this.bAbrirArquivo.FlatAppearance.BorderSize = 0;
            this.bAbrirArquivo.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 104, 172);
            this.bAbrirArquivo.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 104, 172);
            this.bAbrirArquivo.FlatStyle = FlatStyle.Flat;
            this.bAbrirArquivo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bAbrirArquivo.ForeColor = Color.White;
            this.bAbrirArquivo.Location = new Point(9, 4);
            this.bAbrirArquivo.Margin = new Padding(4, 4, 4, 4);
            this.bAbrirArquivo.Name = "bAbrirArquivo";
            this.bAbrirArquivo.Size = new Size(107, 62);
            this.bAbrirArquivo.TabIndex = 7;
            this.bAbrirArquivo.Text = "Abrir Arquivo";
            this.bAbrirArquivo.UseVisualStyleBackColor = true;
            this.bAbrirArquivo.Click += new EventHandler(this.bAbrirArquivo_Click);
            // 
            // bVisualizar
            // 
            this.bVisualizar.FlatAppearance.BorderColor = Color.FromArgb(128, 255, 255);
            this.bVisualizar.FlatAppearance.BorderSize = 0;
            this.bVisualizar.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 104, 172);
            this.bVisualizar.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 104, 172);
            this.bVisualizar.FlatStyle = FlatStyle.Flat;
            this.bVisualizar.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bVisualizar.ForeColor = Color.White;
            this.bVisualizar.Location = new Point(357, 4);
            this.bVisualizar.Margin = new Padding(4, 4, 4, 4);
            this.bVisualizar.Name = "bVisualizar";
            this.bVisualizar.Size = new Size(107, 62);
            this.bVisualizar.TabIndex = 91;
            this.bVisualizar.Text = "Visualizar";
            this.bVisualizar.UseVisualStyleBackColor = true;
            this.bVisualizar.Click += new EventHandler(this.bVisualizar_Click);
            // 
            // lblArquiv
            // 
            this.lblArquiv.AutoSize = true;
            this.lblArquiv.Location = new Point(576, 74);
            this.lblArquiv.Margin = new Padding(4, 0, 4, 0);
            this.lblArquiv.Name = "lblArquiv";
            this.lblArquiv.Size = new Size(130, 20);
            this.lblArquiv.TabIndex = 139;
            this.lblArquiv.Text = "Arquivo de Retorno";
            // 
            // txtDiretorioArquivo
            // 
            this.txtDiretorioArquivo.BorderStyle = BorderStyle.FixedSingle;
            this.txtDiretorioArquivo.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtDiretorioArquivo.Location = new Point(576, 101);
            this.txtDiretorioArquivo.Margin = new Padding(20, 4, 20, 18);
            this.txtDiretorioArquivo.Name = "txtDiretorioArquivo";
            this.txtDiretorioArquivo.Size = new Size(466, 32);
            this.txtDiretorioArquivo.TabIndex = 1;
            // 
            // txtDescricaoConfiguracao
            // 
            this.txtDescricaoConfiguracao.BorderStyle = BorderStyle.FixedSingle;
            this.txtDescricaoConfiguracao.CharacterCasing = CharacterCasing.Upper;
            this.txtDescricaoConfiguracao.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtDescricaoConfiguracao.Location = new Point(208, 101);
            this.txtDescricaoConfiguracao.Margin = new Padding(20, 4, 20, 18);
            this.txtDescricaoConfiguracao.Name = "txtDescricaoConfiguracao";
            this.txtDescricaoConfiguracao.ReadOnly = true;
            this.txtDescricaoConfiguracao.Size = new Size(327, 32);
            this.txtDescricaoConfiguracao.TabIndex = 138;
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.Location = new Point(9, 74);
            this.metroLabel3.Margin = new Padding(4, 0, 4, 0);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new Size(91, 20);
            this.metroLabel3.TabIndex = 136;
            this.metroLabel3.Text = "Configuração";
            // 
            // txtCodigoConfiguracao
            // 
            this.txtCodigoConfiguracao.BorderStyle = BorderStyle.FixedSingle;
            this.txtCodigoConfiguracao.CharacterCasing = CharacterCasing.Upper;
            this.txtCodigoConfiguracao.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtCodigoConfiguracao.Location = new Point(9, 101);
            this.txtCodigoConfiguracao.Margin = new Padding(20, 4, 20, 18);
            this.txtCodigoConfiguracao.Name = "txtCodigoConfiguracao";
            this.txtCodigoConfiguracao.Size = new Size(158, 32);
            this.txtCodigoConfiguracao.TabIndex = 0;
            this.txtCodigoConfiguracao.TextAlign = HorizontalAlignment.Right;
            this.txtCodigoConfiguracao.KeyDown += new KeyEventHandler(this.txtCodigoConfiguracao_KeyDown);
            // 
            // bBuscarDiretorio
            // 
            this.bBuscarDiretorio.BackColor = Color.FromArgb(0, 174, 219);
            this.bBuscarDiretorio.FlatAppearance.BorderColor = Color.FromArgb(0, 174, 219);
            this.bBuscarDiretorio.FlatStyle = FlatStyle.Flat;
            this.bBuscarDiretorio.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.bBuscarDiretorio.ForeColor = Color.White;
            this.bBuscarDiretorio.Location = new Point(1041, 101);
            this.bBuscarDiretorio.Margin = new Padding(4, 4, 4, 4);
            this.bBuscarDiretorio.Name = "bBuscarDiretorio";
            this.bBuscarDiretorio.Size = new Size(36, 33);
            this.bBuscarDiretorio.TabIndex = 143;
            this.bBuscarDiretorio.Text = "...";
            this.bBuscarDiretorio.UseVisualStyleBackColor = false;
            this.bBuscarDiretorio.Click += new EventHandler(this.bBuscarDiretorio_Click);
            // 
            // metroLabel11
            // 
            this.metroLabel11.BackColor = Color.FromArgb(0, 174, 219);
            this.metroLabel11.FontSize = MetroFramework.MetroLabelSize.Small;
            this.metroLabel11.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel11.ForeColor = Color.White;
            this.metroLabel11.Location = new Point(568, 526);
            this.metroLabel11.Margin = new Padding(0, 0, 0, 18);
            this.metroLabel11.Name = "metroLabel11";
            this.metroLabel11.Size = new Size(111, 33);
            this.metroLabel11.TabIndex = 152;
            this.metroLabel11.Text = "Quantidade:";
            this.metroLabel11.TextAlign = ContentAlignment.MiddleRight;
            this.metroLabel11.UseCustomBackColor = true;
            this.metroLabel11.UseCustomForeColor = true;
            // 
            // txtQtdTotal
            // 
            this.txtQtdTotal.BackColor = Color.FromArgb(0, 174, 219);
            this.txtQtdTotal.FontSize = MetroFramework.MetroLabelSize.Small;
            this.txtQtdTotal.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.txtQtdTotal.ForeColor = Color.White;
            this.txtQtdTotal.Location = new Point(679, 526);
            this.txtQtdTotal.Margin = new Padding(0, 0, 0, 18);
            this.txtQtdTotal.Name = "txtQtdTotal";
            this.txtQtdTotal.Size = new Size(111, 33);
            this.txtQtdTotal.TabIndex = 151;
            this.txtQtdTotal.Text = "0";
            this.txtQtdTotal.TextAlign = ContentAlignment.MiddleRight;
            this.txtQtdTotal.UseCustomBackColor = true;
            this.txtQtdTotal.UseCustomForeColor = true;
            // 
            // metroLabel9
            // 
            this.metroLabel9.BackColor = Color.FromArgb(0, 174, 219);
            this.metroLabel9.FontSize = MetroFramework.MetroLabelSize.Small;
            this.metroLabel9.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel9.ForeColor = Color.White;
            this.metroLabel9.Location = new Point(789, 526);
            this.metroLabel9.Margin = new Padding(0, 0, 0, 18);
            this.metroLabel9.Name = "metroLabel9";
            this.metroLabel9.Size = new Size(111, 33);
            this.metroLabel9.TabIndex = 150;
            this.metroLabel9.Text = "Valores:";
            this.metroLabel9.TextAlign = ContentAlignment.MiddleRight;
            this.metroLabel9.UseCustomBackColor = true;
            this.metroLabel9.UseCustomForeColor = true;
            // 
            // txtValorTotal
            // 
            this.txtValorTotal.BackColor = Color.FromArgb(0, 174, 219);
            this.txtValorTotal.FontSize = MetroFramework.MetroLabelSize.Small;
            this.txtValorTotal.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.txtValorTotal.ForeColor = Color.White;
            this.txtValorTotal.Location = new Point(900, 526);
            this.txtValorTotal.Margin = new Padding(0, 0, 0, 18);
            this.txtValorTotal.Name = "txtValorTotal";
            this.txtValorTotal.Size = new Size(177, 33);
            this.txtValorTotal.TabIndex = 149;
            this.txtValorTotal.Text = "0,00";
            this.txtValorTotal.TextAlign = ContentAlignment.MiddleRight;
            this.txtValorTotal.UseCustomBackColor = true;
            this.txtValorTotal.UseCustomForeColor = true;
            // 
            // txtDescricaoTotalizador
            // 
            this.txtDescricaoTotalizador.BackColor = Color.FromArgb(0, 174, 219);
            this.txtDescricaoTotalizador.FontSize = MetroFramework.MetroLabelSize.Small;
            this.txtDescricaoTotalizador.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.txtDescricaoTotalizador.ForeColor = Color.White;
            this.txtDescricaoTotalizador.Location = new Point(9, 526);
            this.txtDescricaoTotalizador.Margin = new Padding(4, 0, 4, 18);
            this.txtDescricaoTotalizador.Name = "txtDescricaoTotalizador";
            this.txtDescricaoTotalizador.Size = new Size(1068, 33);
            this.txtDescricaoTotalizador.TabIndex = 148;
            this.txtDescricaoTotalizador.Text = "Total de Liquidações";
            this.txtDescricaoTotalizador.TextAlign = ContentAlignment.MiddleLeft;
            this.txtDescricaoTotalizador.UseCustomBackColor = true;
            this.txtDescricaoTotalizador.UseCustomForeColor = true;
            // 
            // FormBaixaRetorno
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new Size(1088, 666);
            this.ControlBox = false;
            this.Controls.Add(this.metroLabel11);
            this.Controls.Add(this.txtQtdTotal);
            this.Controls.Add(this.metroLabel9);
            this.Controls.Add(this.txtValorTotal);
            this.Controls.Add(this.txtDescricaoTotalizador);
            this.Controls.Add(this.bBuscarDiretorio);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblArquiv);
            this.Controls.Add(this.txtDiretorioArquivo);
            this.Controls.Add(this.txtDescricaoConfiguracao);
            this.Controls.Add(this.metroLabel3);
            this.Controls.Add(this.txtCodigoConfiguracao);
            this.Controls.Add(this.gridBoletos);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.Name = "FormBaixaRetorno";
            this.Padding = new Padding(27, 74, 27, 25);
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.Text = "Baixa de Retorno";
            this.KeyDown += new KeyEventHandler(this.FormBaixaRetorno_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridBoletos)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MetroFramework.Controls.MetroGrid gridBoletos;
        private Panel panel1;
        private Panel panel2;
        private Label lblQuartoBotao;
        private Label lblSegundoBotao;
        private Label lblTerceiroBotao;
        private Label lblPrimeiroBotao;
        private Button bDescontarTitulos;
        private Button bBaixarTitulos;
        private Button bAbrirArquivo;
        private Button bVisualizar;
        private MetroFramework.Controls.MetroLabel lblArquiv;
        private TextBox txtDiretorioArquivo;
        private TextBox txtDescricaoConfiguracao;
        private MetroFramework.Controls.MetroLabel metroLabel3;
        private TextBox txtCodigoConfiguracao;
        private Button bBuscarDiretorio;
        private DataGridViewTextBoxColumn Objeto;
        private DataGridViewCheckBoxColumn X;
        private DataGridViewTextBoxColumn StatusTitulo;
        private DataGridViewTextBoxColumn CodigoOcorrencia;
        private DataGridViewTextBoxColumn Ocorrencia;
        private DataGridViewTextBoxColumn DataOcorrencia;
        private DataGridViewTextBoxColumn Documento;
        private DataGridViewTextBoxColumn NossoNumero;
        private DataGridViewTextBoxColumn Cliente;
        private DataGridViewTextBoxColumn Vencimento;
        private DataGridViewTextBoxColumn Valor;
        private Button bSair;
        private Label lblQuintoBotao;
        private MetroFramework.Controls.MetroLabel metroLabel11;
        private MetroFramework.Controls.MetroLabel txtQtdTotal;
        private MetroFramework.Controls.MetroLabel metroLabel9;
        private MetroFramework.Controls.MetroLabel txtValorTotal;
        private MetroFramework.Controls.MetroLabel txtDescricaoTotalizador;

        #endregion
    }
}
