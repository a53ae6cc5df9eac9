/*
 * Reads ERP tables to build the records of the NeoGrid export. These are the CNPJs of the issuing
 * company and the supplier, active customers, sellers with their supervisor and manager, and the
 * supplier's products, stock and sales invoices for one company and period. Each list method runs
 * one query, walks its cursor and maps every row to a domain object; sales rows are grouped into
 * invoices as they are read. The supplier code in ParametrosConsulta arrives as text and is parsed
 * for every query that filters by supplier, so a non-numeric value throws before that query runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExportadorDeDados.DominioProblema.NeoGrid;
using ExportadorDeDados.DominioProblema.NeoGrid.Cadastros;
using ExportadorDeDados.DominioProblema.NeoGrid.Movimentacoes;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Interfaces;

namespace ExportadorDeDados.FachadaPersistencia.Fachadas
{
    /// <summary>
    /// Reads from the ERP's tables what the NeoGrid files report: the issuer's and the supplier's
    /// CNPJ, the customers, the sellers, and the supplier's products, stock and sales of one company.
    /// </summary>
    public class FachadaIntegracaoNeoGrid : MapeadorAbstrato
    {
        public string ObtenhaCnpjEmissor(long codigoEmpresa)
        {
            // cgc is read as text through ObtenhaTexto, with the company code bound to @codigo.
            return ObtenhaTexto("SELECT cgc FROM empresas WHERE codigo = @codigo", codigoEmpresa);
        }

        public string ObtenhaCnpjFornecedor(long codigoFornecedor)
        {
            return ObtenhaTexto("SELECT cgc FROM fornecedor WHERE codigo = @codigo", codigoFornecedor);
        }

        public List<Cliente> ObterClientes(ParametrosConsulta parametros)
        {
            var clientes = new List<Cliente>();
            // The parameters are not used: every customer with inativo = 0 is returned, ordered by
            // code, whatever company or supplier was asked for.
            using (var cursor = ObtenhaComando("SELECT codigo, razao_social, cep, uf, cidade, endereco, bairro, codigo_segmento, " +
                                               "frequencia_visita, telefone, contato FROM cliente WHERE inativo = 0 ORDER BY codigo").ObtenhaCursor())
            {
                while (cursor.Proximo())
                {
                    // Every column, the code included, is read as text.
                    clientes.Add(new Cliente
                    {
                        Codigo = cursor.ObtenhaString("codigo"),
                        Nome = cursor.ObtenhaString("razao_social"),
                        CEP = cursor.ObtenhaString("cep"),
                        UF = cursor.ObtenhaString("uf"),
                        Cidade = cursor.ObtenhaString("cidade"),
                        Endereco = cursor.ObtenhaString("endereco"),
                        Bairro = cursor.ObtenhaString("bairro"),
                        CodigoSegmento = cursor.ObtenhaString("codigo_segmento"),
                        FrequenciaVisita = cursor.ObtenhaString("frequencia_visita"),
                        Telefone = cursor.ObtenhaString("telefone"),
                        Contato = cursor.ObtenhaString("contato")
                    });
                }
            }
            return clientes;
        }

        public List<Vendedor> ObterVendedores(ParametrosConsulta parametros)
        {
            var vendedores = new List<Vendedor>();
            // Self-joins on funcionario give each seller's supervisor and manager; LEFT JOIN keeps
            // sellers who have neither, with null columns for them. The parameters are not used
            // here either.
            using (var cursor = ObtenhaComando("SELECT f.codigo, f.nome, f.inativo, f.data_desligamento, s.codigo AS codigo_supervisor, s.nome AS nome_supervisor, " +
                                               "g.codigo AS codigo_gerente, g.nome AS nome_gerente FROM funcionario f " +
                                               "LEFT JOIN funcionario s ON s.codigo = f.codigo_supervisor LEFT JOIN funcionario g ON g.codigo = f.codigo_gerente " +
                                               "WHERE f.vendedor = 1 ORDER BY f.codigo").ObtenhaCursor())
            {
                while (cursor.Proximo())
                {
                    vendedores.Add(new Vendedor
                    {
                        Codigo = cursor.ObtenhaString("codigo"),
                        Nome = cursor.ObtenhaString("nome"),
                        CodigoSupervisor = cursor.ObtenhaString("codigo_supervisor"),
                        NomeSupervisor = cursor.ObtenhaString("nome_supervisor"),
                        CodigoGerente = cursor.ObtenhaString("codigo_gerente"),
                        NomeGerente = cursor.ObtenhaString("nome_gerente"),
                        Status = cursor.ObtenhaInteiro("inativo") == 0 ? "A" : "I",
                        DataDesligamento = cursor.ObtenhaData("data_desligamento")
                    });
                }
            }
            return vendedores;
        }

        public List<Produto> ObterProdutos(ParametrosConsulta parametros)
        {
            var produtos = new List<Produto>();
            // The correlated subquery takes one barcode per product, any one of several since it
            // has no ORDER BY, and a product without a barcode still appears; the join to
            // fornecedor supplies the CNPJ reported for the industry.
            using (var comando = ObtenhaComando("SELECT p.codigo, p.descricao, (SELECT codigo_barras FROM codigo_barras WHERE codigo = p.codigo LIMIT 1) AS codigo_barras, p.tipo_item, p.quantidade_embalagem, p.preco_varejo, p.inativo, " +
                                                "f.cgc FROM produto p JOIN fornecedor f ON f.codigo = p.codigo_fornecedor " +
                                                "WHERE p.codigo_fornecedor = @fornecedor ORDER BY p.codigo"))
            using (var cursor = comando.AdicioneParametro("fornecedor", Fornecedor(parametros)).ObtenhaCursor())
            {
                while (cursor.Proximo())
                {
                    produtos.Add(new Produto
                    {
                        CNPJIndustria = cursor.ObtenhaString("cgc"),
                        CodigoItem = cursor.ObtenhaString("codigo"),
                        CodigoProduto = cursor.ObtenhaString("codigo_barras"),
                        TipoItem = cursor.ObtenhaString("tipo_item"),
                        QuantidadeEmbalagem = cursor.ObtenhaDouble("quantidade_embalagem"),
                        PrecoTabela = cursor.ObtenhaDouble("preco_varejo"),
                        DescricaoItem = cursor.ObtenhaString("descricao"),
                        Status = cursor.ObtenhaInteiro("inativo") == 0 ? "A" : "I"
                    });
                }
            }
            return produtos;
        }

        public List<Estoque> ObterEstoque(ParametrosConsulta parametros)
        {
            var estoque = new List<Estoque>();
            // Only stock of the supplier's products, one entry per estoque row.
            using (var comando = ObtenhaComando("SELECT e.codigo_do_produto, e.quantidade, e.quantidade_transito FROM estoque e " +
                                                "JOIN produto p ON p.codigo = e.codigo_do_produto WHERE p.codigo_fornecedor = @fornecedor ORDER BY e.codigo_do_produto"))
            using (var cursor = comando.AdicioneParametro("fornecedor", Fornecedor(parametros)).ObtenhaCursor())
            {
                while (cursor.Proximo())
                {
                    estoque.Add(new Estoque
                    {
                        DataHoraEstoque = DateTime.Now,
                        CodigoItem = cursor.ObtenhaString("codigo_do_produto"),
                        QuantidadeEstoque = cursor.ObtenhaDouble("quantidade"),
                        QuantidadeTransito = cursor.ObtenhaDouble("quantidade_transito")
                    });
                }
            }
            return estoque;
        }

        /// <summary>
        /// The company's invoices of the period, each with its items of the supplier's products;
        /// an item whose operation code is the settings' bonus code is marked as a bonus ("S").
        /// </summary>
        public List<NotaFiscal> ObterVendas(ParametrosConsulta parametros)
        {
            // Keyed by sequencia: every row has the same empresa, so sequencia alone tells the
            // invoices apart and gathers the rows of one invoice on one NotaFiscal.
            var notas = new Dictionary<long, NotaFiscal>();
            // BETWEEN includes both dates, and the inner joins keep only items of the supplier's
            // products, so an invoice with none of them is left out and one with some lists only
            // those.
            using (var comando = ObtenhaComando(
                "SELECT c.sequencia, c.numero_nf, c.serie, c.data_de_emissao, c.codigo_do_vendedor, c.codigo_do_cliente, c.condicao_entrega, c.dias_pagamento, " +
                "e.uf AS uf_emissor, e.cep AS cep_emissor, cl.uf AS uf_destinatario, cl.cep AS cep_destinatario, " +
                "i.codigo_do_produto, i.quantidade, i.valor_unitario, i.valor_total, i.valor_desconto, i.valor_ipi, i.valor_pis, i.valor_cofins, " +
                "i.valor_icms_st, i.valor_icms, i.codificacao_fiscal " +
                "FROM movimento_cabecalho_nota_fiscal_saida c " +
                "JOIN movimento_nota_fiscal_saida i ON i.empresa = c.empresa AND i.sequencia = c.sequencia " +
                "JOIN produto p ON p.codigo = i.codigo_do_produto " +
                "JOIN empresas e ON e.codigo = c.empresa LEFT JOIN cliente cl ON cl.codigo = c.codigo_do_cliente " +
                "WHERE c.empresa = @empresa AND c.data_de_emissao BETWEEN @inicio AND @fim AND p.codigo_fornecedor = @fornecedor " +
                "ORDER BY c.sequencia, i.codigo_do_produto"))
            {
                comando.AdicioneParametro("empresa", parametros.CodigoEmpresa).AdicioneParametro("inicio", parametros.DataInicial)
                    .AdicioneParametro("fim", parametros.DataFinal).AdicioneParametro("fornecedor", Fornecedor(parametros));

                using (var cursor = comando.ObtenhaCursor())
                {
                    while (cursor.Proximo())
                    {
                        NotaFiscal nota;
                        // The first row of a sequencia builds the header from its columns; later
                        // rows of it only add items.
                        if (!notas.TryGetValue(cursor.ObtenhaLongo("sequencia"), out nota))
                        {
                            nota = new NotaFiscal
                            {
                                TipoFaturamento = "01",
                                Numero = cursor.ObtenhaString("numero_nf"),
                                Serie = cursor.ObtenhaString("serie"),
                                Tipo = "01",
                                DataEmissao = cursor.ObtenhaData("data_de_emissao"),
                                CodigoVendedor = cursor.ObtenhaString("codigo_do_vendedor"),
                                CodigoCliente = cursor.ObtenhaString("codigo_do_cliente"),
                                UFEmissor = cursor.ObtenhaString("uf_emissor"),
                                CEPEmissor = cursor.ObtenhaInteiro("cep_emissor"),
                                UFDestinatario = cursor.ObtenhaString("uf_destinatario"),
                                CEPDestinatario = cursor.ObtenhaInteiro("cep_destinatario"),
                                CondicaoEntrega = cursor.ObtenhaString("condicao_entrega"),
                                DiasPagamento = cursor.ObtenhaInteiro("dias_pagamento")
                            };
                            notas.Add(cursor.ObtenhaLongo("sequencia"), nota);
                        }

                        nota.itens.Add(new ItemNotaFiscal
                        {
                            CodigoItem = cursor.ObtenhaString("codigo_do_produto"),
                            QuantidadeVendida = cursor.ObtenhaDouble("quantidade"),
                            PrecoUnitario = cursor.ObtenhaDouble("valor_unitario"),
                            Bonificacao = cursor.ObtenhaString("codificacao_fiscal") == parametros.Bonificacao ? "S" : "N",
                            ValorTotalBruto = cursor.ObtenhaDouble("valor_total"),
                            ValorTotalLiquido = cursor.ObtenhaDouble("valor_total") - cursor.ObtenhaDouble("valor_desconto"),
                            ValorIPI = cursor.ObtenhaDouble("valor_ipi"),
                            ValorPISConfins = cursor.ObtenhaDouble("valor_pis") + cursor.ObtenhaDouble("valor_cofins"),
                            ValorSubstituicao = cursor.ObtenhaDouble("valor_icms_st"),
                            ValorIMCS = cursor.ObtenhaDouble("valor_icms"),
                            ValorDescontos = cursor.ObtenhaDouble("valor_desconto")
                        });
                    }
                }
            }
            // One NotaFiscal per sequencia, each with all of its items.
            return notas.Values.ToList();
        }

        private static long Fornecedor(ParametrosConsulta parametros)
        {
            // Throws when Fornecedor is null or not a whole number.
            return long.Parse(parametros.Fornecedor);
        }

        private string ObtenhaTexto(string sql, long codigo)
        {
            using (var comando = ObtenhaComando(sql))
                return Convert.ToString(comando.AdicioneParametro("codigo", codigo).ObtenhaValorUnico());
        }
    }
}
