namespace TortaFen
{
    partial class CatalogoECFAutorizado
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gpbDadosECF = new SabreFramework.Apresentacao.Win.Controles.Agrupadores.SbGroupBox();
            this.txtTotalizadorGeral = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.sbLabel5 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtCodigo = new System.Windows.Forms.MaskedTextBox();
            this.txtHoraSB = new System.Windows.Forms.MaskedTextBox();
            this.txtModelo = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.sbLabel4 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.gpbCodigoNacionalECF = new System.Windows.Forms.GroupBox();
            this.txtVersaoCC = new System.Windows.Forms.MaskedTextBox();
            this.txtModeloCC = new System.Windows.Forms.MaskedTextBox();
            this.txtMarcaCC = new System.Windows.Forms.MaskedTextBox();
            this.sbLabel1 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.sbLabel2 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.sbLabel3 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.lblIdentificador = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtTipo = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.label10 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtMarca = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.label8 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.label5 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtDataSB = new System.Windows.Forms.MaskedTextBox();
            this.label4 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtVersaoSB = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.label3 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtSerie = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.label2 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.label1 = new SabreFramework.Apresentacao.Win.Controles.SbLabel();
            this.txtMFAdicional = new SabreFramework.Apresentacao.Win.Controles.SbTextEdit();
            this.toolTipDataSB = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipHoraSB = new System.Windows.Forms.ToolTip(this.components);
            this.gpbECFsAutorizados = new System.Windows.Forms.GroupBox();
            this.gdcECFs = new DevExpress.XtraGrid.GridControl();
            this.bsECFs = new System.Windows.Forms.BindingSource(this.components);
            this.gdvECFs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCodigo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerie = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMFAdicional = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTipo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMarca = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModelo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolTipGT = new System.Windows.Forms.ToolTip(this.components);
            this.gpbDadosECF.SuspendLayout();
            this.gpbCodigoNacionalECF.SuspendLayout();
            this.gpbECFsAutorizados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdcECFs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsECFs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdvECFs)).BeginInit();
            this.SuspendLayout();
            // 
            // gpbDadosECF
            // 
            this.gpbDadosECF.Bloqueavel = true;
            this.gpbDadosECF.Controls.Add(this.txtTotalizadorGeral);
            this.gpbDadosECF.Controls.Add(this.sbLabel5);
            this.gpbDadosECF.Controls.Add(this.txtCodigo);
            this.gpbDadosECF.Controls.Add(this.txtHoraSB);
            this.gpbDadosECF.Controls.Add(this.txtModelo);
            this.gpbDadosECF.Controls.Add(this.sbLabel4);
            this.gpbDadosECF.Controls.Add(this.gpbCodigoNacionalECF);
            this.gpbDadosECF.Controls.Add(this.lblIdentificador);
            this.gpbDadosECF.Controls.Add(this.txtTipo);
            this.gpbDadosECF.Controls.Add(this.label10);
            this.gpbDadosECF.Controls.Add(this.txtMarca);
            this.gpbDadosECF.Controls.Add(this.label8);
            this.gpbDadosECF.Controls.Add(this.label5);
            this.gpbDadosECF.Controls.Add(this.txtDataSB);
            this.gpbDadosECF.Controls.Add(this.label4);
            this.gpbDadosECF.Controls.Add(this.txtVersaoSB);
            this.gpbDadosECF.Controls.Add(this.label3);
            this.gpbDadosECF.Controls.Add(this.txtSerie);
            this.gpbDadosECF.Controls.Add(this.label2);
            this.gpbDadosECF.Controls.Add(this.label1);
            this.gpbDadosECF.Controls.Add(this.txtMFAdicional);
            this.gpbDadosECF.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpbDadosECF.Habilitado = true;
            this.gpbDadosECF.Location = new System.Drawing.Point(0, 0);
            this.gpbDadosECF.Marcado = false;
            this.gpbDadosECF.Name = "gpbDadosECF";
            this.gpbDadosECF.Sabre.IndiceGlobalizacao = null;
            this.gpbDadosECF.Size = new System.Drawing.Size(729, 94);
            this.gpbDadosECF.TabIndex = 4;
            this.gpbDadosECF.TabStop = false;
            this.gpbDadosECF.Text = "Dados do ECF";
            // 
            // txtTotalizadorGeral
            // 
            this.txtTotalizadorGeral.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTotalizadorGeral.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalizadorGeral.Location = new System.Drawing.Point(567, 67);
            this.txtTotalizadorGeral.Marcado = false;
            this.txtTotalizadorGeral.MaxLength = 20;
            this.txtTotalizadorGeral.Name = "txtTotalizadorGeral";
            this.txtTotalizadorGeral.Size = new System.Drawing.Size(156, 20);
            this.txtTotalizadorGeral.TabIndex = 9;
            this.toolTipGT.SetToolTip(this.txtTotalizadorGeral, "Totalizador Geral");
            // 
            // sbLabel5
            // 
            this.sbLabel5.AutoSize = true;
            this.sbLabel5.Location = new System.Drawing.Point(539, 69);
            this.sbLabel5.Marcado = false;
            this.sbLabel5.Name = "sbLabel5";
            this.sbLabel5.Sabre.IndiceGlobalizacao = null;
            this.sbLabel5.Size = new System.Drawing.Size(22, 13);
            this.sbLabel5.TabIndex = 28;
            this.sbLabel5.Text = "GT";
            // 
            // txtCodigo
            // 
            this.txtCodigo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCodigo.Location = new System.Drawing.Point(80, 14);
            this.txtCodigo.Mask = "000";
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(29, 20);
            this.txtCodigo.TabIndex = 0;
            this.txtCodigo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtHoraSB
            // 
            this.txtHoraSB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHoraSB.Location = new System.Drawing.Point(464, 67);
            this.txtHoraSB.Mask = "000000";
            this.txtHoraSB.Name = "txtHoraSB";
            this.txtHoraSB.Size = new System.Drawing.Size(44, 20);
            this.txtHoraSB.TabIndex = 8;
            this.toolTipHoraSB.SetToolTip(this.txtHoraSB, "HHMMSS");
            // 
            // txtModelo
            // 
            this.txtModelo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtModelo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtModelo.Location = new System.Drawing.Point(263, 67);
            this.txtModelo.Marcado = false;
            this.txtModelo.MaxLength = 20;
            this.txtModelo.Name = "txtModelo";
            this.txtModelo.Size = new System.Drawing.Size(129, 20);
            this.txtModelo.TabIndex = 5;
            // 
            // sbLabel4
            // 
            this.sbLabel4.AutoSize = true;
            this.sbLabel4.Location = new System.Drawing.Point(215, 69);
            this.sbLabel4.Marcado = false;
            this.sbLabel4.Name = "sbLabel4";
            this.sbLabel4.Sabre.IndiceGlobalizacao = null;
            this.sbLabel4.Size = new System.Drawing.Size(42, 13);
            this.sbLabel4.TabIndex = 26;
            this.sbLabel4.Text = "Modelo";
            // 
            // gpbCodigoNacionalECF
            // 
            this.gpbCodigoNacionalECF.Controls.Add(this.txtVersaoCC);
            this.gpbCodigoNacionalECF.Controls.Add(this.txtModeloCC);
            this.gpbCodigoNacionalECF.Controls.Add(this.txtMarcaCC);
            this.gpbCodigoNacionalECF.Controls.Add(this.sbLabel1);
            this.gpbCodigoNacionalECF.Controls.Add(this.sbLabel2);
            this.gpbCodigoNacionalECF.Controls.Add(this.sbLabel3);
            this.gpbCodigoNacionalECF.Location = new System.Drawing.Point(540, 9);
            this.gpbCodigoNacionalECF.Name = "gpbCodigoNacionalECF";
            this.gpbCodigoNacionalECF.Size = new System.Drawing.Size(183, 51);
            this.gpbCodigoNacionalECF.TabIndex = 25;
            this.gpbCodigoNacionalECF.TabStop = false;
            this.gpbCodigoNacionalECF.Text = "Código Nacional de Identificação";
            // 
            // txtVersaoCC
            // 
            this.txtVersaoCC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVersaoCC.Location = new System.Drawing.Point(139, 26);
            this.txtVersaoCC.Mask = "00";
            this.txtVersaoCC.Name = "txtVersaoCC";
            this.txtVersaoCC.Size = new System.Drawing.Size(19, 20);
            this.txtVersaoCC.TabIndex = 2;
            // 
            // txtModeloCC
            // 
            this.txtModeloCC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtModeloCC.Location = new System.Drawing.Point(74, 26);
            this.txtModeloCC.Mask = "00";
            this.txtModeloCC.Name = "txtModeloCC";
            this.txtModeloCC.Size = new System.Drawing.Size(19, 20);
            this.txtModeloCC.TabIndex = 1;
            // 
            // txtMarcaCC
            // 
            this.txtMarcaCC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMarcaCC.Location = new System.Drawing.Point(9, 26);
            this.txtMarcaCC.Mask = "00";
            this.txtMarcaCC.Name = "txtMarcaCC";
            this.txtMarcaCC.Size = new System.Drawing.Size(19, 20);
            this.txtMarcaCC.TabIndex = 0;
            // 
            // sbLabel1
            // 
            this.sbLabel1.AutoSize = true;
            this.sbLabel1.Location = new System.Drawing.Point(6, 11);
            this.sbLabel1.Marcado = false;
            this.sbLabel1.Name = "sbLabel1";
            this.sbLabel1.Sabre.IndiceGlobalizacao = null;
            this.sbLabel1.Size = new System.Drawing.Size(37, 13);
            this.sbLabel1.TabIndex = 21;
            this.sbLabel1.Text = "Marca";
            // 
            // sbLabel2
            // 
            this.sbLabel2.AutoSize = true;
            this.sbLabel2.Location = new System.Drawing.Point(136, 11);
            this.sbLabel2.Marcado = false;
            this.sbLabel2.Name = "sbLabel2";
            this.sbLabel2.Sabre.IndiceGlobalizacao = null;
            this.sbLabel2.Size = new System.Drawing.Size(40, 13);
            this.sbLabel2.TabIndex = 19;
            this.sbLabel2.Text = "Versão";
            // 
            // sbLabel3
            // 
            this.sbLabel3.AutoSize = true;
            this.sbLabel3.Location = new System.Drawing.Point(71, 11);
            this.sbLabel3.Marcado = false;
            this.sbLabel3.Name = "sbLabel3";
            this.sbLabel3.Sabre.IndiceGlobalizacao = null;
            this.sbLabel3.Size = new System.Drawing.Size(42, 13);
            this.sbLabel3.TabIndex = 17;
            this.sbLabel3.Text = "Modelo";
            // 
            // lblIdentificador
            // 
            this.lblIdentificador.AutoSize = true;
            this.lblIdentificador.Location = new System.Drawing.Point(34, 16);
            this.lblIdentificador.Marcado = false;
            this.lblIdentificador.Name = "lblIdentificador";
            this.lblIdentificador.Sabre.IndiceGlobalizacao = null;
            this.lblIdentificador.Size = new System.Drawing.Size(40, 13);
            this.lblIdentificador.TabIndex = 23;
            this.lblIdentificador.Text = "Código";
            // 
            // txtTipo
            // 
            this.txtTipo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTipo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTipo.Location = new System.Drawing.Point(263, 14);
            this.txtTipo.Marcado = false;
            this.txtTipo.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipo.MaxLength = 7;
            this.txtTipo.Name = "txtTipo";
            this.txtTipo.Size = new System.Drawing.Size(58, 20);
            this.txtTipo.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(231, 16);
            this.label10.Marcado = false;
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Sabre.IndiceGlobalizacao = null;
            this.label10.Size = new System.Drawing.Size(28, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "Tipo";
            // 
            // txtMarca
            // 
            this.txtMarca.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMarca.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMarca.Location = new System.Drawing.Point(263, 40);
            this.txtMarca.Marcado = false;
            this.txtMarca.MaxLength = 20;
            this.txtMarca.Name = "txtMarca";
            this.txtMarca.Size = new System.Drawing.Size(129, 20);
            this.txtMarca.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(220, 42);
            this.label8.Marcado = false;
            this.label8.Name = "label8";
            this.label8.Sabre.IndiceGlobalizacao = null;
            this.label8.Size = new System.Drawing.Size(37, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "Marca";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(411, 69);
            this.label5.Marcado = false;
            this.label5.Name = "label5";
            this.label5.Sabre.IndiceGlobalizacao = null;
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Hora SB";
            // 
            // txtDataSB
            // 
            this.txtDataSB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDataSB.Location = new System.Drawing.Point(464, 40);
            this.txtDataSB.Mask = "00000000";
            this.txtDataSB.Name = "txtDataSB";
            this.txtDataSB.Size = new System.Drawing.Size(55, 20);
            this.txtDataSB.TabIndex = 7;
            this.toolTipDataSB.SetToolTip(this.txtDataSB, "AAAAMMDD");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(411, 43);
            this.label4.Marcado = false;
            this.label4.Name = "label4";
            this.label4.Sabre.IndiceGlobalizacao = null;
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Data SB";
            // 
            // txtVersaoSB
            // 
            this.txtVersaoSB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVersaoSB.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVersaoSB.Location = new System.Drawing.Point(464, 14);
            this.txtVersaoSB.Marcado = false;
            this.txtVersaoSB.MaxLength = 10;
            this.txtVersaoSB.Name = "txtVersaoSB";
            this.txtVersaoSB.Size = new System.Drawing.Size(66, 20);
            this.txtVersaoSB.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(401, 16);
            this.label3.Marcado = false;
            this.label3.Name = "label3";
            this.label3.Sabre.IndiceGlobalizacao = null;
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Versão SB";
            // 
            // txtSerie
            // 
            this.txtSerie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSerie.Location = new System.Drawing.Point(80, 40);
            this.txtSerie.Marcado = false;
            this.txtSerie.MaxLength = 20;
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(127, 20);
            this.txtSerie.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(43, 42);
            this.label2.Marcado = false;
            this.label2.Name = "label2";
            this.label2.Sabre.IndiceGlobalizacao = null;
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Série";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 69);
            this.label1.Marcado = false;
            this.label1.Name = "label1";
            this.label1.Sabre.IndiceGlobalizacao = null;
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "MF Adicional";
            // 
            // txtMFAdicional
            // 
            this.txtMFAdicional.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMFAdicional.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMFAdicional.Location = new System.Drawing.Point(80, 66);
            this.txtMFAdicional.Marcado = false;
            this.txtMFAdicional.MaxLength = 1;
            this.txtMFAdicional.Name = "txtMFAdicional";
            this.txtMFAdicional.Size = new System.Drawing.Size(29, 20);
            this.txtMFAdicional.TabIndex = 2;
            // 
            // gpbECFsAutorizados
            // 
            this.gpbECFsAutorizados.Controls.Add(this.gdcECFs);
            this.gpbECFsAutorizados.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpbECFsAutorizados.Location = new System.Drawing.Point(0, 94);
            this.gpbECFsAutorizados.Name = "gpbECFsAutorizados";
            this.gpbECFsAutorizados.Size = new System.Drawing.Size(729, 233);
            this.gpbECFsAutorizados.TabIndex = 5;
            this.gpbECFsAutorizados.TabStop = false;
            this.gpbECFsAutorizados.Text = "ECFs Autorizados";
            // 
            // gdcECFs
            // 
            this.gdcECFs.DataSource = this.bsECFs;
            this.gdcECFs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdcECFs.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
            this.gdcECFs.Location = new System.Drawing.Point(3, 16);
            this.gdcECFs.MainView = this.gdvECFs;
            this.gdcECFs.Margin = new System.Windows.Forms.Padding(2);
            this.gdcECFs.Name = "gdcECFs";
            this.gdcECFs.Size = new System.Drawing.Size(723, 214);
            this.gdcECFs.TabIndex = 1;
            this.gdcECFs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gdvECFs});
            // 
            // bsECFs
            // 
            this.bsECFs.DataSource = typeof(SabreFramework.DominioProblema.Interfaces.IECF);
            // 
            // gdvECFs
            // 
            this.gdvECFs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCodigo,
            this.colSerie,
            this.colMFAdicional,
            this.colTipo,
            this.colMarca,
            this.colModelo});
            this.gdvECFs.GridControl = this.gdcECFs;
            this.gdvECFs.Name = "gdvECFs";
            this.gdvECFs.OptionsBehavior.Editable = false;
            this.gdvECFs.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gdvECFs_FocusedRowChanged);
            this.gdvECFs.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gdvECFs_SelectionChanged);
            this.gdvECFs.DataSourceChanged += new System.EventHandler(this.gdvECFs_DataSourceChanged);
            // 
            // colCodigo
            // 
            this.colCodigo.Caption = "Código";
            this.colCodigo.FieldName = "Codigo";
            this.colCodigo.Name = "colCodigo";
            this.colCodigo.Visible = true;
            this.colCodigo.VisibleIndex = 0;
            this.colCodigo.Width = 60;
            // 
            // colSerie
            // 
            this.colSerie.Caption = "Série";
            this.colSerie.FieldName = "Serie";
            this.colSerie.Name = "colSerie";
            this.colSerie.Visible = true;
            this.colSerie.VisibleIndex = 1;
            this.colSerie.Width = 166;
            // 
            // colMFAdicional
            // 
            this.colMFAdicional.Caption = "MF Adicional";
            this.colMFAdicional.FieldName = "MFAdicional";
            this.colMFAdicional.Name = "colMFAdicional";
            this.colMFAdicional.Visible = true;
            this.colMFAdicional.VisibleIndex = 2;
            this.colMFAdicional.Width = 88;
            // 
            // colTipo
            // 
            this.colTipo.Caption = "Tipo";
            this.colTipo.FieldName = "Tipo";
            this.colTipo.Name = "colTipo";
            this.colTipo.Visible = true;
            this.colTipo.VisibleIndex = 3;
            this.colTipo.Width = 100;
            // 
            // colMarca
            // 
            this.colMarca.Caption = "Marca";
            this.colMarca.FieldName = "Marca";
            this.colMarca.Name = "colMarca";
            this.colMarca.Visible = true;
            this.colMarca.VisibleIndex = 4;
            this.colMarca.Width = 120;
            // 
            // colModelo
            // 
            this.colModelo.Caption = "Modelo";
            this.colModelo.FieldName = "Modelo";
            this.colModelo.Name = "colModelo";
            this.colModelo.Visible = true;
            this.colModelo.VisibleIndex = 5;
            this.colModelo.Width = 150;
            // 
            // CatalogoECFAutorizado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpbECFsAutorizados);
            this.Controls.Add(this.gpbDadosECF);
            this.Name = "CatalogoECFAutorizado";
            this.Size = new System.Drawing.Size(729, 328);
            this.gpbDadosECF.ResumeLayout(false);
            this.gpbDadosECF.PerformLayout();
            this.gpbCodigoNacionalECF.ResumeLayout(false);
            this.gpbCodigoNacionalECF.PerformLayout();
            this.gpbECFsAutorizados.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdcECFs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsECFs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdvECFs)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private SabreFramework.Apresentacao.Win.Controles.Agrupadores.SbGroupBox gpbDadosECF;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel lblIdentificador;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtTipo;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel label10;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtMarca;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel label8;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel label5;
        private System.Windows.Forms.MaskedTextBox txtDataSB;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel label4;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtVersaoSB;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel label3;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtSerie;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel label2;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel label1;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtMFAdicional;
        private System.Windows.Forms.GroupBox gpbCodigoNacionalECF;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel sbLabel1;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel sbLabel2;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel sbLabel3;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel sbLabel4;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtModelo;
        private System.Windows.Forms.ToolTip toolTipDataSB;
        private System.Windows.Forms.ToolTip toolTipHoraSB;
        private System.Windows.Forms.MaskedTextBox txtHoraSB;
        private System.Windows.Forms.MaskedTextBox txtVersaoCC;
        private System.Windows.Forms.MaskedTextBox txtModeloCC;
        private System.Windows.Forms.MaskedTextBox txtMarcaCC;
        private System.Windows.Forms.MaskedTextBox txtCodigo;
        private System.Windows.Forms.GroupBox gpbECFsAutorizados;
        private DevExpress.XtraGrid.GridControl gdcECFs;
        private DevExpress.XtraGrid.Views.Grid.GridView gdvECFs;
        private System.Windows.Forms.BindingSource bsECFs;
        private DevExpress.XtraGrid.Columns.GridColumn colCodigo;
        private DevExpress.XtraGrid.Columns.GridColumn colSerie;
        private DevExpress.XtraGrid.Columns.GridColumn colMFAdicional;
        private DevExpress.XtraGrid.Columns.GridColumn colTipo;
        private DevExpress.XtraGrid.Columns.GridColumn colMarca;
        private DevExpress.XtraGrid.Columns.GridColumn colModelo;
        private SabreFramework.Apresentacao.Win.Controles.SbTextEdit txtTotalizadorGeral;
        private SabreFramework.Apresentacao.Win.Controles.SbLabel sbLabel5;
        private System.Windows.Forms.ToolTip toolTipGT;
    }
}
