using SabreFramework.Persistencia.Interfaces;
using BRIREVAN.InterfacesNegocio;
using BRIREVAN.Uteis;
using SPED.PrototipoCriador.Interfaces.Fachada;
using SPED.PrototipoCriador.Uteis.Enumeradores;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace BRIREVAN.Adapter.Servicos
{
    /// <summary>
    /// Serviço de obtenção de dados do SPED EFD -ICMS - dados do arquivo digital do SPED
    /// </summary>
    public partial class ServicoDeObtencaoDadosSPEDICMS : ServicoDeObtencaoDadosSPED, IServicoDeObtencaoDadosSPEDICMS
    {
        #region Escrituração das informações 1002, H001, H990, K200, K220, K250, K255, K270, K280, K291, K292, K300 e K302

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro H990. Este é o registro de encerramento do bloco H.
        /// </summary>
        /// <param name="bloco">bloco da informação</param>
        /// <param name="registro">registro da informação</param>
        /// <param name="dadoPai">dado pai do dado que esta sendo validado</param>
        /// <returns>retorna os dados a serem registrados no registro H990</returns>
        public IList<ArrayList> ObtenhaRegistroH990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "H990",
                    1 + documento.ObtenhaBloco("H").NumeroLinhas
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro K001. Este é o registro de abertura do bloco K.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroK001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>();
            string cnae = "";

            ICursor cursor_cnae = ObtenhaComando("SELECT codigo_cnae FROM empresa_adicional WHERE id_empresa = " + _empresa).ObtenhaCursor();
            if (cursor_cnae.Proximo())
            {
                cnae = cursor_cnae.ObtenhaString("codigo_cnae");
                cursor_cnae.Dispose();
                long codigo_cnae = GrupoCnae(cnae);
                if (Contexto.Get(EIdentificadoresContexto.RAMO_ATIVIDADE).Equals(ERamoAtividade.INDUSTRIAL) || (codigo_cnae >= 462 && codigo_cnae <= 469))
                {
                    referenciaMetodo.Add(
                    new ArrayList{
                "K001","0"
                     });
                }
                else
                {
                    referenciaMetodo.Add(
                    new ArrayList{
                "K001","1"
                     });
                }
            }
            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro K010.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroK010(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>();
            string cnae = "";
            ICursor cursor_cnae = ObtenhaComando("SELECT codigo_cnae FROM empresa_adicional WHERE id_empresa = " + _empresa).ObtenhaCursor();
            if (cursor_cnae.Proximo())
            {
                cnae = cursor_cnae.ObtenhaString("codigo_cnae");
                cursor_cnae.Dispose();
                long codigo_cnae = GrupoCnae(cnae);
                if (Contexto.Get(EIdentificadoresContexto.RAMO_ATIVIDADE).Equals(ERamoAtividade.INDUSTRIAL) || (codigo_cnae >= 462 && codigo_cnae <= 469))
                {
                    referenciaMetodo.Add(
                    new ArrayList{
                "K010","1"
                     });
                }
            }

            return referenciaMetodo;
        }

        /// <summary>
        /// <para>Obtém as informações que serão escrituradas no registro K100 do Bloco K</para>
        /// <para>Escriturar o registro com informações do período de apuração pelo ICMS</para>
        /// <para>Um registro em casa período</para>
        /// </summary>
        /// <param name="bloco">bloco da informação</param>
        /// <param name="registro">registro da informação</param>
        /// <param name="dadoPai">dado pai do dado que esta sendo validado</param>
        /// <returns>retorna os dados a serem registrados no registro K100</returns>
        public IList<ArrayList> ObtenhaRegistroK100(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>();

            //somente gera as informações caso o campo 00 tenha o valor 0, conforme manual pg 106
            if (int.Parse(dadoPai.Valor.ObtenhaValor(2)) == 0)
            {
                referenciaMetodo.Add(
                    new ArrayList
                    {
                        "K100",
                        DateTime.Parse(_dataInicial).ToString("ddMMyyyy"),
                        DateTime.Parse(_dataFinal).ToString("ddMMyyyy")
                    });
            }

            return referenciaMetodo;
        }

        /// <summary>
        /// <para>Obtém as informações que serão escrituradas no registro K200 do Bloco K</para>
        /// <para>Escriturar o registro com o estoque escriturado</para>
        /// <para>Um registro em casa produto</para>
        /// </summary>
        /// <param name="bloco">bloco da informação</param>
        /// <param name="registro">registro da informação</param>
        /// <param name="dadoPai">dado pai do dado que esta sendo validado</param>
        /// <returns>retorna os dados a serem registrados no registro K200</returns>
        public IList<ArrayList> ObtenhaRegistroK200(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>();
            StringBuilder sql = new StringBuilder();
            string inventario = "0";

            //somente gera as informações caso o campo 00 tenha o valor 0, conforme manual pg 114
            if (int.Parse(dadoPai.Ancestral.Valor.ObtenhaValor(2)) == 0)
            {
                //buscando ultimo inventario pra mostrar como quantidade inicial
                sql.Append("SELECT INV.pk_inventario ");
                sql.Append("FROM  tb_inventario AS INV ");
                sql.Append("WHERE INV.pk_inventario = (SELECT TI.pk_inventario FROM tb_inventario AS TI ");
                sql.Append(" WHERE TI.fk_empresa = '" + _empresa + "' AND TI.data_inventario < '" + _dataInicial + "' ");
                sql.Append(" AND TI.situacao = '2' ORDER BY TI.data_inventario DESC LIMIT 1) ");

                ICursor cursor_inv = ObtenhaComando(sql.ToString()).ObtenhaCursor();
                if (cursor_inv.Proximo())
                {
                    inventario = cursor_inv.ObtenhaString("pk_inventario");
                }
                cursor_inv.Dispose();
                sql.Clear();

                sql.Append("SELECT PRO.codigo,COALESCE(SUM(quantidade),0) AS qtd_movimentada ");
                sql.Append("FROM (");

                //MOVIMENTAÇÕES DO ESTOQUE
                // compras
                sql.Append(" (SELECT MNFE.codigo_do_produto as codigo, MNFE.quantidade ");
                sql.Append("    FROM movimento_nota_fiscal_entrada AS MNFE ");
                sql.Append("    WHERE MNFE.data_de_entrada BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' ");
                sql.Append("    AND MNFE.influencia_estoque <> 'N' )");

                sql.Append("    UNION ALL ");
                // vendas
                sql.Append("  (SELECT MNFS.codigo_do_produto as codigo, (MNFS.quantidade * -1) AS quantidade ");
                sql.Append("    FROM movimento_nota_fiscal_saida AS MNFS ");
                sql.Append("    WHERE MNFS.data_de_emissao BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' ");
                sql.Append("    AND MNFS.influencia_estoque <> 'N') ");

                sql.Append("    UNION ALL ");
                // devolução
                sql.Append("  (SELECT MNFD.codigo_do_produto AS codigo, MNFD.quantidade ");
                sql.Append("    FROM movimento_nota_fiscal_devolvida AS MNFD ");
                sql.Append("    WHERE MNFD.data_de_emissao BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' ");
                sql.Append("    AND MNFD.influencia_estoque <> 'N') ");

                sql.Append("  UNION ALL ");
                // industria expedicao (entradas)
                sql.Append("  (SELECT codigo_produto as codigo, quantidade  FROM ");
                sql.Append("    (SELECT MI.numero_pedido, MI.data_pedido, MI.codigo_cliente, MI.codigo_produto, MI.quantidade ");
                sql.Append("     FROM movimento_industria AS MI ");
                sql.Append("     WHERE MI.data_pedido BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' ");
                sql.Append("     AND MI.outros <> '' ");
                sql.Append("     AND MI.status = 'F' ");
                sql.Append("     GROUP BY MI.numero_pedido, MI.data_pedido, MI.codigo_cliente, MI.codigo_produto, MI.quantidade) AS entradas_industria )");

                sql.Append("  UNION ALL ");
                // industria consumo
                sql.Append("  (SELECT codigo_mp as codigo, ((MI.quantidade_mp + MI.qtd_perda) * -1) AS quantidade ");
                sql.Append("    FROM movimento_industria AS MI ");
                sql.Append("    WHERE MI.data_pedido BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' ");
                sql.Append("    AND(MI.quantidade_mp > 0 OR MI.qtd_perda > 0) ");
                sql.Append("    AND MI.status <> 'C' )");

                sql.Append("  UNION ALL ");
                //producao no chronos (mp)
                sql.Append("  (select ap.fk_produto as codigo, (ap.quantidade * (-1)) as quantidade ");
                sql.Append("    from tb_chf_ordem_producao op");
                sql.Append("    inner join tb_chf_apontamento a on a.fk_ordemproducao = op.pk_id");
                sql.Append("    inner join tb_chf_apontamento_produto ap on ap.fk_apontamento = a.pk_id");
                sql.Append("    inner join tb_chf_apontamento_materia_prima amp on amp.fk_apontamentoproduto = ap.pk_id");
                sql.Append("    where a.data_apontamento between '" + _dataInicial + "' AND '" + _dataFinal + "' ");
                sql.Append("    and ap.quantidade > 0  and ap.status_operacao < 4 )");

                sql.Append(" UNION ALL ");
                //producao no chronos (intermediario)
                sql.Append(" (select ap.fk_produto as codigo, sum(ap.quantidade * (-1)) as quantidade  ");
                sql.Append("    from tb_chf_ordem_producao op");
                sql.Append("    inner join tb_chf_apontamento a on a.fk_ordemproducao = op.pk_id");
                sql.Append("    inner join tb_chf_apontamento_produto ap on ap.fk_apontamento = a.pk_id");
                sql.Append("    inner join tb_chf_apontamento_produto_intermediario api on api.fk_apontamentoproduto = ap.pk_id");
                sql.Append("    where a.data_apontamento between '" + _dataInicial + "' AND '" + _dataFinal + "' ");
                sql.Append("    and ap.quantidade > 0  and ap.status_operacao < 4 ");
                sql.Append("    group by ap.fk_produto) ");

                sql.Append(" UNION ALL ");
                //producao no chronos (acabado)
                sql.Append(" (select ap.fk_produto as codigo ,ap.quantidade as quantidade");
                sql.Append("    from tb_chf_ordem_producao op");
                sql.Append("    inner join tb_chf_apontamento a on a.fk_ordemproducao = op.pk_id");
                sql.Append("    inner join tb_chf_apontamento_produto ap on ap.fk_apontamento = a.pk_id");
                sql.Append("    inner join tb_chf_apontamento_produto_acabado apa on apa.fk_apontamentoproduto = ap.pk_id");
                sql.Append("    where a.data_apontamento between '" + _dataInicial + "' AND '" + _dataFinal + "' ");
                sql.Append("    and ap.quantidade > 0  and ap.status_operacao < 4 )");

                sql.Append(" UNION ALL ");
                //apontamento de refugo no chronos
                sql.Append(" (select ap.fk_produto as codigo, (ap.quantidade) as quantidade ");
                sql.Append("    from tb_chf_ordem_producao op");
                sql.Append("    inner join tb_chf_apontamento a on a.fk_ordemproducao = op.pk_id");
                sql.Append("    inner join tb_chf_apontamento_produto ap on ap.fk_apontamento = a.pk_id");
                sql.Append("    inner join tb_chf_apontamento_refugo apr on apr.fk_apontamentoproduto = ap.pk_id");
                sql.Append("    where a.data_apontamento between '" + _dataInicial + "' AND '" + _dataFinal + "' ");
                sql.Append("    and ap.quantidade > 0  and ap.status_operacao < 4 )");

                sql.Append(" UNION ALL ");
                // ORDEM DE SERVIÇOS
                sql.Append("  (SELECT cod_item as codigo, (MOS.quantidade * -1) AS quantidade ");
                sql.Append("  FROM movimento_ordem_servicos AS MOS ");
                sql.Append("  INNER JOIN movimento_cabecalho_servicos AS MCS ON MOS.numero_servico = MCS.numero_servico ");
                sql.Append("  WHERE MCS.data_abertura BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' ");
                sql.Append("    AND MOS.opcao = 'P' ");
                sql.Append("    AND MOS.status = 'EA' )");

                sql.Append("  UNION ALL ");
                // SOLICITAÇÃO DE PEÇAS
                sql.Append("  (SELECT fk_produto as codigo, (MC.quantidade * -1) AS quantidade ");
                sql.Append("  FROM tb_item_movimentacaoconsumo AS MC ");
                sql.Append("  INNER JOIN tb_movimentacao_consumo AS MIC ON MIC.pk_movimentacaoconsumo = MC.fk_movimentacaoconsumo ");
                sql.Append("  WHERE MIC.data_emissao BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' ");
                sql.Append("    AND MC.quantidade > 0 )");

                sql.Append("  UNION ALL ");
                // CONSERTA ESTOQUE
                sql.Append("  (SELECT  codigo, CE.quantidade ");
                sql.Append("  FROM conserta_estoque AS CE ");
                sql.Append("  WHERE CE.data_emissao BETWEEN '" + _dataInicial + "' AND '" + _dataFinal + "' )");

                sql.Append("  UNION ALL ");
                //Busca inventario
                sql.Append("  (SELECT IINV.fk_produto as codigo, IINV.quantidade ");
                sql.Append("  FROM tb_item_inventario AS IINV INNER JOIN produto AS PROD ON IINV.fk_produto = PROD.codigo ");
                sql.Append("  WHERE IINV.fk_inventario = " + inventario + " AND PROD.inativo = '0'  )) AS movimentacoes_produtos ");
                sql.Append("  INNER JOIN produto AS PRO ON movimentacoes_produtos.codigo = PRO.codigo ");
                sql.Append("WHERE PRO.servico_produto = 'Produto' AND PRO.industria_revenda not in('C','P') ");
                sql.Append("GROUP BY PRO.codigo ");

                ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor(500);
                while (cursor.Proximo())
                {
                    referenciaMetodo.Add(
                    new ArrayList
                    {
                        "K200",
                        DateTime.Parse(_dataFinal).ToString("ddMMyyyy"),
                        cursor.ObtenhaString("codigo"),
                        cursor.ObtenhaDecimal("qtd_movimentada") < 0 ? 0 : cursor.ObtenhaDecimal("qtd_movimentada"),
                        "0",
                        ""
                    });
                }
            }
            return referenciaMetodo;
        }

        /// <summary>
        /// <para>Obtém as informações que serão escrituradas no registro K220 do Bloco K</para>
        /// <para>Escriturar o registro com o estoque escriturado</para>
        /// <para>Um registro em casa produto</para>
        /// </summary>
        /// <param name="bloco">bloco da informação</param>
        /// <param name="registro">registro da informação</param>
        /// <param name="dadoPai">dado pai do dado que esta sendo validado</param>
        /// <returns>retorna os dados a serem registrados no registro K220</returns>
        public IList<ArrayList> ObtenhaRegistroK220(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>();


            return referenciaMetodo;
        }

        /// <summary>
        /// <para>Obtém as informações que serão escrituradas no registro K230 do Bloco K</para>
        /// <para>Escriturar registro que identifica as entradas pra industria e suas saidas de produção</para>
        /// <para>Um registro em casa produção</para>
        /// </summary>
        /// <param name="bloco">bloco da informação</param>
        /// <param name="registro">registro da informação</param>
        /// <param name="dadoPai">dado pai do dado que esta sendo validado</param>
        /// <returns>retorna os dados a serem registrados no registro K230</returns>
        public IList<ArrayList> ObtenhaRegistroK230(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>();

            string sql = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["ProducaoIndustria"], _dataInicial, _dataFinal, _empresa);

            ICursor cursor = ObtenhaComando(sql).ObtenhaCursor(500);
            while (cursor.Proximo())
            {
                referenciaMetodo.Add(
                new ArrayList
                {
                    "K230",
                    cursor.ObtenhaData("data_pedido").ToString("ddMMyyyy"),
                    cursor.ObtenhaData("data_fechamento").ToString("ddMMyyyy"),
                    cursor.ObtenhaValor("numero_pedido"),
                    cursor.ObtenhaValor("codigo_produto"),
                    cursor.ObtenhaValor("quantidade")
                });
            }


            return referenciaMetodo;
        }

        /// <summary>
        /// <para>Obtém as informações que serão escrituradas no registro K235 do Bloco K</para>
        /// <para>Escriturar registro que identifica as entradas pra industria e suas saidas de produção</para>
        /// <para>Um registro em casa produção</para>
        /// </summary>
        /// <param name="bloco">bloco da informação</param>
        /// <param name="registro">registro da informação</param>
        /// <param name="dadoPai">dado pai do dado que esta sendo validado</param>
        /// <returns>retorna os dados a serem registrados no registro K235</returns>
        public IList<ArrayList> ObtenhaRegistroK235(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            string numero_pedido = dadoPai.Valor.ObtenhaValor(5);
            string codigo_produto = dadoPai.Valor.ObtenhaValor(4);
            List<ArrayList> referenciaMetodo = new List<ArrayList>();

            string sql = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["ConsumoMateriaPrima"], _dataInicial, _dataFinal, _empresa, numero_pedido, codigo_produto);

            ICursor cursor = ObtenhaComando(sql).ObtenhaCursor(500);
            while (cursor.Proximo())
            {
                referenciaMetodo.Add(
                new ArrayList
                {
                    "K235",
                    cursor.ObtenhaData("data_fechamento").ToString("ddMMyyyy"),
                    cursor.ObtenhaValor("codigo"),
                    cursor.ObtenhaValor("quantidade"),
                    ""
                });
            }


            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro K250. Este registro deverá informar o extrato da.
        /// industrialização realizada por terceiro, de que a empresa é titular.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroK250(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>();

            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro K255. Este registro deverá informar o extrato da.
        /// entrada e saída dos insumos utilizados na industrialização.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroK255(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>();

            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro K990. Este é o registro de encerramento do bloco K.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistroK990(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>();

            if (documento.ObtenhaBloco("K").NumeroLinhas>0){
                referenciaMetodo.Add(
                    new ArrayList
                    {
                        "K990",
                        1 + documento.ObtenhaBloco("K").NumeroLinhas
                    });
            }
            return referenciaMetodo;
        }
        #endregion

        #region Escrituração das informações 1001, 1010, 1100 à 1110, 1200 à 1210, 1300 à 1400, 1500, 1510, 1600, 1700 e 1710
        /// <summary>
        /// Obtém as informações que serão escrituradas no registro 1010. Este registro informa as situações específicas em.
        /// que a obrigatoriedade de apresentação dos blocos I, K e 1 acontece.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1010(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1010",
                    "N","N","N","N","N","N","N","N","N","N","N","N","N"
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// <para>Obtém as informações que serão escrituradas no registro 1001.</para>
        /// <para>Escriturar registro de abertura do bloco 1.</para>
        /// <para>Somente um registro por arquivo </para>
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1001(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1001", "0"
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro 1100. Este registro informa as aquisições de bens .
        /// destinados ao ativo imobilizado nas operações interestaduais.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1100(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1100",
                    "","","","","","","","","","",""
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro 1105. Este registro identifica os estados de origem.
        /// e destino das aquisições de bens destinados ao ativo imobilizado nas operações interestaduais explicitadas no.
        /// registro 1100.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1105(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1105",
                    "","","","","",""
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro 1110. Este registro informa os dados complementares.
        /// dos bens do ativo imobilizado constantes do registro 1100.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1110(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1110",
                    "","","","","","","","",""
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// <para>Obtém as informações que serão escrituradas no registro 1200.</para>
        /// <para>Escriturar registro com o período de validade dos créditos - ressarcimento de ICMS.</para>
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1200(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            string queryConsolidaPorValorCheque = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["chequeMoradia"], _dataInicial, _dataFinal, _empresa);
            List<ArrayList> referenciaMetodo = new List<ArrayList>();
            double valor_total = 0;
            double valor_transferencia = 0;
            bool houveResultados = false;

            using (var cursor = ObtenhaComando(queryConsolidaPorValorCheque).ObtenhaCursor())
            {
                while (cursor.Proximo())
                {
                    houveResultados = true;
                    valor_total += Convert.ToDouble(cursor.ObtenhaValor("valor_cheque"));

                    if (cursor.ObtenhaValor("transferencia_credito").ToString() == "1")
                    {
                        valor_transferencia += Convert.ToDouble(cursor.ObtenhaValor("valor_cheque"));
                    }
                }
            }

            if (!houveResultados)
                return referenciaMetodo;

            referenciaMetodo.Add(
                new ArrayList
                {                  
                    "1200",
                    "GO090000",
                    "0",
                    valor_total,
                    "",
                    valor_transferencia,
                    valor_total - valor_transferencia
                });
            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro 1210. Este registro informa a utilização dos créditos.
        /// - ressarcimento de ICMS informados no registro 1200.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1210(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            string queryConsolidaPorValorCheque = string.Format(QueriesObtencaoDadosSPEDFiscal.Queries["chequeMoradia"] + " and transferencia_credito = '1' ", _dataInicial, _dataFinal, _empresa);
            List<ArrayList> referenciaMetodo = new List<ArrayList>();

            using (var cursor = ObtenhaComando(queryConsolidaPorValorCheque).ObtenhaCursor())
            {
                while (cursor.Proximo())
                {
                    referenciaMetodo.Add(
                    new ArrayList
                    {
                        "1210",
                        "GO01",
                        cursor.ObtenhaValor("numero_nf"),
                        cursor.ObtenhaValor("valor_cheque"),
                        cursor.ObtenhaValor("num_nfe")
                    });
                    
                }
            }
            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro 1300. Este registro informa a produção mensal.
        /// de combustíveis líquidos e gasosos realizada pelo contribuinte.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1300(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1300","","","","","","","","","",""
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro 1310. Este registro informa as movimentações de.
        /// estoques inicial e final na produção mensal de combustíveis líquidos e gasosos informados no registro 1300.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1310(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1310","","","","","","","","",""
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro 1320. Este registro informa as entradas/recebimentos de.
        /// produtos a título de retorno, no caso de combustíveis ou lubrificantes do registro 1300, após mistura ou outro.
        /// processo com recebimento dos produtos com redução do custo/preço.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1320(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1320","","","","","","","","","",""
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro 1350. Este registro informa os dados da produção do.
        /// álcool carburante para cada mês calendário.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1350(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1350","","","",""
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro 1360. Este registro informa a movimentação física mensal do.
        /// álcool carburante em cada estoque mantido, independentemente da condição de domínio dos estoques, se próprios ou de.
        /// terceiros.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1360(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1360","",""
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro 1370. Este registro deverá informar as operações de venda,.
        /// transferência, cessão, etc, de álcool carburante em cada mês do registro 1350.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1370(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1370","","",""
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro 1400. Este registro informa os códigos e as operações de entrada ou.
        /// aquisição e de saída ou venda de produtos de origem animal ou vegetal.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1400(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1400","","",""
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// <para>Obtém as informações que serão escrituradas no registro 1500.</para>
        /// <para>Escriturar registro de ressarcimento de ICMS em operações.</para>
        /// <para>com contribuintes substitutos</para>
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1500(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1500",
                    "","","","","","","","","","",
                    "","","","","","","","","","",
                    "","","","","",""
                }
            };
            return referenciaMetodo;
        }

        /// <summary>
        /// <para>Obtém as informações que serão escrituradas no registro 1510.</para>
        /// <para>Escriturar registro de ressarcimento de ICMS em operações.</para>
        /// <para>com contribuintes substitutos (Detalhamento)</para>
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1510(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1510",
                    "","","","","","","","","","",
                    "","","","","","","","","",""
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// <para>Obtém as informações que serão escrituradas no registro 1600.</para>
        /// <para>Escriturar registro de totais de crédito fiscal</para>
        /// <para>de serviço de comunicação/telecomunicação</para>
        /// </summary>
        public ArrayList ObtenhaRegistro1600(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            return new ArrayList
                {
                    "1600","","",""
                };
        }

        /// <summary>
        /// <para>Obtém as informações que serão escrituradas no registro 1700.</para>
        /// <para>Escriturar registro de documentos de declaração, </para>
        /// <para>ajuste e informações de Utilização de documentos fiscais em papel.</para>
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1700(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1700","","","","","","",""
                }
            };

            return referenciaMetodo;
        }

        /// <summary>
        /// Obtém as informações que serão escrituradas no registro 1710. Este registro informa os documentos fiscais.
        /// inutilizados ou extraviados.
        /// </summary>
        public IList<ArrayList> ObtenhaRegistro1710(IDocumento documento, IBloco bloco, IRegistro registro, IDadosInformacaoDigital dadoPai)
        {
            List<ArrayList> referenciaMetodo = new List<ArrayList>
            {
                new ArrayList
                {
                    "1710","",""
                }
            };

            return referenciaMetodo;
        }
        #endregion
    }
}
