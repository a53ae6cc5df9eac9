using SPED.PrototipoCriador.Interfaces.Fachada;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SabreFramework.Anotadores.Criacao;
using SabreFramework.Persistencia.Interfaces;
using BRIREVAN.InterfacesNegocio;
using BRIREVAN.Uteis;
using SPED.PrototipoCriador.Interfaces;
using SPED.PrototipoCriador.Uteis;
using SPED.PrototipoCriador.Uteis.Enumeradores;
using ThreadState = System.Threading.ThreadState;

namespace BRIREVAN.Adapter.Servicos
{
    [Singleton]
    [InterfaceReferencia(typeof(IServicoDeObtencaoDadosSPEDICMS))]
    public partial class ServicoDeObtencaoDadosSPEDICMS : ServicoDeObtencaoDadosSPED, IServicoDeObtencaoDadosSPEDICMS
    {
        protected double vl_icms_uf_rem_total;
        protected string _wdataanoinventario;
        protected IDictionary<long, IList<ArrayList>> _dicionarioCaixaEcf = new Dictionary<long, IList<ArrayList>>();

        protected IDictionary<long, IList<ArrayList>> _dicionarioAnaliticoC190 = new Dictionary<long, IList<ArrayList>>();

        protected IDictionary<long, IList<ArrayList>> _dicionarioAnaliticoC190Dv = new Dictionary<long, IList<ArrayList>>();
        protected IDictionary<long, IList<ArrayList>> _dicionarioAnaliticoC190E = new Dictionary<long, IList<ArrayList>>();
        protected IDictionary<long, IList<ArrayList>> _dicionarioAnaliticoC190C = new Dictionary<long, IList<ArrayList>>();

        /// <summary>
        /// The running totals are kept on the instance. Because the class is marked Singleton, they
        /// carry over from one generated file to the next unless something else clears them.
        /// </summary>
        protected IDictionary<TotalizadoresBlocoE, double> totalizadoresBlocoE = new Dictionary<TotalizadoresBlocoE, double>();
        protected IDictionary<IdentificadorItemE510, ValorItemE510> totalizadoresBlocoE510 = new Dictionary<IdentificadorItemE510, ValorItemE510>();

        protected double total_c197 = 0;

        /// <summary>
        /// Sequence counter for G140, starting at 1.
        /// </summary>
        protected int sequencia_g140 = 1;

        public ServicoDeObtencaoDadosSPEDICMS() : base()
        {
            this.IniciarDicionarioTotalizadoresBlocoE();
        }

        /// <summary>
        /// The four block E totals must exist before AcumuleTotalizador adds to them. The indexer's
        /// += throws KeyNotFoundException for a key that was never added.
        /// </summary>
        private void IniciarDicionarioTotalizadoresBlocoE()
        {
            this.totalizadoresBlocoE.Add(TotalizadoresBlocoE.E100, 0.0);
            this.totalizadoresBlocoE.Add(TotalizadoresBlocoE.E110, 0.0);
            this.totalizadoresBlocoE.Add(TotalizadoresBlocoE.E500, 0.0);
            this.totalizadoresBlocoE.Add(TotalizadoresBlocoE.E520, 0.0);
        }

        /// <summary>
        /// Adds the value to the running total for a block E key. Totals only grow while one
        /// instance is alive, and nothing here resets them. The result is always true.
        /// </summary>
        protected bool AcumuleTotalizador(TotalizadoresBlocoE identificador, double valor)
        {
            this.totalizadoresBlocoE[identificador] += valor;
            return true;
        }
        #region 0

        #region 0100

        public IList<ArrayList> ObtenhaRegistro0150(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai)
        {
            // The accounting flag selects between the plain customer query and the variant that
            // includes fixed assets. The SQL is left in strSQL for the base class to run.
            var tipo = Contexto.Get(EIdentificadoresContexto.GERAR_CONTABILIDADE).Equals(0) ? QueriesObtencaoDadosSPEDFiscal.Queries["cliente"] : QueriesObtencaoDadosSPEDFiscal.Queries["clienteAtivoFixo"];
            this.strSQL = String.Format(tipo, this._dataInicial, this._dataFinal, this._empresa, _sped.AgrupamentoPadraoVariosRegistros);
            return base.ObtenhaRegistro0150(documento, bloco, registro, dadoPai);
        }

        #endregion

        #region 0190

        public IList<ArrayList> ObtenhaRegistro0190(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai)
        {
            // Inventory reference year: the year of _dataFinal, minus one unless the period starts
            // in December. Example: a period from 2024-03-01 gives "2023", and one from 2024-12-01
            // gives "2024". Dates must be "yyyy-MM-dd" strings, or Substring(0, 4) and
            // Substring(5, 2) pick the wrong parts.
            _wdataanoinventario = (Convert.ToInt32(_dataFinal.Substring(0, 4)) + ((!_dataInicial.Substring(5, 2).Equals("12")) ? (-1) : 0)).ToString();
            // Only the first three digits of the CNAE code are used, and other characters are
            // skipped. When there is no row, or the code has fewer than three digits, cnae stays
            // 0 and only the industrial branch test applies.
            ICursor c = this.ObtenhaComando("SELECT codigo_cnae FROM empresa_adicional WHERE id_empresa = " + this._empresa)   .ObtenhaCursor();

            int cnae = 0;
            if (c.Proximo())
                cnae = GrupoCnae(c.ObtenhaString("codigo_cnae"));

            c.Dispose();
            // Industrial companies, and CNAE groups 462 to 469, get units drawn from industrial
            // movements, invoices and the last closed inventory. Every other company uses the
            // stored queries.
            if (Contexto.Get(EIdentificadoresContexto.RAMO_ATIVIDADE).Equals(ERamoAtividade.INDUSTRIAL) || (cnae >= 462 && cnae <= 469))
            {
                // "0" is the fallback inventory id when no earlier inventory exists, so the
                // inventory part of the union finds no rows instead of producing invalid SQL.
                string inv = "0";
                this.strSQL = "SELECT INV.pk_inventario ";
                this.strSQL += "FROM  tb_inventario AS INV ";
                // Picks the most recent inventory with situacao '2' dated strictly before the
                // period start.
                this.strSQL += "WHERE INV.pk_inventario = (SELECT TI.pk_inventario FROM tb_inventario AS TI WHERE TI.fk_empresa = '" + _empresa + "' AND TI.data_inventario < '" +
                               _dataInicial + "' AND TI.situacao = '2' ORDER BY TI.data_inventario DESC LIMIT 1) ";
                ICursor i = this.ObtenhaComando(strSQL).ObtenhaCursor();

                if (i.Proximo())
                {
                    inv = i.ObtenhaString("pk_inventario");
                }

                i.Dispose();
                // strSQL is reset before the unit query is built, because the inventory lookup
                // also used this field.
                strSQL = "";
                // Common unit codes get fixed descriptions. Any other code falls back to the
                // description stored in cadastro_unidades.
                this.strSQL = "SELECT DISTINCT unidade, CASE WHEN unidade = 'UN' THEN 'UNIDADE' WHEN unidade = 'KG' THEN 'QUILOGRAMA' WHEN unidade = 'LT' THEN 'LITRO' WHEN unidade = 'PC' THEN 'PEÇA' WHEN unidade = 'MT' THEN 'METRO' ELSE descricao END AS DescUnidade ";
                this.strSQL += "FROM cadastro_unidades ";
                this.strSQL += "WHERE unidade IN( ";
                this.strSQL += "     SELECT PRO.unidade ";
                this.strSQL += "     FROM movimento_industria MI INNER JOIN produto PRO ON MI.codigo_mp = PRO.codigo ";
                this.strSQL += "     WHERE MI.data_pedido between '"+_dataInicial+"' and '"+_dataFinal+"' AND (MI.quantidade_mp > 0 or MI.qtd_perda > 0) AND MI.status <> 'C' ";
                this.strSQL += "     UNION ALL ";
                this.strSQL += "\t    SELECT MNFS.unidade ";
                this.strSQL += "\t    FROM movimento_nota_fiscal_saida MNFS INNER JOIN movimento_cabecalho_nota_fiscal_saida MCNFS ON MCNFS.empresa = MNFS.empresa AND MCNFS.sequencia = MNFS.sequencia ";
                // The OR is not wrapped in parentheses, so its second half takes output invoices
                // with a coupon number greater than zero no matter what model or service-tax value
                // they have.
                this.strSQL += "     WHERE MNFS.empresa = " + this._empresa + " AND MCNFS.data_de_emissao BETWEEN '" + this._dataInicial + "' AND '" + this._dataFinal + "' AND (MCNFS.modelo_nf IN ('1','1A','4') AND MCNFS.valor_do_iss = 0) OR (MNFS.empresa = " + this._empresa + " AND MCNFS.data_de_emissao BETWEEN '" + this._dataInicial + "' AND '" + this._dataFinal + "' AND MCNFS.numero_do_cupom > 0) ";
                this.strSQL += "     GROUP BY MNFS.unidade ";
                this.strSQL += "     UNION ALL ";
                this.strSQL += "     SELECT DISTINCT UPPER(MNFD.unidade) ";
                this.strSQL += "     FROM movimento_nota_fiscal_devolvida MNFD INNER JOIN movimento_cabecalho_nota_fiscal_devolvida MCNFD ON MCNFD.empresa = MNFD.empresa AND MCNFD.sequencia = MNFD.sequencia ";
                this.strSQL += "     WHERE MNFD.empresa = "+this._empresa+" AND MCNFD.data_emissao_devolvida BETWEEN '"+this._dataInicial+"' AND '" + this._dataFinal + "' AND MCNFD.emissao_dev = '2' AND MCNFD.modelo_nf IN ('1','1A','4','55') ";
                this.strSQL += "     GROUP BY MNFD.unidade ";
                this.strSQL += "     UNION ALL ";
                this.strSQL += "     SELECT DISTINCT UPPER(MNFE.unidade) ";
                this.strSQL += "     FROM movimento_nota_fiscal_entrada MNFE INNER JOIN movimento_cabecalho_nota_fiscal_entrada MCNFE ON MCNFE.empresa = MNFE.empresa AND MCNFE.sequencia = MNFE.sequencia ";
                // The first entry-invoice subquery takes the unit typed on the item, and the next
                // one takes the unit from the product record. Both are needed so that every unit
                // referred to in product rows appears here.
                this.strSQL += "     WHERE MNFE.empresa = " + this._empresa + " AND MCNFE.conta_consumo = 0 AND MCNFE.total_da_nota <> 0 AND MCNFE.data_de_entrada BETWEEN '" + this._dataInicial + "' AND '" + this._dataFinal + "' AND MCNFE.codigo_situacao_sped <> '8' AND (MCNFE.impresso_nf = 1 AND MCNFE.modelo_nf IN ('1','1A','4') OR MCNFE.impresso_nf = 0) ";
                this.strSQL += "     GROUP BY MNFE.unidade ";
                this.strSQL += "     UNION ALL ";
                this.strSQL += "     SELECT DISTINCT UPPER(PRO.unidade) ";
                this.strSQL += "     FROM movimento_nota_fiscal_entrada MNFE INNER JOIN movimento_cabecalho_nota_fiscal_entrada MCNFE ON MCNFE.empresa = MNFE.empresa AND MCNFE.sequencia = MNFE.sequencia INNER JOIN produto PRO ON MNFE.codigo_do_produto = PRO.codigo ";
                this.strSQL += "     WHERE MNFE.empresa = " + this._empresa + " AND MCNFE.conta_consumo = 0 AND MCNFE.total_da_nota <> 0 AND MCNFE.data_de_entrada BETWEEN '" + this._dataInicial + "' AND '" + this._dataFinal + "' AND MCNFE.codigo_situacao_sped <> '8' AND (MCNFE.impresso_nf = 1 AND MCNFE.modelo_nf IN ('1','1A','4') OR MCNFE.impresso_nf = 0) ";
                this.strSQL += "     GROUP BY PRO.unidade ";
                this.strSQL += "     UNION ALL ";
                this.strSQL += "     SELECT DISTINCT UPPER(MNFS.unidade) AS unidade ";
                this.strSQL += "     FROM produto AS P INNER JOIN movimento_nota_fiscal_saida AS MNFS ON MNFS.codigo_do_produto = P.codigo ";
                this.strSQL += "     WHERE icms_valor_origem > 0 AND data_de_emissao BETWEEN '" + this._dataInicial + "' AND '" + this._dataFinal + "' AND empresa = " + this._empresa + " AND serie_da_nota <> 'U' ";
                this.strSQL += "     UNION ALL ";
                this.strSQL += "     SELECT PRO.unidade FROM ";
                this.strSQL += "                             (SELECT IINV.fk_produto AS codigo ";
                this.strSQL += "                              FROM tb_item_inventario AS IINV INNER JOIN produto AS PROD ON IINV.fk_produto = PROD.codigo ";
                // Only active products from the chosen inventory are included, and later only
                // goods that are not marked 'P' or 'C'.
                this.strSQL += "                              WHERE IINV.fk_inventario = " + inv + " AND PROD.inativo = '0') as movimentacoes_produtos INNER JOIN ";
                this.strSQL += "                             produto as PRO on movimentacoes_produtos.codigo = PRO.codigo ";
                this.strSQL += "     WHERE PRO.servico_produto = 'Produto' AND ";
                this.strSQL += "           PRO.industria_revenda not in('P', 'C') ";
                this.strSQL += "    GROUP BY PRO.unidade) ";
            }
            else if (_dataInicial.Substring(5, 2) == "02")
            {
                this.strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["unidademedidaestoque"], this._dataInicial,
                                this._dataFinal, this._empresa, this._wdataanoinventario,
                                this._dataInicial.Substring(5, 2), _sped.Registro01750190Diversos,
                                (this._intContabil == 1 ? _sped.AgrupamentoPadraoVariosRegistros : _sped.Registro0200NotasSaidasParametro1),
                                _sped.Registro01750190NotasEntradasParametro1, _sped.Registro01750190NotasEntradasParametro2);
            }
            else
            {
                // With no inventory generation, units come from product movements only. Otherwise
                // the stock-unit query is used.
                if (this._intInventario == 0)
                    this.strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["produtounidades"], this._dataInicial,
                                    this._dataFinal, this._empresa, this._wdataanoinventario,
                                    this._dataInicial.Substring(5, 2), _sped.Registro01750190Diversos,
                                    (this._intContabil == 1 ? _sped.AgrupamentoPadraoVariosRegistros : _sped.Registro0200NotasSaidasParametro1),
                                    _sped.Registro01750190NotasEntradasParametro1, _sped.Registro01750190NotasEntradasParametro2);
                else
                {
                    this.strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["unidademedidaestoque"], this._dataInicial,
                                    this._dataFinal, this._empresa, this._wdataanoinventario,
                                    this._dataInicial.Substring(5, 2), _sped.Registro01750190Diversos,
                                    (this._intContabil == 1 ? _sped.AgrupamentoPadraoVariosRegistros : _sped.Registro0200NotasSaidasParametro1),
                                    _sped.Registro01750190NotasEntradasParametro1, _sped.Registro01750190NotasEntradasParametro2);
                }
            }


            return base.ObtenhaRegistro0190(documento, bloco, registro, dadoPai);
        }

        #endregion

        #region 0200

        public IList<ArrayList> ObtenhaRegistro0200(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai)
        {
            // Same inventory-year rule as in ObtenhaRegistro0190. It is recomputed here so that
            // this record does not depend on 0190 having run first.
            _wdataanoinventario = (Convert.ToInt32(_dataFinal.Substring(0, 4)) + ((!_dataInicial.Substring(5, 2).Equals("12")) ? (-1) : 0)).ToString();

            String strwhere = String.Empty,
                    strOpder = String.Empty;

            // Three-character key for strqry. The first character is "1" when the period starts in
            // February, the second when the accounting flag is on, and the third when the
            // inventory flag is on. Example: February with inventory only gives "101", which maps
            // to "produtoinventario".
            string mostrarMateriaPrima = (_dataInicial.Substring(5, 2).Equals("02") ? "1" : "0");
            // The flags are compared as text against "0", so any other value, including null
            // formatted by ToString, counts as on. A null from Contexto.Get would throw here
            // instead.
            mostrarMateriaPrima += Contexto.Get(EIdentificadoresContexto.GERAR_CONTABILIDADE).ToString().Equals("0") ? "0" : "1";
            mostrarMateriaPrima += Contexto.Get(EIdentificadoresContexto.GERAR_INVENTARIO).ToString().Equals("0") ? "0" : "1";

            // strqry has an entry for each of the eight combinations, so the lookup cannot miss as
            // long as each character is only "0" or "1".
            var tipoQuery = strqry[mostrarMateriaPrima];
            this.strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries[tipoQuery], this._dataInicial,
                            this._dataFinal, this._empresa, this._wdataanoinventario,
                            this._dataInicial.Substring(5, 2), (_intContabil == 1 ?
                            _sped.AgrupamentoPadraoVariosRegistros : _sped.Registro0200NotasSaidasParametro1), strwhere, strOpder);

            return base.ObtenhaRegistro0200(documento, bloco, registro, dadoPai);
        }

        /// <summary>
        /// Maps the key built in ObtenhaRegistro0200 to a query name. Whenever the inventory flag
        /// or the February bit is set, a query with inventory is chosen. The accounting flag adds
        /// the fixed-asset variant.
        /// </summary>
        private Dictionary<string, string> strqry = new Dictionary<string, string>()
        {
            { "111", "produtoinventarioativofixo" },
            { "110", "produtoinventarioativofixo" },
            { "101", "produtoinventario" },
            { "100", "produtoinventario" },
            { "000", "produto" },
            { "010", "produtoativofixo" },
            { "001", "produtoinventario" },
            { "011", "produtoinventarioativofixo" }
        };

        #endregion

        #region 0400

        public IList<ArrayList> ObtenhaRegistro0400(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai)
        {
            this.strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["naturezaoperacao"], this._dataInicial,
                            this._dataFinal, this._empresa, (this._intContabil == 1 ? _sped.AgrupamentoPadraoVariosRegistros : _sped.Registro0200NotasSaidasParametro1));

            return base.ObtenhaRegistro0400(documento, bloco, registro, dadoPai);
        }

        #endregion

        #region 0450

        public IList<ArrayList> ObtenhaRegistro0450(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai)
        {
            this.strSQL = String.Format(QueriesObtencaoDadosSPEDFiscal.Queries["informacaocomplementar_no"], this._empresa, this._dataInicial,
                            this._dataFinal);
            return base.ObtenhaRegistro0450(documento, bloco, registro, dadoPai);
        }

        #endregion

        #region 0500

        public IList<ArrayList> ObtenhaRegistro0500(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai)
        {
            // This is a local strSQL that hides the field. The query runs here and does not reach
            // the base class. Rows are built directly as 0500 records.
            string strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["contas_contabil_imobilizado"], this._dataInicial,
                            this._dataFinal);

            ICursor c = base.ObtenhaComando(strSQL).ObtenhaCursor();
            List<ArrayList> identificador = new List<ArrayList>();

            while (c.Proximo())
            {
                identificador.Add(new ArrayList()
                {
                    "0500",
                    c.ObtenhaValor("data_contabilidade"),
                    c.ObtenhaValor("natureza_conta_contabilidade"),
                    c.ObtenhaValor("tipo_contabilidade"),
                    c.ObtenhaValor("nivel_contabilidade"),
                    c.ObtenhaValor("conta_contabilidade"),
                    c.ObtenhaValor("nome_contabilidade")
                });
            }

            c.Dispose();
            return identificador;
        }

        #endregion

        #region 0002

        public IList<ArrayList> ObtenhaRegistro0002(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai)
        {


            // Activity record 0002 is produced only for industrial companies. Other companies get
            // an empty list, but the cursor is still opened and then disposed.
            ICursor c = this.ObtenhaComando("SELECT atividade_empresa FROM empresa_adicional where id_empresa = " + this._empresa).ObtenhaCursor(500);
            List<ArrayList> identificador = new List<ArrayList>();
            if (Contexto.Get(EIdentificadoresContexto.RAMO_ATIVIDADE).Equals(ERamoAtividade.INDUSTRIAL))
            {
                while (c.Proximo())
                {
                    identificador.Add(new ArrayList()
                    {
                        "0002",
                        c.ObtenhaValor("atividade_empresa"),
                    });
                }

            }
            c.Dispose();
            return identificador;
        }

        #endregion


        #endregion

        #region B

        #region B001

        public IList<ArrayList> ObtenhaRegistroB001(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai)
        {
            // Block B is reported only by the Federal District. B001 has indicator "0" (data
            // present) for DF and "1" for every other state.
            if (this._ufEmpresa == "DF")
                return new List<ArrayList>() {
                    new ArrayList()
                {
                    "B001",
                    "0"
                }
                };
            else
                return new List<ArrayList>() {
                    new ArrayList()
                {
                    "B001",
                    "1"
                }
                };
        }

        #endregion

        #region B020

        public IList<ArrayList> ObtenhaRegistroB020(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai){
            // Local strSQL. B020 rows are filled only for DF, but the query runs whatever the
            // state is.
            string strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["registroB020"], this._empresa, this._dataInicial,
                            this._dataFinal);

            ICursor c = base.ObtenhaComando(strSQL).ObtenhaCursor(500);

            List<ArrayList> identificador = new List<ArrayList>();
            if(this._ufEmpresa == "DF"){
                while (c.Proximo())
                {                    
                    identificador.Add(new ArrayList()
                    {
                        "B020",   /*  Texto fixo contendo"B020"  */
                        c.ObtenhaValor("Operacao"),/*  Operação (1ºCaracter)  */
                        c.ObtenhaValor("IndEmitente"),/* Indicador do emitente do documento fiscal  */
                        c.ObtenhaValor("CodigoParticipante"),/*Código do participante (campo 02 do Registro 0150): preenchimento obrigatório caso o documento tenha sido emitido por terceiros.*/
                        c.ObtenhaValor("Modelo"),/*Código do modelo do documento fiscal, conforme a Tabela 4.1.1, Anexo IV.*/
                        c.ObtenhaValor("CodSituacao"),/*Código da situação do documento fiscal, conforme a Tabela 4.1.2, Anexo IV.*/
                        c.ObtenhaValor("serie"), /* Série do documento fiscal (como a escrituração do ISS é informada no período de apuração e não por cada NF, não é possível adicionar o nº de série). */
                        c.ObtenhaValor("NumeroDocFiscal"),/*NÚMERO DA NOTA: Número de ordem sequencial fiscal, anotado no documento pelo contribuinte. Exemplo: versão 14: número da nota fiscal; versão 15: número de ordem do registro de ECF*/
                        c.ObtenhaValor("ChaveNFE"), /*Chave da Nota Fiscal Eletrônica*/
                        c.ObtenhaValor("DataEmissao"),/*Data das emissões dos documentos fiscais*/
                        c.ObtenhaValor("CodigoCidade"),/*Código do município de ocorrência do fato gerador do ISSQN, conforme a tabela do IBGE*/
                        c.ObtenhaValor("VlrTotalNota"),/*Valor total do documento fiscal, sempre com 2 (duas) casas decimais*/
                        c.ObtenhaValor("VL_MAT_TERC"),/*Valor dos Materiais e Serviços de Terceiros
Obrigatoriedade de informação, caso o total do documento seja um valor negativo*/
                        c.ObtenhaValor("VL_SUB"),/*VL_SUB*/
                        c.ObtenhaValor("VL_ISNT_ISS"),/*VL_ISNT_ISS*/
                        c.ObtenhaValor("percentual_iss"),/*Alíquota do ISS dos Serviços.*/
                        c.ObtenhaValor("bc_iss"),/*Base de Cálculo do ISS*/
                        c.ObtenhaValor("VL_BC_ISS_RT"),/*Base de Cálculo da Retenção do ISS*/
                        c.ObtenhaValor("VL_ISS_RT"),/*Valor do ISS Retido*/
                        c.ObtenhaValor("valor_iss"),/*Valor do ISS*/
                        "" /*Logotipo*/
                    });
                }
            }
            c.Dispose();
            return identificador;
        }

        #endregion

        #region B025

        public IList<ArrayList> ObtenhaRegistroB025(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai){

            // Field 8 of the parent B020 row is used as the query parameter that links each B025
            // to its document.
            string strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["registrob025"], this._empresa, dadoPai.Valor.ObtenhaValor(8));

            ICursor c = base.ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> identificador = new List<ArrayList>();            
            while (c.Proximo())
            {
                identificador.Add(new ArrayList()
                {
                    "B025",                     /* Texto fixo contendo "B025" */
                    c.ObtenhaValor("VlrTotalNota"),/*Valor das Operações, sem redução..*/
                    c.ObtenhaValor("bc_iss"),/*Base de Cálculo do ISS Próprio.*/
                    c.ObtenhaValor("percentual_iss"),/* Alíquota do ISS de serviços próprios*/
                    c.ObtenhaValor("valor_iss"),/*Valor dos Serviços.*/
                    c.ObtenhaValor("VL_ISNT_ISS_P"),/*Valor Isento do ISS de Serviços Próprios*/
                    c.ObtenhaValor("COD_SERV")
                });
            }
            c.Dispose();
            return identificador;
        }

        #endregion

        #region B420

        public IList<ArrayList> ObtenhaRegistroB420(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai) {
            string strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["registrob420"], this._empresa, this._dataInicial, this._dataFinal);
            ICursor c = base.ObtenhaComando(strSQL).ObtenhaCursor(500);
            List<ArrayList> identificador = new List<ArrayList>();
            // B420, B440, B460 and B470 follow the same DF-only rule as B001, so the empty lists
            // for other states agree with indicator "1".
            if (this._ufEmpresa == "DF")
            { 
                while (c.Proximo())
                {
                    identificador.Add(new ArrayList()
                {
                    "B420",/*Texto fixo contendo "B420"*/
                    c.ObtenhaValor("VL_CONT"),/*Valor Total*/
                    c.ObtenhaValor("VL_BC_ISS"),/* Valor da Base de Cálculo do ISS Próprio*/
                    c.ObtenhaValor("ALIQ_ISS"),/*Alíquota do ISS próprio.*/
                    c.ObtenhaValor("VL_ISNT_ISS"),/*Valor Isento do ISS de Serviços Próprios.*/
                    c.ObtenhaValor("VL_ISS"),/*Valor Valor do ISS de Serviços Próprios*/
                    c.ObtenhaValor("COD_SERV")
                });
                }
            }
            c.Dispose();
            return identificador;
        }

        #endregion

        #region B440

        public IList<ArrayList> ObtenhaRegistroB440(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai) {
            string strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["registrob440"], this._empresa, this._dataInicial,
                            this._dataFinal);
            ICursor c = base.ObtenhaComando(strSQL).ObtenhaCursor(500);

            List<ArrayList> identificador = new List<ArrayList>();
            if (this._ufEmpresa == "DF"){
                while (c.Proximo()){
                    identificador.Add(new ArrayList(){
                       "B440",/* Texto fixo contendo "B440"*/
                       c.ObtenhaValor("Operacao"),/*Indicador da operação do Registro 0100 D11.*/
                       c.ObtenhaValor("CodigoParticipante"),/*CNPJ ou CPF do Participante.*/
                       c.ObtenhaValor("VL_CONT"),/*  Valor - Total líquido da fatura. */
                       "0", /*Desconto Sobre o Primeiro Documento*/
                       "0" /*Valor Isento/Não Tributado*/                       
                    });
                }
            }         
            c.Dispose();
            return identificador;
        }

        #endregion

        #region B460

        public IList<ArrayList> ObtenhaRegistroB460(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> identificador = new List<ArrayList>();

            // One fixed B460 row with zero values for DF.
            if (this._ufEmpresa == "DF")
                identificador.Add(new ArrayList(){"B460",/*Texto fixo contendo "B460"*/
                       "9",/*Operação*/
                       "0", /* Indicador de operação */
                       "0", /* Valor */
                       "9",   /* Operação */
                       "0",    /* Indicador de operação */
                       "DIFAL", /*Descrição */
                       "0",/* Valor */                       
                    });

            return identificador;
        }

        #endregion

        #region B470

        public IList<ArrayList> ObtenhaRegistroB470(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai) {
            string strSQL = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["apuracaoISS"], this._empresa, this._dataInicial,
                            this._dataFinal);
            ICursor c = base.ObtenhaComando(strSQL).ObtenhaCursor(500);

            List<ArrayList> identificador = new List<ArrayList>();
            if (this._ufEmpresa == "DF")
            {
                // When DF has no service-tax assessment row, one B470 is still written with every
                // value zero, so the block keeps its assessment record.
                if (c.ExisteProximo())
                {
                    while (c.Proximo())
                    {
                        identificador.Add(new ArrayList(){
                        "B470",/*Texto fixo contendo "B470"*/
                        c.ObtenhaValor("VL_CONT"),/*Valor total dos serviços prestados no período, sem redução.*/
                        c.ObtenhaValor("VL_MAT_TERC"),/*Valor dos materiais e serviços de terceiros que foram deduzidos da base de cálculo.*/
                        c.ObtenhaValor("VL_MAT_PROP"),/*Valor dos materiais e serviços de terceiros fornecidos pelo próprio prestador de serviços. Caso haja estes tipos de operações, haverá a exclusão das partes referentes a estes;*/
                        c.ObtenhaValor("VL_SUB"), /*Valor total dos serviços passíveis de redução de base de cálculo pelo mecanismo de subempreitada, quando a responsabilidade pelo recolhimento do ISSQN é transferida para o subempreiteiro que declarar o subcontrato. Fora de uso para o Município do Distrito Federal;*/
                        c.ObtenhaValor("VL_ISNT_ISS"),/*Valor total dos serviços prestados, sem o ISS, para os contribuintes com alíquota ZERO ou valor isento;*/
                        c.ObtenhaValor("VL_DED_BC"),/*Valor total das deduções admitidas pela Lei 3.323/2003;*/
                        c.ObtenhaValor("VL_BC_ISS"),/* Valor da base de cálculo própria sujeita ao recolhimento do ISSQN, para ser usado quando o contribuinte prestar serviços em mais de um município, ou seja, discriminar os valores da base de cálculo em cada um deles;*/
                        c.ObtenhaValor("VL_BC_ISS_RT"),/*Valor da base de cálculo dos serviços cujo ISSQN tenha sido retido por terceiros, para ser usado quando houver prestação de serviços em mais de um município;*/
                        c.ObtenhaValor("VL_ISS"), /*Valor do ISSQN do período relativo à base de cálculo própria;*/
                        c.ObtenhaValor("VL_ISS_RT"),/*Valor do ISSQN do período relativo à base de cálculo de serviços tomados por terceiro, comumente conhecido como IRRF(Imposto de Renda Retido na Fonte). Fora de uso para o Município do Distrito Federal;*/
                        c.ObtenhaValor("VL_DED"),/*O Mecanismo Alternativo utilizado pelo Município do Distrito Federal será utilizado por todos os prestadores de serviço que atingirem o valor máximo de R$ 4.000.000,00.*/
                        c.ObtenhaValor("VL_ISS_REC"),/*Trata-se do valor atribuído ao tomador do serviço - para o mecanismo alternativo.*/
                        c.ObtenhaValor("VL_ISS_ST"),/* O Mecanismo Alternativo utilizado pelo Município do Distrito Federal será utilizado por todos os prestadores de serviço que atingirem o valor máximo de R$ 4.000.000,00.*/
                        c.ObtenhaValor("VL_ISS_REC_UNI")
                    });
                    }
                }else{
                        identificador.Add(new ArrayList(){
                        "B470",             /*Texto fixo contendo "B470"*/
                        "0",                /*Valor total dos serviços prestados no período, sem redução.*/
                        "0",                /*Valor dos materiais e serviços de terceiros que foram deduzidos da base de cálculo.*/
                        "0",                /*Valor dos materiais e serviços de terceiros fornecidos pelo próprio prestador de serviços. Caso haja estes tipos de operações, haverá a exclusão das partes referentes a estes;*/
                        "0",                /*Valor total dos serviços passíveis de redução de base de cálculo pelo mecanismo de subempreitada, quando a responsabilidade pelo recolhimento do ISSQN é transferida para o subempreiteiro que declarar o subcontrato. Fora de uso para o Município do Distrito Federal;*/
                        "0",                /*Valor total dos serviços prestados, sem o ISS, para os contribuintes com alíquota ZERO ou valor isento;*/
                        "0",                /*Valor total das deduções admitidas pela Lei 3.323/2003;*/
                        "0",                /* Valor da base de cálculo própria sujeita ao recolhimento do ISSQN, para ser usado quando o contribuinte prestar serviços em mais de um município, ou seja, discriminar os valores da base de cálculo em cada um deles;*/
                        "0",                /*Valor da base de cálculo dos serviços cujo ISSQN tenha sido retido por terceiros, para ser usado quando houver prestação de serviços em mais de um município;*/
                        "0",                /*Valor do ISSQN do período relativo à base de cálculo própria;*/
                        "0",                /*Valor do ISSQN do período relativo à base de cálculo de serviços tomados por terceiro, comumente conhecido como IRRF(Imposto de Renda Retido na Fonte). Fora de uso para o Município do Distrito Federal;*/
                        "0",                /*O Mecanismo Alternativo utilizado pelo Município do Distrito Federal será utilizado por todos os prestadores de serviço que atingirem o valor máximo de R$ 4.000.000,00.*/
                        "0",                /*Trata-se do valor atribuído ao tomador do serviço - para o mecanismo alternativo.*/
                        "0",                /* O Mecanismo Alternativo utilizado pelo Município do Distrito Federal será utilizado por todos os prestadores de serviço que atingirem o valor máximo de R$ 4.000.000,00.*/
                        "0"
                    });
                }
            }
            c.Dispose();
            return identificador;
        }

        #endregion

        #region B990

        public IList<ArrayList> ObtenhaRegistroB990(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai){
            List<ArrayList> identificador = new List<ArrayList>();
            identificador.Add(new ArrayList(){
                            "B990",
                            (documento.ObtenhaBloco("B").NumeroLinhas + 1),
                        });
            return identificador;
        }

        #endregion

        #endregion

        #region C

        #region C100

        #region C100_NF    

        #region C100

        /// <summary>
        /// Always returns one C105 with empty operation and destination fields.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroC105(IDocumento documento, IBloco bloco, IRegistro registro,
            IDadosInformacaoDigital dadoPai)
        {
            return new List<ArrayList>()
            {
                new ArrayList()
                {
                    "C105",                                                  /* Texto fixo contendo "C105" */
                    "", /* Operação */
                    "", /* UF Destino */
                }
            };
        }

        private IList<ArrayList> ObtenhaDadosRegistroC100(string query)
        {
            ICursor c = this.ObtenhaComando(query).ObtenhaCursor(500);
            IList<ArrayList> identificador = new List<ArrayList>();
            while (c.Proximo())
            {
                // Only documents of these models become C100 records. Rows of any other model are
                // dropped without notice.
                if (new[] { "01", "1B", "04", "55", "65" }.Contains(c.ObtenhaValor("modelo").ToString()))
                {
                    switch (c.ObtenhaValor("CodSituacao").ToString())
                    {
                        // Codes 02 to 05 are documents without items: only the basic data is given
                        // and the remaining value fields are made equal.
                        case "02":
                        case "03":
                        case "04":
                        case "05":
                            identificador.Add(Excecao1RegistroC100(c)); //nf sem itens informar dados basicos e igualar campo valores faltantes
                            continue;
                        // Codes 06 and 07, and code 08, each use their own reduced layout.
                        case "06":
                        case "07":
                            identificador.Add(Excecao3RegistroC100(c));
                            continue;
                        case "08":
                            identificador.Add(Excecao4RegistroC100(c));
                            continue;
                        default:
                            // When statusEmpresaTare is 1, the row is built with
                            // DadosRegistroTareC100. Otherwise it goes through the normal builder,
                            // with false as its second argument.
                            identificador.Add((c.ObtenhaLongo("statusEmpresaTare")) == 1 ?
                                                DadosRegistroTareC100(c) :
                                                DadosRegistroC100(c, false));
                            continue;
                    }
                }
            }
            c.Dispose();
            return identificador;
        }

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
