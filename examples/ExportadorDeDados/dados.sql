-- Sample data of the NeoGrid export example: company 1, supplier 7201 with two products in stock,
-- a customer, a seller and his manager, and one sale made last month. Run after scripts/setup.sh:
--   PGPASSWORD=postgres psql -h 127.0.0.1 -U postgres -d enterprise -f examples/ExportadorDeDados/dados.sql
-- then: ExemploExportadorDeDados.exe 1 7201 /tmp/neogrid
DELETE FROM movimento_nota_fiscal_saida WHERE empresa = 1 AND sequencia = 7201;
DELETE FROM movimento_cabecalho_nota_fiscal_saida WHERE empresa = 1 AND sequencia = 7201;
DELETE FROM codigo_barras WHERE codigo IN ('EX-1', 'EX-2');
DELETE FROM estoque WHERE codigo_do_produto IN ('EX-1', 'EX-2');
DELETE FROM produto WHERE codigo IN ('EX-1', 'EX-2');
DELETE FROM fornecedor WHERE codigo = 7201;
DELETE FROM cliente WHERE codigo = 72001;
DELETE FROM funcionario WHERE codigo IN (72001, 72002);
INSERT INTO empresas (codigo, nome, fantasia, uf, cgc, cep) VALUES (1, 'Empresa Teste Ltda', 'Teste', 'GO', '12345678000195', '74000000') ON CONFLICT (codigo) DO UPDATE SET cep = EXCLUDED.cep;
INSERT INTO fornecedor (codigo, razao_social, cgc) VALUES (7201, 'Industria', '44555666000199');
INSERT INTO produto (codigo, descricao, codigo_fornecedor, tipo_item, quantidade_embalagem, preco_varejo) VALUES ('EX-1', 'Biscoito', 7201, 'PA', 12, 3.5), ('EX-2', 'Bolacha', 7201, 'PA', 6, 2.25);
INSERT INTO codigo_barras (codigo, codigo_barras) VALUES ('EX-1', '7890000000017'), ('EX-2', '7890000000024');
INSERT INTO estoque (codigo_do_produto, quantidade, quantidade_transito) VALUES ('EX-1', 40, 5), ('EX-2', 10, 0);
INSERT INTO cliente (codigo, razao_social, cep, uf, cidade, endereco, bairro, codigo_segmento, frequencia_visita, telefone, contato)
    VALUES (72001, 'Mercado Bom', '74000000', 'GO', 'Goiania', 'Av Goias 1', 'Centro', '001', '7', '6233334444', 'Ana');
INSERT INTO funcionario (codigo, nome, vendedor) VALUES (72002, 'Gerente', 0);
INSERT INTO funcionario (codigo, nome, vendedor, codigo_gerente) VALUES (72001, 'Vendedor Um', 1, 72002);
INSERT INTO movimento_cabecalho_nota_fiscal_saida (empresa, sequencia, numero_nf, serie, data_de_emissao, codigo_do_cliente, codigo_do_vendedor, condicao_entrega, dias_pagamento)
    VALUES (1, 7201, '123', '1', date_trunc('month', now()) - interval '20 days', 72001, 72001, 'CIF', 28);
INSERT INTO movimento_nota_fiscal_saida (empresa, sequencia, codigo_do_produto, quantidade, valor_unitario, valor_total, valor_desconto, codificacao_fiscal)
    VALUES (1, 7201, 'EX-1', 2, 3.5, 7, 1, '5102'), (1, 7201, 'EX-2', 1, 2.25, 2.25, 0, '5910');
