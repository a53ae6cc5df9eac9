/*
 * Runs the ERP queries behind the device data package and turns each row into a DTO. Two private
 * helpers, ObtenhaCodigoDescricao and ObtenhaValoresProduto, map any query whose columns are
 * aliased codigo/descricao or chave/codigo_produto/valor, so most lists are only SQL text; the
 * rest map their own columns. Queries taking a device date pass it through Desde, which turns an
 * unreadable date into DateTime.MinValue so the date filter keeps every row. Parameters reach
 * Liste as alternating name and value arguments.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ForcaDeVendas.DominioProblema.DTO;
using ForcaDeVendas.DominioProblema.DTO.TituloReceber;
using SabreFramework.Persistencia.Interfaces;

namespace ForcaDeVendas.FachadaPersistencia.Persistencia
{
    /// <summary>
    /// The ERP data the devices receive. "Since" dates come as the device's last synchronisation
    /// (yyyy-MM-dd HH:mm:ss); an unreadable one means everything.
    /// </summary>
    public class MapeadorFonteDados : MapeadorForcaDeVendas
    {
        private static DateTime Desde(string dataSincronismo)
        {
            DateTime data;
            // TryParse with the invariant culture accepts the expected yyyy-MM-dd HH:mm:ss text
            // and also other invariant forms. Null, empty or unreadable text fails and gives
            // DateTime.MinValue, which no DateTime precedes.
            return DateTime.TryParse(dataSincronismo, CultureInfo.InvariantCulture, DateTimeStyles.None, out data) ? data : DateTime.MinValue;
        }

        /// <summary>Code and description lists: the query names them codigo and descricao.</summary>
        private List<DTOCodigoDescricao> ObtenhaCodigoDescricao(string sql, params object[] parametros)
        {
            // Every query given here must alias its columns codigo and descricao; parametros goes
            // on as name, value pairs.
            return Liste(sql, c => new DTOCodigoDescricao { Codigo = c.ObtenhaLongo("codigo"), Descricao = c.ObtenhaString("descricao") }, parametros);
        }

        public List<DTOCodigoDescricao> ObtenhaCidades() { return ObtenhaCodigoDescricao("SELECT codigo, cidade AS descricao FROM cadastro_cidades ORDER BY codigo"); }
        /// <summary>
        /// Units, payment terms, carriers and no-sale reasons leave out rows flagged inativo;
        /// cities, product groups and stock addresses come back whole, each ordered by code.
        /// </summary>
        public List<DTOCodigoDescricao> ObtenhaUnidades() { return ObtenhaCodigoDescricao("SELECT codigo, unidade AS descricao FROM cadastro_unidades WHERE inativo = 0 ORDER BY codigo"); }
        public List<DTOCodigoDescricao> ObtenhaGruposProduto() { return ObtenhaCodigoDescricao("SELECT codigo, descricao FROM grupo_produto ORDER BY codigo"); }
        public List<DTOCodigoDescricao> ObtenhaCondicoesPagamento() { return ObtenhaCodigoDescricao("SELECT codigo, descricao FROM condicao_pagamento WHERE inativo = 0 ORDER BY codigo"); }
        public List<DTOCodigoDescricao> ObtenhaTransportadoras() { return ObtenhaCodigoDescricao("SELECT codigo, razao_social AS descricao FROM transportadora WHERE inativo = 0 ORDER BY codigo"); }
        public List<DTOCodigoDescricao> ObtenhaEnderecosEstoque() { return ObtenhaCodigoDescricao("SELECT codigo, descricao FROM endereco_estoque ORDER BY codigo"); }
        /// <summary>
        /// FachadaConsultaGenerica reads this for the devices' no-sale reason list.
        /// </summary>
        public List<DTOCodigoDescricao> ObtenhaMotivosNaoVenda() { return ObtenhaCodigoDescricao("SELECT codigo, descricao FROM mbl_motivo_nao_venda WHERE inativo = 0 ORDER BY codigo"); }

        public List<DTOCodigoDescricao> ObtenhaListasPrecoPorVendedor(long codigoVendedor)
        {
            // Only lists linked to the seller in lista_preco_vendedor come back.
            return ObtenhaCodigoDescricao("SELECT l.codigo, l.descricao FROM lista_preco l JOIN lista_preco_vendedor v ON v.codigo_lista_preco = l.codigo WHERE v.codigo_vendedor = @vendedor ORDER BY l.codigo", "vendedor", codigoVendedor);
        }

        public List<DTOValorProduto> ObtenhaPrecoDasListasPorVendedor(long codigoVendedor)
        {
            // Chave carries the price list code, so each price pairs with a list from
            // ObtenhaListasPrecoPorVendedor; a product priced in two of the seller's lists yields
            // two rows.
            return ObtenhaValoresProduto("SELECT i.codigo_lista_preco AS chave, i.codigo_produto, i.preco AS valor FROM lista_preco_item i " +
                                         "JOIN lista_preco_vendedor v ON v.codigo_lista_preco = i.codigo_lista_preco WHERE v.codigo_vendedor = @vendedor", "vendedor", codigoVendedor);
        }

        public List<DTOValorProduto> ObtenhaPrecosCliente(long codigoVendedor)
        {
            // Chave carries the client code; only prices of clients whose codigo_vendedor is this
            // seller come back.
            return ObtenhaValoresProduto("SELECT p.codigo_cliente AS chave, p.codigo_produto, p.preco AS valor FROM preco_cliente p " +
                                         "JOIN cliente c ON c.codigo = p.codigo_cliente WHERE c.codigo_vendedor = @vendedor", "vendedor", codigoVendedor);
        }

        /// <summary>
        /// Chave is the lot identifier and valor its balance; lots with zero or negative saldo are
        /// left out.
        /// </summary>
        public List<DTOValorProduto> ObtenhaLotes() { return ObtenhaValoresProduto("SELECT identificador AS chave, fk_produto AS codigo_produto, saldo AS valor FROM tb_rastreabilidade WHERE saldo > 0"); }
        /// <summary>
        /// Chave is the stock address code and valor the quantity held there, with no filter on
        /// zero.
        /// </summary>
        public List<DTOValorProduto> ObtenhaSaldoEnderecosEstoque() { return ObtenhaValoresProduto("SELECT codigo_endereco_estoque AS chave, codigo_produto, quantidade AS valor FROM endereco_estoque_saldo"); }

        /// <summary>Barcodes of the products, valued by the conversion factor of their secondary unit (1 when none).</summary>
        public List<DTOValorProduto> ObtenhaCodigoBarras()
        {
            // The left join keeps barcodes that have no secondary unit row, and COALESCE then
            // values them 1: a barcode on a unit with factor 12 gives 12, and a plain one gives 1.
            return ObtenhaValoresProduto("SELECT b.fk_codigo_barras AS chave, b.fk_produto AS codigo_produto, COALESCE(s.fator_conversao, 1) AS valor " +
                                         "FROM tb_unidadesecundaria_codigobarras b LEFT JOIN tb_unidade_secundaria s ON s.pk_codigo = b.fk_unidade_secundaria");
        }

        /// <summary>Secondary units of the products (keyed by the unit) and their conversion factor.</summary>
        public List<DTOValorProduto> ObtenhaUnidadesSecundarias()
        {
            // DISTINCT collapses the repeats the join makes when one unit has several barcodes of
            // the same product; a unit with no barcode is left out by the inner join.
            return ObtenhaValoresProduto("SELECT DISTINCT s.fk_unidade_secundaria AS chave, b.fk_produto AS codigo_produto, s.fator_conversao AS valor " +
                                         "FROM tb_unidade_secundaria s JOIN tb_unidadesecundaria_codigobarras b ON b.fk_unidade_secundaria = s.pk_codigo");
        }

        public List<DTOCodigoDescricao> ObtenhaGruposCliente(string dataSincronismo)
        {
            // Only groups changed at or after the device's last synchronisation come back; an
            // unreadable date brings every group.
            return ObtenhaCodigoDescricao("SELECT codigo, descricao FROM grupo_cliente WHERE data_alteracao >= @desde ORDER BY codigo", "desde", Desde(dataSincronismo));
        }

        /// <summary>Values of products under a key: the query names them chave, codigo_produto and valor.</summary>
        private List<DTOValorProduto> ObtenhaValoresProduto(string sql, params object[] parametros)
        {
            // Each query given here must alias its columns chave, codigo_produto and valor.
            return Liste(sql, c => new DTOValorProduto { Chave = c.ObtenhaString("chave"), CodigoProduto = c.ObtenhaString("codigo_produto"), Valor = c.ObtenhaDecimal("valor") }, parametros);
        }

        public List<DTOProduto> ObtenhaProdutos()
        {
            // Only active products come back; Preco takes the retail price column, and codigo is
            // read as text.
            return Liste("SELECT codigo, descricao, codigo_grupo, codigo_unidade, preco_varejo FROM produto WHERE inativo = 0 ORDER BY codigo",
                c => new DTOProduto
                {
                    Codigo = c.ObtenhaString("codigo"), Descricao = c.ObtenhaString("descricao"), CodigoGrupo = c.ObtenhaLongo("codigo_grupo"),
                    CodigoUnidade = c.ObtenhaLongo("codigo_unidade"), Preco = c.ObtenhaDecimal("preco_varejo")
                });
        }

        public List<DTOCliente> ObtenhaClientesPorVendedor(long codigoVendedor, string dataSincronismo)
        {
            // All three filters apply together: active, owned by this seller, and changed at or
            // after the date.
            return Liste("SELECT codigo, razao_social, cpf_cnpj, cidade, uf, codigo_grupo FROM cliente WHERE inativo = 0 AND codigo_vendedor = @vendedor AND data_alteracao >= @desde ORDER BY codigo",
                c => new DTOCliente
                {
                    Codigo = c.ObtenhaLongo("codigo"), RazaoSocial = c.ObtenhaString("razao_social"), CpfCnpj = c.ObtenhaString("cpf_cnpj"),
                    Cidade = c.ObtenhaString("cidade"), Uf = c.ObtenhaString("uf"), CodigoGrupo = c.ObtenhaLongo("codigo_grupo")
                }, "vendedor", codigoVendedor, "desde", Desde(dataSincronismo));
        }

        public List<DTOLigacaoListaPreco> ObtenhaLigacaoListaPreco(long codigoVendedor)
        {
            // These are the raw link rows between this seller and its price lists.
            return Liste("SELECT codigo_lista_preco, codigo_vendedor FROM lista_preco_vendedor WHERE codigo_vendedor = @vendedor",
                c => new DTOLigacaoListaPreco { CodigoListaPreco = c.ObtenhaLongo("codigo_lista_preco"), CodigoVendedor = c.ObtenhaLongo("codigo_vendedor") },
                "vendedor", codigoVendedor);
        }

        public List<DTOMovimentacao> ObtenhaHistoricoMovimentacoes(long codigoVendedor, string dataSincronismo)
        {
            // Invoices of this seller issued at or after the date, oldest first; an unreadable
            // date brings the full history.
            return Liste("SELECT sequencia, numero_nf, data_de_emissao, codigo_do_cliente FROM movimento_cabecalho_nota_fiscal_saida " +
                         "WHERE codigo_do_vendedor = @vendedor AND data_de_emissao >= @desde ORDER BY data_de_emissao",
                c => new DTOMovimentacao
                {
                    Sequencia = c.ObtenhaLongo("sequencia"), NumeroNotaFiscal = c.ObtenhaString("numero_nf"),
                    DataEmissao = c.ObtenhaData("data_de_emissao"), CodigoCliente = c.ObtenhaLongo("codigo_do_cliente")
                }, "vendedor", codigoVendedor, "desde", Desde(dataSincronismo));
        }

        public List<DTOTituloReceber> ObtenhaTitulosReceber(long codigoVendedor)
        {
            // The receivable's codigo column holds the client code and is joined to cliente to
            // keep only this seller's clients. The status literal keeps only rows with that
            // status, earliest due date first.
            return Liste("SELECT r.sequencia, r.numero_do_documento, r.codigo, r.data_do_vencimento, r.valor, r.valor_pago FROM contas_receber r " +
                         "JOIN cliente c ON c.codigo = r.codigo WHERE r.status = 'A' AND c.codigo_vendedor = @vendedor ORDER BY r.data_do_vencimento",
                c => new DTOTituloReceber
                {
                    Sequencia = c.ObtenhaLongo("sequencia"), NumeroDocumento = c.ObtenhaLongo("numero_do_documento"), CodigoCliente = c.ObtenhaLongo("codigo"),
                    DataVencimento = c.ObtenhaData("data_do_vencimento"), Valor = c.ObtenhaDecimal("valor"), ValorPago = c.ObtenhaDecimal("valor_pago")
                }, "vendedor", codigoVendedor);
        }

        /// <summary>Stock of one product, or of every active product when no code is given.</summary>
        public List<DTOProdutoEstoque> ObtenhaProdutoComEstoque(string codigoProduto)
        {
            // An empty code makes @produto = '' true for every row, so all active products come
            // back. A product with no estoque row shows 0 through the left join and COALESCE. Null
            // is bound as an empty string, so null and empty behave alike.
            return Liste("SELECT p.codigo, p.descricao, COALESCE(e.quantidade, 0) AS quantidade FROM produto p LEFT JOIN estoque e ON e.codigo_do_produto = p.codigo " +
                         "WHERE p.inativo = 0 AND (@produto = '' OR p.codigo = @produto) ORDER BY p.codigo",
                c => new DTOProdutoEstoque { CodigoProduto = c.ObtenhaString("codigo"), Descricao = c.ObtenhaString("descricao"), Quantidade = c.ObtenhaDecimal("quantidade") },
                "produto", codigoProduto ?? string.Empty);
        }

        /// <summary>The latest outgoing invoice line of the product to the client; null if it never bought it.</summary>
        public DTODadosUltimaCompra ObtenhaDadosUltimaCompra(long codigoCliente, string codigoProduto)
        {
            // Header and lines are joined on both empresa and sequencia. Sorting by emission date
            // descending and keeping one row gives the latest; which line wins among several on
            // that same date is not fixed by the query.
            return Liste("SELECT n.data_de_emissao, n.numero_nf, i.quantidade, i.valor_unitario FROM movimento_cabecalho_nota_fiscal_saida n " +
                         "JOIN movimento_nota_fiscal_saida i ON i.empresa = n.empresa AND i.sequencia = n.sequencia " +
                         "WHERE n.codigo_do_cliente = @cliente AND i.codigo_do_produto = @produto ORDER BY n.data_de_emissao DESC LIMIT 1",
                c => new DTODadosUltimaCompra
                {
                    DataEmissao = c.ObtenhaData("data_de_emissao"), NumeroNotaFiscal = c.ObtenhaString("numero_nf"),
                    Quantidade = c.ObtenhaDecimal("quantidade"), ValorUnitario = c.ObtenhaDecimal("valor_unitario")
                }, "cliente", codigoCliente, "produto", codigoProduto).FirstOrDefault();
        }
    }
}
