/*
 * Builds, once, a dictionary of SQL texts that the SPED data services look up by key. Most texts
 * take their values through String.Format, and the numbering of the places changes from key to
 * key. A few take @ parameters instead. The four-row notas table drives loops that repeat one
 * SELECT per invoice table and join the copies with UNION or UNION ALL, so each of those queries
 * covers exit, return, entry and cancelled notes. Shared fragments are joined into several
 * variants. Some keys copy or rewrite the text of an earlier key, so a source key must be assigned
 * before any key derived from it.
 */
using System.Collections.Generic;

namespace BRIREVAN.Adapter.Servicos
{
    /// <summary>
    /// The SQL of each record of the SPED files, by key; the data services fill the {n} places with
    /// String.Format (dates as 'yyyy-MM-dd', the company code as a number), and bind the @ parameters
    /// of the others (@empresa, @dataInicial, @dataFinal and the parent record's values). Notes are the exit (S),
    /// return (DV), entry (E) and cancelled (C) invoice tables; participants are 'C' + customer code and
    /// 'F' + supplier code.
    /// </summary>
    public static class QueriesObtencaoDadosSPEDFiscal
    {
        /// <summary>
        /// The reference is fixed, but the dictionary stays open to change. It uses the default
        /// case-sensitive comparer, so keys such as "registroB020" and "registrob025" must be asked
        /// for with their exact casing, and an unknown key makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<string, string> Queries = new Dictionary<string, string>();

        /// <summary>Each kind of invoice: operation, header and item tables, participant and date columns.</summary>
        private static readonly string[][] notas =
        {
            new[] { "S", "movimento_cabecalho_nota_fiscal_saida", "movimento_nota_fiscal_saida", "'C' || N.codigo_do_cliente", "N.data_de_emissao", "'1'", "'0'" },
            new[] { "DV", "movimento_cabecalho_nota_fiscal_devolvida", "movimento_nota_fiscal_devolvida", "'F' || N.codigo_fornecedor", "N.data_emissao_devolvida", "'1'", "'0'" },
            new[] { "E", "movimento_cabecalho_nota_fiscal_entrada", "movimento_nota_fiscal_entrada", "'F' || N.codigo_fornecedor", "N.data_de_entrada", "'0'", "CASE WHEN N.impresso_nf = 1 THEN '0' ELSE '1' END" },
            new[] { "C", "movimento_cabecalho_nota_fiscal_cancelada", "movimento_nota_fiscal_cancelada", "'C' || N.codigo_do_cliente", "N.data_de_emissao", "'1'", "'0'" }
        };

        /// <summary>
        /// The text is a ready SQL list put after IN. It is compared with modelo_nf left-padded
        /// with '0' to two characters. In the shown code only the complementary-information query
        /// uses it.
        /// </summary>
        private const string ModelosC100 = "('1','1B','4','55','65','01','04')";

        /// <summary>
        /// C# runs this constructor once, before the first use of Queries. The order of its
        /// statements matters, because keys like alteracaoproduto and bensimobilizadosperiodo read
        /// keys set earlier.
        /// </summary>
        static QueriesObtencaoDadosSPEDFiscal()
        {
            // Here {0} is the company code, written as a bare number. With the LEFT JOIN, a
            // company without a registered city still returns its row, with CodMun null.
            Queries["empresa"] = @"SELECT E.nome, E.fantasia, E.cgc, E.uf AS estado, E.inscricao_estadual, C.codigo_municipio AS CodMun,
                E.inscricao_municipal, E.cep, E.endereco AS logradouro, E.numero, E.complemento, E.bairro, E.telefone, E.fax
                FROM empresas E LEFT JOIN cadastro_cidades C ON C.codigo = E.codigocidade WHERE E.codigo = {0}";
            // This query has no places to fill and returns the code of every company, in ascending
            // order.
            Queries["cadastroestabelecimentofilial"] = "SELECT codigo AS CodEst FROM empresas ORDER BY codigo";

            // 0150: the participants of the period's invoices (and of the fixed assets' entries).
            string participantes = "";
            // Each row of notas holds, by index: [0] operation code, [1] header table, [2] item
            // table, [3] participant expression, [4] date column, [5] status and [6] issuer flag.
            // The first part is added without " UNION " in front. UNION removes repeats, so a
            // customer found on both an exit and a cancelled note is listed once. Here {0} and {1}
            // are the dates and {2} is the company, and notes whose padded model is '65' are left
            // out.
            foreach (var n in notas)
                participantes += (participantes == "" ? "" : " UNION ") + "SELECT DISTINCT " + n[3] + " AS codigo, N.empresa FROM " + n[1] + " N WHERE N.empresa = {2} AND " + n[4] + " BETWEEN '{0}' AND '{1}' AND LPAD(N.modelo_nf, 2, '0') <> '65'";
            // Customers and suppliers are joined with a 'C' or 'F' prefix, so equal codes in the
            // two tables stay apart, for example C15 and F15. Missing country and state
            // registration get fixed defaults. The text ends in "IN ", so each user adds a
            // bracketed subquery of codes.
            const string dadosParticipante = @"SELECT P.codigo, P.razao_social AS Nome, COALESCE(P.codigo_pais, '01058') AS Cod_pais, P.cgc, COALESCE(P.inscricao_estadual, '') AS IE,
                C.codigo_municipio AS Codmunicipio, P.suframa, P.endereco, P.bairro FROM (
                SELECT 'C' || codigo AS codigo, razao_social, codigo_pais, cpf_cnpj AS cgc, inscricao_estadual, codigocidade, suframa, endereco, bairro FROM cliente
                UNION ALL SELECT 'F' || codigo, razao_social, codigo_pais, cgc, inscricao_estadual, codigocidade, suframa, endereco, bairro FROM fornecedor) P
                LEFT JOIN cadastro_cidades C ON C.codigo = P.codigocidade WHERE P.codigo IN ";
            // Only the participants of the period's invoices are listed, and the same participant
            // text fills {0}, {1} and {2} for each invoice kind.
            Queries["cliente"] = dadosParticipante + "(SELECT codigo FROM (" + participantes + ") M) ORDER BY P.codigo";
            // Also brings in the supplier of each fixed asset entered between {0} and {1} for
            // company {2}, with the 'F' prefix.
            Queries["clienteAtivoFixo"] = dadosParticipante + "(SELECT codigo FROM (" + participantes + " UNION SELECT 'F' || codigo_fornecedor, empresa FROM bem_imobilizado WHERE empresa = {2} AND data_entrada BETWEEN '{0}' AND '{1}') M) ORDER BY P.codigo";
            // In this query {0} and {1} are dates and {2} is the prefixed participant code,
            // quoted, for example 'C15'. The changes come out in date order.
            Queries["alteracaocliente"] = "SELECT data_alteracao, codigo_campo, valor_anterior FROM tb_alteracao_participante WHERE data_alteracao BETWEEN '{0}' AND '{1}' AND codigo_participante = '{2}' ORDER BY data_alteracao";

            // 0190 / 0200: the items of the period's invoices, plus the closed inventory of year {3}
            // and the fixed assets' goods where asked.
            string itens = "";
            // Takes the product and unit of each item, joining each item to its header on company
            // and sequence and testing the header's date column. Unlike the participant query,
            // this one does not leave out model 65. UNION keeps one row for each product and unit
            // pair.
            foreach (var n in notas)
                itens += (itens == "" ? "" : " UNION ") + "SELECT I.codigo_do_produto AS codigo, I.unidade FROM " + n[2] + " I INNER JOIN " + n[1] + " N ON N.empresa = I.empresa AND N.sequencia = I.sequencia WHERE N.empresa = {2} AND " + n[4] + " BETWEEN '{0}' AND '{1}'";
            // Adds the products of any inventory of company {2} with situacao '2' whose year
            // equals {3}. The unit comes from the product table, not from the inventory item.
            const string inventario = " UNION SELECT II.fk_produto, P.unidade FROM tb_item_inventario II INNER JOIN tb_inventario INV ON INV.pk_inventario = II.fk_inventario INNER JOIN produto P ON P.codigo = II.fk_produto WHERE INV.fk_empresa = {2} AND INV.situacao = '2' AND EXTRACT(YEAR FROM INV.data_inventario) = {3}";
            // Adds every fixed asset of company {2} entered up to the final date {1}, with no
            // lower bound on the date.
            const string ativoFixo = " UNION SELECT B.pk_codigo, B.unidade FROM bem_imobilizado B WHERE B.empresa = {2} AND B.data_entrada <= '{1}'";
            // The CASE takes the first WHEN that matches, so a product marked 'Serviço' gets '09'
            // whatever its industria_revenda, and any other letter falls to '99'. An NCM of '0'
            // becomes empty, and a service list code of '0' or '99' becomes NULL. The text ends
            // inside "(SELECT codigo FROM (", so each key built from it must close with ") M)".
            const string dadosProduto = @"SELECT P.codigo, P.descricao, (SELECT codigo_barras FROM codigo_barras WHERE codigo = P.codigo LIMIT 1) AS CodigoBarras, P.unidade,
                CASE WHEN P.servico_produto = 'Serviço' THEN '09' WHEN P.industria_revenda = 'R' THEN '00' WHEN P.industria_revenda = 'P' THEN '08'
                WHEN P.industria_revenda = 'C' THEN '07' WHEN P.industria_revenda = 'A' THEN '03' WHEN P.industria_revenda = 'I' THEN '04'
                WHEN P.industria_revenda = 'S' THEN '05' WHEN P.industria_revenda = 'T' THEN '06' WHEN P.industria_revenda = 'M' THEN '01'
                WHEN P.industria_revenda = 'E' THEN '02' ELSE '99' END AS Tipo,
                CASE WHEN P.codificacao_fiscal = '0' THEN '' ELSE COALESCE(P.codificacao_fiscal, '') END AS CodigoNCM, '' AS CodigoEX, P.codigo_genero_item AS CodigoGenero,
                CASE WHEN P.codigo_lista_servico IN ('0','99') THEN NULL ELSE P.codigo_lista_servico END AS CodListaServico,
                (SELECT aliquota_do_imposto FROM aliquota WHERE codigo = P.aliquota_estadual LIMIT 1) AS AliquotaICMS
                FROM produto P WHERE P.codigo IN (SELECT codigo FROM (";
            // The column names of the union come from its first SELECT, so the inventory and asset
            // parts only need their columns in the same order.
            Queries["produto"] = dadosProduto + itens + ") M) ORDER BY P.codigo";
            // This variant also needs {3}, the inventory year, to be filled in. The plain produto
            // key leaves {3} out of its text.
            Queries["produtoinventario"] = dadosProduto + itens + inventario + ") M) ORDER BY P.codigo";
            Queries["produtoativofixo"] = dadosProduto + itens + ativoFixo + ") M) ORDER BY P.codigo";
            Queries["produtoinventarioativofixo"] = dadosProduto + itens + inventario + ativoFixo + ") M) ORDER BY P.codigo";
            // Units are compared in upper case. When a unit has no registered description,
            // COALESCE uses the unit itself, so 'un' with no entry comes out as UN / UN. GROUP BY
            // leaves one row per unit.
            const string dadosUnidade = @"SELECT M.unidade, COALESCE(MAX(U.descricao), M.unidade) AS DescUnidade FROM (SELECT UPPER(P.unidade) AS unidade FROM produto P WHERE P.codigo IN (SELECT codigo FROM (";
            // The items text appears twice. The first copy gives the units from the product table
            // and the second gives the units written on the invoice items. One String.Format call
            // fills {0}, {1} and {2} in both copies.
            Queries["produtounidades"] = dadosUnidade + itens + ") I) UNION SELECT UPPER(unidade) FROM (" + itens + ") I) M LEFT JOIN cadastro_unidades U ON UPPER(U.unidade) = M.unidade GROUP BY M.unidade ORDER BY M.unidade";
            // Adds the inventory products only to the product-table part, so this key also needs
            // {3}, the year.
            Queries["unidademedidaestoque"] = dadosUnidade + itens + inventario + ") I) UNION SELECT UPPER(unidade) FROM (" + itens + ") I) M LEFT JOIN cadastro_unidades U ON UPPER(U.unidade) = M.unidade GROUP BY M.unidade ORDER BY M.unidade";
            // Takes the exit items whose destination ICMS is above zero, filtering on the item
            // table's own emission date. Tipo here is only '09' for services or '00'.
            Queries["todosprodutosdifal"] = @"SELECT DISTINCT P.codigo, P.descricao, P.unidade, CASE WHEN P.servico_produto = 'Serviço' THEN '09' ELSE '00' END AS tipo, P.codificacao_fiscal
                FROM movimento_nota_fiscal_saida I INNER JOIN produto P ON P.codigo = I.codigo_do_produto
                WHERE I.empresa = {2} AND I.data_de_emissao BETWEEN '{0}' AND '{1}' AND I.icms_valor_destino > 0 ORDER BY P.codigo";
            // The places differ here: {3} is the company, and {0} and {1} bound data_final. The
            // query has no ORDER BY.
            Queries["alteracaoprodutotodos"] = "SELECT codigo_produto, descricao, data_inicial, data_final FROM tb_alteracao_produto WHERE empresa = {3} AND data_final BETWEEN '{0}' AND '{1}'";
            // Stores the same text under a second key.
            Queries["alteracaoprodutotodospis"] = Queries["alteracaoprodutotodos"];
            // Must come after alteracaoprodutotodos, whose text it extends with a quoted product
            // code in {2} and an order by start date.
            Queries["alteracaoproduto"] = Queries["alteracaoprodutotodos"] + " AND codigo_produto = '{2}' ORDER BY data_inicial";
            // Here {0} is the product code. When the product has no ANP code, or an empty one, the
            // query returns no row.
            Queries["buscaDeCodigoANP"] = "SELECT codigo_anp FROM produto WHERE codigo = '{0}' AND COALESCE(codigo_anp, '') <> ''";
            // Here {0} is the company. Each row joins a barcode to its secondary unit and that
            // unit's conversion factor.
            Queries["unidadesecundariatodos"] = @"SELECT RUC.fk_produto AS codigo_produto, UPPER(UN.unidade) AS unidade, US.fator_conversao, RUC.fk_codigo_barras AS codigo_barras
                FROM tb_unidadesecundaria_codigobarras RUC INNER JOIN tb_unidade_secundaria US ON US.pk_codigo = RUC.fk_unidade_secundaria
                INNER JOIN cadastro_unidades UN ON UN.codigo = US.fk_unidade_secundaria WHERE RUC.fk_empresa = {0}";
            // Here {0} is the code of the kit product. The query lists each component with its
            // quantity.
            Queries["produtokitfardo"] = "SELECT codigo_componente, quantidade_componente FROM produto_kit WHERE codigo_produto = '{0}'";
            // NULLIF makes a division by zero return NULL instead of failing. For example, with 10
            // produced, 20 of raw material and 5 lost, qtde_gasta is 20 / 10 = 2 and perda is 5 ×
            // 100 / 20 = 25. Orders with status 'C' are left out.
            Queries["industriaConsumoEPerdaMateriaPrima"] = @"SELECT codigo_mp, SUM(quantidade_mp) / NULLIF(SUM(quantidade), 0) AS qtde_gasta, SUM(qtd_perda) * 100 / NULLIF(SUM(quantidade_mp), 0) AS perda
                FROM movimento_industria WHERE empresa = {2} AND data_pedido BETWEEN '{0}' AND '{1}' AND codigo_produto = '{3}' AND status <> 'C' GROUP BY codigo_mp";

            // 0300 / 0305 / 0500 / 0600 and block G: the fixed assets under ICMS credit control (48 instalments).
            Queries["bem_imobilizado"] = @"SELECT B.*, PC.conta_contabilidade FROM bem_imobilizado B LEFT JOIN plano_conta PC ON PC.conta_reduzida = B.conta_reduzida
                WHERE B.data_entrada <= '{1}' AND (B.data_entrada + (B.numero_parcelas || ' months')::interval) > '{0}' AND (B.data_baixa IS NULL OR B.data_baixa >= '{0}')
                ORDER BY B.pk_bem_imobilizado";
            // Every "WHERE " in the source text gets the company filter, and the quoted {0} and
            // {1} become parameters. The asset window is this: entered by the final date, the
            // entry date plus numero_parcelas months still after the start date, and not written
            // off before the start. An asset with 48 instalments entered on the first day of a
            // month is listed for 48 monthly periods.
            Queries["bensimobilizadosperiodo"] = Queries["bem_imobilizado"].Replace("WHERE ", "WHERE B.empresa = @empresa AND ").Replace("'{0}'", "@dataInicial").Replace("'{1}'", "@dataFinal");
            // Here {2} is the asset key. An asset with no cost center returns no row.
            Queries["utilizacao_bem"] = "SELECT B.fk_centro_custo, B.funcao AS descricao, B.vida_util FROM bem_imobilizado B WHERE B.pk_bem_imobilizado = {2} AND B.fk_centro_custo IS NOT NULL";
            // Uses the same window by date and instalments as bem_imobilizado, but with no company
            // or write-off filter. DISTINCT gives one row per account.
            Queries["contas_contabil_imobilizado"] = @"SELECT DISTINCT PC.data_contabilidade, PC.natureza_conta_contabilidade, PC.tipo_contabilidade, PC.nivel_contabilidade, PC.conta_contabilidade, PC.nome_contabilidade
                FROM plano_conta PC INNER JOIN bem_imobilizado B ON B.conta_reduzida = PC.conta_reduzida
                WHERE B.data_entrada <= '{1}' AND (B.data_entrada + (B.numero_parcelas || ' months')::interval) > '{0}' ORDER BY PC.conta_contabilidade";
            // Here {0} is a single date. Only cost centers that some asset points to, and that
            // were changed on or before that date, are listed.
            Queries["centrocusto"] = "SELECT data_alteracao, codigo, descricao FROM centro_custo WHERE codigo IN (SELECT fk_centro_custo FROM bem_imobilizado) AND data_alteracao <= '{0}' ORDER BY codigo";
            // SaldoInicial counts only assets entered before @dataInicial: total ICMS × remaining
            // instalments / instalments. The remaining count is instalments minus calendar months
            // elapsed, and GREATEST keeps it from going below 0. For example, 4800 over 48
            // instalments entered 10 months before gives 4800 × 38 / 48 = 3800, and SomaParcelas
            // adds 100. SaidasTributadas keeps exit items whose CST ends in 00, 10, 20 or 70, or
            // whose CFOP starts with 7.
            Queries["apuracaociap"] = @"SELECT COALESCE(SUM(CASE WHEN B.data_entrada < @dataInicial THEN (B.valor_icms + B.valor_icms_st + B.valor_icms_frete + B.valor_icms_difal)
                  * GREATEST(B.numero_parcelas - ((EXTRACT(YEAR FROM @dataInicial) - EXTRACT(YEAR FROM B.data_entrada)) * 12 + EXTRACT(MONTH FROM @dataInicial) - EXTRACT(MONTH FROM B.data_entrada)), 0) / B.numero_parcelas END), 0) AS SaldoInicial,
                COALESCE(SUM((B.valor_icms + B.valor_icms_st + B.valor_icms_frete + B.valor_icms_difal) / B.numero_parcelas), 0) AS SomaParcelas,
                (SELECT COALESCE(SUM(I.valor_total), 0) FROM movimento_nota_fiscal_saida I WHERE I.empresa = @empresa AND I.data_de_emissao BETWEEN @dataInicial AND @dataFinal AND (RIGHT(I.codigo_situacao_tributaria, 2) IN ('00','10','20','70') OR I.codificacao_fiscal LIKE '7%')) AS SaidasTributadas,
                (SELECT COALESCE(SUM(I.valor_total), 0) FROM movimento_nota_fiscal_saida I WHERE I.empresa = @empresa AND I.data_de_emissao BETWEEN @dataInicial AND @dataFinal) AS SaidasTotal
                FROM bem_imobilizado B WHERE B.empresa = @empresa AND B.data_entrada <= @dataFinal AND (B.data_entrada + (B.numero_parcelas || ' months')::interval) > @dataInicial";
            // Returns one fixed asset, picked by @bem. IndEmitente is '0' when emissao_propria is
            // 1 and '1' otherwise.
            Queries["documentobemimobilizado"] = @"SELECT CASE WHEN B.emissao_propria = 1 THEN '0' ELSE '1' END AS IndEmitente, 'F' || B.codigo_fornecedor AS CodigoParticipante,
                LPAD(B.modelo_nf, 2, '0') AS modelo, B.serie_nf AS serie, B.numero_nf AS NumeroDocFiscal, B.chave_nfe AS ChaveNFE, B.data_entrada AS DataEmissao, B.pk_bem_imobilizado,
                B.pk_codigo AS CodigoItem, B.quantidade, B.unidade, B.valor_icms, B.valor_icms_st, B.valor_icms_frete, B.valor_icms_difal
                FROM bem_imobilizado B WHERE B.pk_bem_imobilizado = @bem";

            // 0400 / 0450 / 0460: natures (the ICMS taxation code of the items), complements and observations.
            string naturezas = "";
            // Keeps the last two characters of each item's CST. UNION leaves each code once across
            // the four invoice kinds.
            foreach (var n in notas)
                naturezas += (naturezas == "" ? "" : " UNION ") + "SELECT RIGHT(I.codigo_situacao_tributaria, 2) AS codigo FROM " + n[2] + " I INNER JOIN " + n[1] + " N ON N.empresa = I.empresa AND N.sequencia = I.sequencia WHERE N.empresa = {2} AND " + n[4] + " BETWEEN '{0}' AND '{1}'";
            // Sorts the union's codes as text.
            Queries["naturezaoperacao"] = "SELECT codigo FROM (" + naturezas + ") M ORDER BY codigo";
            // In these complements the places come in another order: {0} is the company and {1}
            // and {2} are the dates.
            string complementos = "";
            // UNION ALL keeps every note, and the Operacao literal shows which table each row came
            // from. Only notes with a non-empty observation and a padded model in ModelosC100 are
            // taken.
            foreach (var n in notas)
                complementos += (complementos == "" ? "" : " UNION ALL ") + "SELECT '" + n[0] + "' AS Operacao, N.sequencia, N.observacoes FROM " + n[1] + " N WHERE N.empresa = {0} AND " + n[4] + " BETWEEN '{1}' AND '{2}' AND COALESCE(N.observacoes, '') <> '' AND LPAD(N.modelo_nf, 2, '0') IN " + ModelosC100;
            // Orders by the operation literal and then by sequence. The literal sorts as text,
            // giving C, DV, E, S.
            Queries["informacaocomplementar_no"] = complementos + " ORDER BY 1, 2";
            // Here {0} is a table name put straight into the text, {1} is the company and {2} is
            // the sequence. A row comes back only when the observation is not empty.
            Queries["informacaocomplementar_nf"] = "SELECT sequencia FROM {0} WHERE empresa = {1} AND sequencia = {2} AND COALESCE(observacoes, '') <> ''";
            // Here {0} is the company, {1} the emission date and {3} the note number. {2} does not
            // appear, but String.Format still needs at least four arguments. The entry part also
            // filters on data_de_emission.
            Queries["dadosComplementaresrNumeroNota"] = @"SELECT 'S' AS operacao, sequencia, observacoes AS txt_comp FROM movimento_cabecalho_nota_fiscal_saida WHERE empresa = {0} AND data_de_emissao = '{1}' AND CAST(numero_nf AS bigint) = {3} AND COALESCE(observacoes, '') <> ''
                UNION ALL SELECT 'E', sequencia, observacoes FROM movimento_cabecalho_nota_fiscal_entrada WHERE empresa = {0} AND data_de_emissao = '{1}' AND CAST(numero_nf AS bigint) = {3} AND COALESCE(observacoes, '') <> ''";
            // This sub-union has no company filter. Each count covers every company's notes in the
            // {0} to {1} range.
            string observacoes = "";
            foreach (var n in notas)
                observacoes += (observacoes == "" ? "" : " UNION ALL ") + "SELECT N.codigo_obs_lancamento FROM " + n[1] + " N WHERE " + n[4] + " BETWEEN '{0}' AND '{1}'";
            // Lists every registered observation, including ones with a count of zero, since the
            // count is a subquery for each row of obs_lancamento_fiscal.
            Queries["observacoesLancamentoFiscal"] = "SELECT O.codigo AS cod_obs, O.descricao AS desc_obs, (SELECT COUNT(*) FROM (" + observacoes + ") M WHERE M.codigo_obs_lancamento = O.codigo) AS quantidade FROM obs_lancamento_fiscal O ORDER BY O.codigo";
            // Here {0} is the company, {1} and {2} are the dates and {3} is the sequence. Each
            // table has its own sequences, so one sequence can return rows from more than one
            // invoice kind.
            string obsNota = "";
            foreach (var n in notas)
                obsNota += (obsNota == "" ? "" : " UNION ALL ") + "SELECT N.codigo_obs_lancamento FROM " + n[1] + " N WHERE N.empresa = {0} AND " + n[4] + " BETWEEN '{1}' AND '{2}' AND N.sequencia = {3} AND COALESCE(N.codigo_obs_lancamento, '') <> ''";
            // The query has no ORDER BY, so rows come in whatever order the database returns.
            Queries["obsLancamentoFiscal"] = obsNota;

            // C100 and the records under it ({1} below is the note's sequence, field 31 of C100).
            string notaFiscal = "";
            // Status and IndEmitente come from columns [5] and [6]; for entries the issuer follows
            // impresso_nf. Cancelled notes always get CodSituacao '02'. Entries use
            // data_de_entrada as DataSaidaEntrada, and the others use data_saida. The ordem column
            // gives 1 to 4 for S, DV, E and C, and only entries with conta_consumo 0 are taken.
            foreach (var n in notas)
                notaFiscal += (notaFiscal == "" ? "" : " UNION ALL ") + @"SELECT " + n[5] + " AS status, " + n[6] + " AS IndEmitente, " + n[3] + @" AS CodigoParticipante, LPAD(N.modelo_nf, 2, '0') AS modelo,
                    " + (n[0] == "C" ? "'02'" : "COALESCE(N.codigo_situacao_sped, '00')") + @" AS CodSituacao, N.serie, N.numero_nf AS NumeroDocFiscal, N.chave_acesso_nfe AS ChaveNFE,
                    N.data_de_emissao AS DataEmissao, " + (n[0] == "E" ? "N.data_de_entrada" : "N.data_saida") + @" AS DataSaidaEntrada, N.total_da_nota AS VlrTotalNota, N.tipo_pagamento AS TipoPagamento,
                    N.valor_desconto AS VlrDesconto, 0 AS VlrAbatZFM, N.total_produtos AS VlrProdServ, N.tipo_frete AS TipoFrete, N.valor_frete AS VlrFrete, N.valor_seguro AS VlrSeguro,
                    N.outras_despesas AS VlrOutras, N.base_calculo_icms AS BaseCalcICMS, N.valor_icms AS VlrICMS, N.base_calculo_st AS BaseCalcSubst, N.valor_icms_st AS VlrICMSSubst,
                    N.valor_ipi AS VlrIPI, N.valor_pis AS VlrPIS, N.valor_cofins AS VlrCOFINS, 0 AS VlrPISSubst, 0 AS VlrCOFINSSubst, '" + n[0] + @"' AS Operacao, N.sequencia,
                    COALESCE(N.nf_complementacao, '') AS nf_complementacao, (SELECT optante_tare FROM empresas WHERE codigo = N.empresa) AS statusEmpresaTare, " + (n[0] == "S" ? 1 : n[0] == "DV" ? 2 : n[0] == "E" ? 3 : 4) + @" AS ordem
                    FROM " + n[1] + " N WHERE N.empresa = {2} AND " + n[4] + " BETWEEN '{0}' AND '{1}'" + (n[0] == "E" ? " AND N.conta_consumo = 0" : "");
            // Exits first, then returns, entries and cancelled ones: C190 keeps one kind in memory at a time.
            Queries["notafiscal"] = notaFiscal + " ORDER BY ordem, sequencia";
            // An aggregate with no GROUP BY always returns one row. HAVING COUNT(*) > 0 turns a
            // note with no exit items into no row, instead of a row of nulls.
            Queries["dadosComplementarICMS"] = @"SELECT SUM(icms_valor_fcp) AS valor_fcp, SUM(icms_valor_destino) AS icmsDestino, SUM(icms_valor_origem) AS icmsOrigem
                FROM movimento_nota_fiscal_saida WHERE empresa = {0} AND data_de_emissao BETWEEN '{1}' AND '{2}' AND sequencia = {3} HAVING COUNT(*) > 0";
            // The model lists of this key and of cupomfiscalreferenciado are opposite, so each
            // referenced row with a model goes to exactly one of them. A NULL model fails both IN
            // and NOT IN.
            Queries["documentoreferenciado"] = @"SELECT ind_oper AS IndOperacao, ind_emit AS IndEmitente, codigo_participante AS Codigo, LPAD(modelo, 2, '0') AS CodModelo, serie, numero, data_emissao AS DataEmissao, chave_acesso_nfe
                FROM nota_fiscal_referenciada WHERE empresa = {0} AND sequencia = {1} AND modelo NOT IN ('2D','2E','02')";
            Queries["cupomfiscalreferenciado"] = @"SELECT modelo, numero_fabricacao AS NumeroFabricacao, caixa, numero AS NumeroCupom, data_emissao AS DataEmissao
                FROM nota_fiscal_referenciada WHERE empresa = {0} AND sequencia = {1} AND modelo IN ('2D','2E','02')";
            // Returns the entry note's DI number and import PIS and COFINS, only when a DI number
            // is recorded.
            Queries["operacoesimportacao"] = @"SELECT numero_di AS NroDocumento, valor_pis_importacao AS VlrPIS, valor_cofins_importacao AS VlrCOFINS
                FROM movimento_cabecalho_nota_fiscal_entrada WHERE empresa = {0} AND sequencia = {1} AND COALESCE(numero_di, '') <> ''";
            // C140 / C141: the bills of the note (titles to receive or to pay with the note's number).
            foreach (var conta in new[] { new[] { "saida", "contas_receber", "0", "CR.numero_do_documento = CAST(N.numero_nf AS bigint) AND CR.codigo = N.codigo_do_cliente" },
                                          new[] { "entrada", "contas_apagar", "1", "CR.numero_do_documento = CAST(N.numero_nf AS varchar) AND CR.codigo = N.codigo_fornecedor" } })
            {
                // The conta row holds the table suffix, the bills table, the status and the join
                // condition. Exits match the document number as bigint and entries match it as
                // varchar, each together with the customer or supplier code. Here {0} is the
                // company and {1} is the note sequence.
                string titulos = " FROM " + conta[1] + " CR INNER JOIN movimento_cabecalho_nota_fiscal_" + conta[0] + " N ON N.empresa = CR.empresa AND " + conta[3] + " WHERE N.empresa = {0} AND N.sequencia = {1}";
                // Sums the note's bills into one line, with the lowest document number and the
                // count of instalments. HAVING gives no row when the note has no bills.
                Queries["faturanf" + conta[0]] = "SELECT '" + conta[2] + "' AS status, '00' AS tipoTitulo, 'Duplicata' AS NomeDocumento, MIN(CR.numero_do_documento) AS NumeroDocumento, COUNT(*) AS QntParcelas, SUM(CR.valor) AS ValorTotal" + titulos + " HAVING COUNT(*) > 0";
                // Lists each bill of the note with its due date and value, earliest first.
                Queries["vencimentofatura" + conta[0]] = "SELECT CR.data_do_vencimento AS DataVenc, CR.valor AS Valor" + titulos + " ORDER BY CR.data_do_vencimento";
            }
            // The C190 query built in this loop gets ValorOpe from total − discount + ST + IPI,
            // for example 100 − 10 + 5 + 2 = 97. ValorRedBc is filled only when the CST ends in 20
            // or 70, for example 100 − 10 − 60 = 30. Its places are {0} for the company and {2}
            // and {3} for the dates. {1} goes unused, but a fourth argument is still needed.
            foreach (var n in notas)
            {
                // The suffix makes keys such as itensdocumentosaida, itensdocumentodevolucao,
                // registroanaliticoentradatodos and registroanaliticocanceladatodos.
                var operacao = n[0] == "S" ? "saida" : n[0] == "DV" ? "devolucao" : n[0] == "E" ? "entrada" : "cancelada";
                // Here {0} is the company and {1} is the sequence, and the items come in item
                // order. Descricao is left empty, and MovFisico is '1' only when
                // influencia_estoque is 'N'.
                Queries["itensdocumento" + operacao] = @"SELECT I.codigo_do_produto AS Codigo, '' AS Descricao, I.quantidade, I.unidade, I.valor_total AS VlrProdServico, I.valor_desconto AS VlrDesconto,
                    CASE WHEN I.influencia_estoque = 'N' THEN '1' ELSE '0' END AS MovFisico, I.codigo_situacao_tributaria AS CST, I.codificacao_fiscal AS CFOP,
                    RIGHT(I.codigo_situacao_tributaria, 2) AS CodigoNatureza, I.base_calculo_icms AS BaseCalcICMS, I.porcentagem_do_icms AS AliqICMS, I.valor_icms AS VlrICMS,
                    I.base_calculo_st AS BaseCalcSubst, I.aliquota_st AS AliqSubst, I.valor_icms_st AS VlrICMSSubst, '0' AS IndApuradorIPI, I.cst_ipi AS CSTipi,
                    I.codigo_enquadramento_ipi AS CodEnquadramentoIPI, I.base_calculo_ipi AS BaseCalcIPI, I.aliquota_ipi AS AliqIPI, I.valor_ipi AS VlrIPI,
                    I.cst_pis AS CSTPis, I.base_calculo_pis AS BaseCalcPIS, I.aliquota_pis AS AliqPIS, NULL AS QtdeBaseCalcPIS, NULL AS AliqPISReais, I.valor_pis AS VlrPIS,
                    I.cst_cofins AS CSTCofins, I.base_calculo_cofins AS BaseCalcCOFINS, I.aliquota_cofins AS AliqCofinsPerct, NULL AS QtdeBaseCofins, NULL AS AliqCofinsReais,
                    I.valor_cofins AS VlrCofins, I.conta_contabil AS CodContaAnalitica, I.codigo_da_aliquota
                    FROM " + n[2] + " I WHERE I.empresa = {0} AND I.sequencia = {1} ORDER BY I.item";
                // C190: one line per note, CST, CFOP and rate, for every note of the kind in the period.
                Queries["registroanalitico" + operacao + "todos"] = @"SELECT I.sequencia AS Sequencia, I.codigo_situacao_tributaria AS cst, I.codificacao_fiscal AS CFOP, I.porcentagem_do_icms AS AliqIcms,
                    SUM(I.valor_total - I.valor_desconto + I.valor_icms_st + I.valor_ipi) AS ValorOpe, SUM(I.base_calculo_icms) AS ValorBCIcms, SUM(I.valor_icms) AS ValorIcms,
                    SUM(I.base_calculo_st) AS ValorBCIcmsSub, SUM(I.valor_icms_st) AS ValorIcmsSubstituicao,
                    SUM(CASE WHEN RIGHT(I.codigo_situacao_tributaria, 2) IN ('20','70') THEN I.valor_total - I.valor_desconto - I.base_calculo_icms ELSE 0 END) AS ValorRedBc,
                    SUM(I.valor_ipi) AS ValorIpi, I.codigo_da_aliquota, N.serie
                    FROM " + n[2] + " I INNER JOIN " + n[1] + " N ON N.empresa = I.empresa AND N.sequencia = I.sequencia WHERE N.empresa = {0} AND " + n[4] + @" BETWEEN '{2}' AND '{3}'
                    GROUP BY I.sequencia, I.codigo_situacao_tributaria, I.codificacao_fiscal, I.porcentagem_do_icms, I.codigo_da_aliquota, N.serie ORDER BY 1, 2, 3";
            }
            // Returns every item of the note, picked by {0} company, {1} and {2} dates and {3}
            // sequence, including items whose destination ICMS is zero, together with the
            // company's state.
            Queries["produtoscomdifal"] = @"SELECT E.uf, I.icms_valor_destino AS difal, I.codigo_ajuste_icms AS codigofiscal, I.codigo_do_produto
                FROM movimento_nota_fiscal_saida I INNER JOIN empresas E ON E.codigo = I.empresa WHERE I.empresa = {0} AND I.data_de_emissao BETWEEN '{1}' AND '{2}' AND I.sequencia = {3}";

            // C300-C390: consumer invoices (model 02) among the exits.
            const string consumidor = "FROM movimento_cabecalho_nota_fiscal_saida N INNER JOIN movimento_nota_fiscal_saida I ON I.empresa = N.empresa AND I.sequencia = N.sequencia WHERE N.empresa = {0} AND LPAD(N.modelo_nf, 2, '0') = '02' ";
            // Groups the model 02 notes by series and day. Numbers are cast to bigint so that MIN
            // and MAX compare them as numbers: as text, '10' would sort before '9'.
            Queries["resumodiarionfconsumidor"] = @"SELECT '02' AS modelo, N.serie, MIN(CAST(N.numero_nf AS bigint)) AS NumDocInicial, MAX(CAST(N.numero_nf AS bigint)) AS NumDocFinal, N.data_de_emissao AS DataEmissao,
                SUM(N.total_da_nota) AS ValorTotal, SUM(N.valor_pis) AS ValorTotalPIS, SUM(N.valor_cofins) AS ValorTotalCOFINS, '' AS ContaContabil
                FROM movimento_cabecalho_nota_fiscal_saida N WHERE N.empresa = {0} AND LPAD(N.modelo_nf, 2, '0') = '02' AND N.data_de_emissao BETWEEN '{1}' AND '{2}'
                GROUP BY N.serie, N.data_de_emissao ORDER BY N.data_de_emissao";
            // Here {1} is a single day. The query lists the cancelled model 02 numbers of that day
            // for company {0}.
            Queries["cancelamentonfconsumidor"] = "SELECT numero_nf AS NumDocCancelado FROM movimento_cabecalho_nota_fiscal_cancelada WHERE empresa = {0} AND LPAD(modelo_nf, 2, '0') = '02' AND data_de_emissao = '{1}'";
            // The consumidor fragment ends in a space, so "AND" can follow it straight away. GROUP
            // BY 1, 2, 3 groups by position on CST, CFOP and rate, and VlrRedBC is always 0.
            Queries["reganaliticodiarionfconsumidor"] = @"SELECT I.codigo_situacao_tributaria AS CST, I.codificacao_fiscal AS CFOP, I.porcentagem_do_icms AS AliqICMS, SUM(I.valor_total - I.valor_desconto) AS ValorOperacao,
                SUM(I.base_calculo_icms) AS VlrBcICMS, SUM(I.valor_icms) AS VlrICMS, 0 AS VlrRedBC " + consumidor + "AND N.data_de_emissao = '{1}' GROUP BY 1, 2, 3";
            // Groups by positions 1 and 3, the product and the unit. The same product sold in two
            // units gives two rows.
            Queries["itensresumonfconsumidor"] = @"SELECT I.codigo_do_produto AS CodigoItem, SUM(I.quantidade) AS QtdeAcumulada, I.unidade, SUM(I.valor_total) AS ValorTotal, SUM(I.valor_desconto) AS VlrDesconto,
                SUM(I.base_calculo_icms) AS VlrBcICMS, SUM(I.valor_icms) AS VlrICMS, SUM(I.valor_pis) AS VlrPIS, SUM(I.valor_cofins) AS VlrCofins " + consumidor + "AND N.data_de_emissao = '{1}' GROUP BY 1, 3";
            // Lists each model 02 note of the period with its sequence, which the item and
            // analytic queries take as {1}.
            Queries["notafiscalconsumidor"] = @"SELECT N.serie AS Serie, N.numero_nf AS NumeroDoc, N.data_de_emissao AS DataEmissao, N.cgc AS CNPJouCPF, N.total_produtos AS VlrMercadoria,
                N.total_da_nota AS VlrDocumento, N.valor_desconto AS VlrDesconto, N.valor_pis AS ValorPIS, N.valor_cofins AS ValorCOFINS, N.sequencia
                FROM movimento_cabecalho_nota_fiscal_saida N WHERE N.empresa = {0} AND LPAD(N.modelo_nf, 2, '0') = '02' AND N.data_de_emissao BETWEEN '{1}' AND '{2}' ORDER BY N.numero_nf";
            // Here {0} is the company and {1} is the sequence. The note's items come in item
            // order.
            Queries["itensnotafiscalconsumidor"] = "SELECT codigo_do_produto AS CodigoItem, quantidade, unidade, valor_total AS ValorItem, valor_desconto AS VlrDesconto FROM movimento_nota_fiscal_saida WHERE empresa = {0} AND sequencia = {1} ORDER BY item";
            // Groups one note's items by CST, CFOP and rate. The operation value is total minus
            // discount, and the reduction is always 0.
            Queries["registroanaliticovendaconsumidor"] = @"SELECT codigo_situacao_tributaria AS CST, codificacao_fiscal AS CFOP, porcentagem_do_icms AS AliqIcms, SUM(valor_total - valor_desconto) AS ValorOpe,
                SUM(base_calculo_icms) AS ValorBCIcms, SUM(valor_icms) AS ValorIcms, 0 AS ValorRedBC FROM movimento_nota_fiscal_saida WHERE empresa = {0} AND sequencia = {1} GROUP BY 1, 2, 3";

            // C400-C490: fiscal printers (ECF), their Z reductions and the coupons (exits with a coupon number).
            Queries["equipamentoecf"] = @"SELECT '2D' AS CodModelo, D.modelo_ecf AS EcfModelo, D.numero_fabricacao AS EcfFab, D.caixa AS EcfCaixa, D.caixa AS IdImpressora
                FROM dados_impressora D WHERE D.empresa = {0} AND EXISTS (SELECT 1 FROM reducao_z Z WHERE Z.empresa = D.empresa AND Z.caixa = D.caixa AND Z.data BETWEEN '{1}' AND '{2}') ORDER BY D.caixa";
            // Here {3} is the cash register number. equipamentoecf above lists only printers that
            // have at least one Z reduction between {1} and {2}.
            Queries["reducaoz"] = @"SELECT data AS DataDocumento, cro AS CRO, crz AS CRZ, coo_final AS NumCOOFinal, gt_final AS GTFinal, venda_bruta AS VendaBruta
                FROM reducao_z WHERE empresa = {0} AND data BETWEEN '{1}' AND '{2}' AND caixa = {3} ORDER BY data";
            // Here {1} is a single day and {2} is the register. One row is expected for each Z
            // reduction.
            Queries["totalizadorpiscofins"] = "SELECT total_pis AS TotalPIS, total_cofins AS TotalCOFINS FROM reducao_z WHERE empresa = {0} AND data = '{1}' AND caixa = {2}";
            Queries["totalizadoresparciasecf"] = @"SELECT codigo_totalizador AS CodTotalParcial, valor AS VlrAcumulado, numero_totalizador AS NroTotalizador, descricao AS DescTotalizador
                FROM reducao_z_totalizador WHERE empresa = {0} AND data = '{1}' AND caixa = {2} ORDER BY codigo_totalizador";
            // Only exits with a coupon number above zero count as coupons. The trailing space lets
            // each key add "AND" straight after it.
            const string cupons = "FROM movimento_cabecalho_nota_fiscal_saida N INNER JOIN movimento_nota_fiscal_saida I ON I.empresa = N.empresa AND I.sequencia = N.sequencia WHERE N.empresa = {0} AND N.numero_do_cupom > 0 ";
            // Sums quantities and values by product and unit for one day {1} and one register {2}.
            Queries["resumoitensecf"] = @"SELECT I.codigo_do_produto AS CodItem, SUM(I.quantidade) AS Qtde, I.unidade, SUM(I.valor_total) AS VlrItem, SUM(I.valor_pis) AS VlrPIS, SUM(I.valor_cofins) AS VlrCOFINS "
                + cupons + "AND N.data_de_emissao = '{1}' AND N.caixa = {2} GROUP BY 1, 3";
            // One row per coupon of the day and register, in coupon order. Missing CPF/CNPJ and
            // name come out as empty strings.
            Queries["docemitidoecf"] = @"SELECT '2D' AS CodModelo, COALESCE(N.codigo_situacao_sped, '00') AS CodSituacao, N.numero_do_cupom AS NumCOO, N.data_de_emissao AS DataEmissao,
                N.total_da_nota AS VlrDocumento, N.valor_pis AS VlrPIS, N.valor_cofins AS VlrCOFINS, COALESCE(N.cgc, '') AS CPFouCNPJ, COALESCE(N.nome_do_cliente, '') AS NomeAdquirinte, N.sequencia
                FROM movimento_cabecalho_nota_fiscal_saida N WHERE N.empresa = {0} AND N.numero_do_cupom > 0 AND N.data_de_emissao = '{1}' AND N.caixa = {2} ORDER BY N.numero_do_cupom";
            // The places change here: {2} and {3} are dates and {4} is the register, while {1} is
            // unused. QtdeCancelada is always 0.
            Queries["itensdoecftodospordatacaixa"] = @"SELECT I.sequencia AS Sequencia, I.codigo_do_produto AS CodItem, I.quantidade AS QtdeItem, 0 AS QtdeCancelada, I.unidade, I.valor_total AS VlrItem,
                I.codigo_situacao_tributaria AS CstICMS, I.codificacao_fiscal AS CFOP, I.porcentagem_do_icms AS AliqICMS, I.valor_pis AS VlrPIS, I.valor_cofins AS VlrCOFINS "
                + cupons + "AND N.data_de_emissao BETWEEN '{2}' AND '{3}' AND N.caixa = {4} ORDER BY I.sequencia, I.item";
            // Groups the day's coupon items of one register by CST, CFOP and rate.
            Queries["reganaliticoecf"] = @"SELECT I.codigo_situacao_tributaria AS CstICMS, I.codificacao_fiscal AS CFOP, I.porcentagem_do_icms AS AliqICMS, SUM(I.valor_total) AS VlrOperacao,
                SUM(I.base_calculo_icms) AS VlrBcICMS, SUM(I.valor_icms) AS VlrICMS " + cupons + "AND N.data_de_emissao = '{1}' AND N.caixa = {2} GROUP BY 1, 2, 3";
            // Copies each of the seven texts under the same key plus "v11". This has to come after
            // all seven are assigned. Later changes to one key do not reach its copy.
            foreach (var chave in new[] { "equipamentoecf", "reducaoz", "totalizadorpiscofins", "totalizadoresparciasecf", "resumoitensecf", "docemitidoecf", "itensdoecftodospordatacaixa" })
                Queries[chave + "v11"] = Queries[chave];

            // C500 / D100 / D500: entries of utilities, freight and communication documents.
            const string entradaServico = @"SELECT '0' AS IndOperacao, '1' AS IndEmitente, 'F' || N.codigo_fornecedor AS CodigoParticipante, LPAD(N.modelo_nf, 2, '0') AS Modelo,
                COALESCE(N.codigo_situacao_sped, '00') AS CodSituacao, N.serie AS Serie, N.numero_nf AS NumeroDocFiscal, N.data_de_emissao AS DataEmissao, N.data_de_entrada AS DataSaidaEntrada,
                N.total_da_nota AS VlrTotalNota, N.valor_desconto AS VlrDesconto, N.base_calculo_icms AS BaseCalcICMS, N.valor_icms AS VlrICMS, N.base_calculo_st AS BaseCalcSubst,
                N.valor_icms_st AS VlrICMSSubst, N.valor_pis AS VlrPIS, N.valor_cofins AS VlrCOFINS, N.conta_contabil AS ContaContabil, N.sequencia, ";
            // entradaServico ends in "N.sequencia, ", so every key built on it must add at least
            // one more column before FROM. Only entries with the listed padded models are taken.
            Queries["notafiscalconsumo"] = entradaServico + @"N.codigo_classe_consumo AS CodigoConsumo, N.total_produtos AS VlrFornecidoConsumido, N.tipo_ligacao AS TipoDeLigacao, N.grupo_tensao AS GrupoTensao,
                N.chave_acesso_nfe AS ChaveNFe, N.conta_contabil FROM movimento_cabecalho_nota_fiscal_entrada N
                WHERE N.empresa = {0} AND N.data_de_entrada BETWEEN '{1}' AND '{2}' AND LPAD(N.modelo_nf, 2, '0') IN ('06','28','29','66') ORDER BY N.sequencia";
            // vlNaoTributado is the note total minus the ICMS base, for example 1000 − 800 = 200.
            Queries["conhecimentofrete"] = entradaServico + @"N.chave_acesso_nfe AS ChaveCTe, N.data_de_entrada AS DataAquisicao, N.total_da_nota AS VlrDocumento, N.tipo_frete AS IndFrete,
                N.total_produtos AS VlrPrestServico, N.total_da_nota - N.base_calculo_icms AS vlNaoTributado, N.codigo_municipio_origem AS municipio_ori, N.codigo_municipio_destino AS municipio_dest
                FROM movimento_cabecalho_nota_fiscal_entrada N WHERE N.empresa = {0} AND N.data_de_entrada BETWEEN '{1}' AND '{2}'
                AND LPAD(N.modelo_nf, 2, '0') IN ('07','08','8B','09','10','11','26','27','57') ORDER BY N.sequencia";
            // Takes the entries with padded models '21' or '22', adding the service value and
            // subscriber type.
            Queries["notatelecomunicacao"] = entradaServico + @"N.total_produtos AS VlrPrestServico, N.tipo_assinante AS TipoAssinante FROM movimento_cabecalho_nota_fiscal_entrada N
                WHERE N.empresa = {0} AND N.data_de_entrada BETWEEN '{1}' AND '{2}' AND LPAD(N.modelo_nf, 2, '0') IN ('21','22') ORDER BY N.sequencia";
            // Unlike the C190 loop, ValorOpe here is only total minus discount, without ST or IPI.
            // Here {0} is the company and {1} is the entry sequence.
            const string totalEntradaServico = @"SELECT I.codigo_situacao_tributaria AS CST, I.codificacao_fiscal AS CFOP, I.porcentagem_do_icms AS AliqIcms, SUM(I.valor_total - I.valor_desconto) AS ValorOpe,
                SUM(I.base_calculo_icms) AS ValorBCIcms, SUM(I.valor_icms) AS ValorIcms, SUM(I.base_calculo_st) AS ValorBCIcmsSub, SUM(I.valor_icms_st) AS ValorIcmsSubstituicao,
                SUM(CASE WHEN RIGHT(I.codigo_situacao_tributaria, 2) IN ('20','70') THEN I.valor_total - I.valor_desconto - I.base_calculo_icms ELSE 0 END) AS ValorRedBC
                FROM movimento_nota_fiscal_entrada I WHERE I.empresa = {0} AND I.sequencia = {1} GROUP BY 1, 2, 3";
            // The three total keys hold the same text, so changing one needs the same change in
            // the others.
            Queries["totalnotafiscalconsumo"] = totalEntradaServico;
            Queries["totalconhecimentofrete"] = totalEntradaServico;
            Queries["totalnotatelecomunicacao"] = totalEntradaServico;

            // Block B (ISS, Federal District): exits with service tax.
            const string iss = "FROM movimento_cabecalho_nota_fiscal_saida N LEFT JOIN empresas E ON E.codigo = N.empresa LEFT JOIN cadastro_cidades C ON C.codigo = E.codigocidade WHERE N.empresa = {0} AND N.valor_do_iss > 0 ";
            // Takes only exit notes with ISS above zero, here {0} company and {1} and {2} dates.
            // The LEFT JOINs keep a note even when the company's city is missing.
            Queries["registroB020"] = @"SELECT '1' AS Operacao, '0' AS IndEmitente, 'C' || N.codigo_do_cliente AS CodigoParticipante, LPAD(N.modelo_nf, 2, '0') AS Modelo, COALESCE(N.codigo_situacao_sped, '00') AS CodSituacao,
                N.serie, N.numero_nf AS NumeroDocFiscal, N.chave_acesso_nfe AS ChaveNFE, N.data_de_emissao AS DataEmissao, C.codigo_municipio AS CodigoCidade, N.total_da_nota AS VlrTotalNota,
                0 AS VL_MAT_TERC, 0 AS VL_SUB, 0 AS VL_ISNT_ISS, N.percentual_iss, N.base_calculo_iss AS bc_iss, 0 AS VL_BC_ISS_RT, 0 AS VL_ISS_RT, N.valor_do_iss AS valor_iss "
                + iss + "AND N.data_de_emissao BETWEEN '{1}' AND '{2}' ORDER BY N.numero_nf";
            // Here {1} is the note number, matched as bigint with no date filter. Every ISS note
            // of the company with that number is summed, grouped by rate and service code.
            Queries["registrob025"] = @"SELECT SUM(N.total_da_nota) AS VlrTotalNota, SUM(N.base_calculo_iss) AS bc_iss, N.percentual_iss, SUM(N.valor_do_iss) AS valor_iss, 0 AS VL_ISNT_ISS_P, N.codigo_servico AS COD_SERV "
                + iss + "AND CAST(N.numero_nf AS bigint) = {1} GROUP BY N.percentual_iss, N.codigo_servico";
            // Sums the period's ISS notes for each rate and service code.
            Queries["registrob420"] = @"SELECT SUM(N.total_da_nota) AS VL_CONT, SUM(N.base_calculo_iss) AS VL_BC_ISS, N.percentual_iss AS ALIQ_ISS, 0 AS VL_ISNT_ISS, SUM(N.valor_do_iss) AS VL_ISS, N.codigo_servico AS COD_SERV "
                + iss + "AND N.data_de_emissao BETWEEN '{1}' AND '{2}' GROUP BY N.percentual_iss, N.codigo_servico";
            // Takes only notes with withheld ISS (iss_retido = 1), summed per customer.
            Queries["registrob440"] = "SELECT '1' AS Operacao, 'C' || N.codigo_do_cliente AS CodigoParticipante, SUM(N.total_da_nota) AS VL_CONT " + iss + "AND N.data_de_emissao BETWEEN '{1}' AND '{2}' AND N.iss_retido = 1 GROUP BY N.codigo_do_cliente";
            // HAVING gives no row when the period has no ISS note. VL_ISS_REC repeats VL_ISS, and
            // the other amounts are fixed at 0.
            Queries["apuracaoISS"] = @"SELECT SUM(N.total_da_nota) AS VL_CONT, 0 AS VL_MAT_TERC, 0 AS VL_MAT_PROP, 0 AS VL_SUB, 0 AS VL_ISNT_ISS, 0 AS VL_DED_BC, SUM(N.base_calculo_iss) AS VL_BC_ISS, 0 AS VL_BC_ISS_RT,
                SUM(N.valor_do_iss) AS VL_ISS, 0 AS VL_ISS_RT, 0 AS VL_DED, SUM(N.valor_do_iss) AS VL_ISS_REC, 0 AS VL_ISS_ST, 0 AS VL_ISS_REC_UNI "
                + iss + "AND N.data_de_emissao BETWEEN '{1}' AND '{2}' HAVING COUNT(*) > 0";

            // Block E: ICMS withheld by substitution and the rate difference (DIFAL/FCP), by state of the customer.
            const string porUF = "FROM movimento_nota_fiscal_saida I INNER JOIN movimento_cabecalho_nota_fiscal_saida N ON N.empresa = I.empresa AND N.sequencia = I.sequencia INNER JOIN cliente CL ON CL.codigo = N.codigo_do_cliente WHERE I.empresa = {0} AND I.data_de_emissao BETWEEN '{1}' AND '{2}' ";
            // Lists each customer state with an ST amount above zero in the period.
            Queries["UFSubstituicao"] = "SELECT DISTINCT CL.uf AS uf " + porUF + "AND I.valor_icms_st > 0 ORDER BY 1";
            // Here {3} is the state. With no HAVING the query always returns one row: when nothing
            // matches, IndicadorMovimento is '0' and ValorRetencao is 0.
            Queries["ApuracaoSubstituicao"] = @"SELECT CASE WHEN COUNT(*) > 0 THEN '1' ELSE '0' END AS IndicadorMovimento, 0 AS ValorSubstDevolvido, 0 AS ValorRessarcimento, 0 AS ValorCredSubstituicao,
                COALESCE(SUM(I.valor_icms_st), 0) AS ValorRetencao " + porUF + "AND I.valor_icms_st > 0 AND CL.uf = '{3}'";
            // The replaced texts must match porUF exactly: {0} has no quotes and the dates are
            // quoted, so the quotes go along with them when they become parameters.
            string porUFParametros = porUF.Replace("{0}", "@empresa").Replace("'{1}'", "@dataInicial").Replace("'{2}'", "@dataFinal");
            // A state is listed when any item has destination ICMS, origin ICMS or FCP above zero.
            Queries["UFDifal"] = "SELECT DISTINCT CL.uf AS uf " + porUFParametros + "AND (I.icms_valor_destino > 0 OR I.icms_valor_origem > 0 OR I.icms_valor_fcp > 0) ORDER BY 1";
            // Here @uf is one state, usually taken from UFDifal. COALESCE returns 0 instead of
            // NULL when nothing matches.
            Queries["ApuracaoDifal"] = "SELECT COALESCE(SUM(I.icms_valor_destino), 0) AS ValorDifalDestino, COALESCE(SUM(I.icms_valor_fcp), 0) AS ValorFcp " + porUFParametros + "AND CL.uf = @uf";
            // Here {0} and {1} are the dates and {2} is the company.
            Queries["chequeMoradia"] = "SELECT valor_cheque, numero_cheque, transferencia_credito, numero_nf, num_nfe FROM tb_cheque_moradia WHERE data BETWEEN '{0}' AND '{1}' AND empresa = {2}";

            // Block H: the closed inventory of a year and its items.
            Queries["inventario"] = @"SELECT INV.pk_inventario, INV.data_inventario, COALESCE(SUM(II.quantidade * II.valor_unitario), 0) AS ValorTotal
                FROM tb_inventario INV LEFT JOIN tb_item_inventario II ON II.fk_inventario = INV.pk_inventario
                WHERE INV.fk_empresa = @empresa AND INV.situacao = '2' AND EXTRACT(YEAR FROM INV.data_inventario) = @ano
                GROUP BY INV.pk_inventario, INV.data_inventario ORDER BY INV.data_inventario DESC LIMIT 1";
            // The inventario query above returns at most one inventory: the latest one with
            // situacao '2' in year @ano. Its LEFT JOIN gives ValorTotal 0 for an inventory with no
            // items, and its pk_inventario is the value bound to @inventario here.
            Queries["itensinventario"] = @"SELECT II.fk_produto AS codigo, P.unidade, II.quantidade, II.valor_unitario, II.quantidade * II.valor_unitario AS valor_total, II.conta_contabil
                FROM tb_item_inventario II INNER JOIN produto P ON P.codigo = II.fk_produto WHERE II.fk_inventario = @inventario ORDER BY II.fk_produto";

            // Block K: production orders of the industry and the raw material they used.
            Queries["ProducaoIndustria"] = @"SELECT numero_pedido, MIN(data_pedido) AS data_pedido, MAX(data_fechamento) AS data_fechamento, codigo_produto, SUM(quantidade) AS quantidade
                FROM movimento_industria WHERE empresa = {2} AND data_pedido BETWEEN '{0}' AND '{1}' AND status = 'F' GROUP BY numero_pedido, codigo_produto ORDER BY numero_pedido";
            // Here {3} is the product and {4} is the order number. The quantity includes the loss,
            // for example 20 + 5 = 25. ProducaoIndustria above takes only orders with status 'F',
            // grouped by order and product.
            Queries["ConsumoMateriaPrima"] = @"SELECT MAX(data_fechamento) AS data_fechamento, codigo_mp AS codigo, SUM(quantidade_mp + qtd_perda) AS quantidade
                FROM movimento_industria WHERE empresa = {2} AND data_pedido BETWEEN '{0}' AND '{1}' AND status <> 'C' AND codigo_produto = '{3}' AND numero_pedido = {4} GROUP BY codigo_mp";
        }
    }
}
