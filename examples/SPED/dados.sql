-- Sample data of the SPED example: company 90 (in Goiás) with a customer, a supplier, two products,
-- an entry and an exit invoice in March 2024. Run after scripts/setup.sh:
--   PGPASSWORD=postgres psql -h 127.0.0.1 -U postgres -d enterprise -f examples/SPED/dados.sql
DELETE FROM movimento_nota_fiscal_saida WHERE empresa = 90;
DELETE FROM movimento_cabecalho_nota_fiscal_saida WHERE empresa = 90;
DELETE FROM movimento_nota_fiscal_entrada WHERE empresa = 90;
DELETE FROM movimento_cabecalho_nota_fiscal_entrada WHERE empresa = 90;
DELETE FROM empresas WHERE codigo = 90;
DELETE FROM empresa_adicional WHERE id_empresa = 90;
DELETE FROM cliente WHERE codigo = 9020;
DELETE FROM fornecedor WHERE codigo = 9010;
DELETE FROM produto WHERE codigo IN ('SPED-1', 'SPED-2');
DELETE FROM sped_contabilista WHERE tipo_documento = 1;
DELETE FROM cadastro_unidades WHERE unidade IN ('UN', 'KG') AND descricao LIKE 'SPED %';
DELETE FROM cadastro_cidades WHERE codigo = 9090;
INSERT INTO cadastro_cidades (codigo, cidade, estado, codigo_municipio) VALUES (9090, 'Goiânia', 'GO', 5208707);
INSERT INTO empresas (codigo, nome, fantasia, cgc, uf, inscricao_estadual, codigocidade, endereco, numero, bairro, cep) VALUES (90, 'Comercio de Teste Ltda', 'Loja Teste', '11222333000181', 'GO', '101234567', 9090, 'Rua A', '10', 'Centro', '74000000');
INSERT INTO empresa_adicional (id_empresa, codigo_cnae, atividade_empresa) VALUES (90, '4751201', '01');
INSERT INTO cliente (codigo, razao_social, cpf_cnpj, inscricao_estadual, codigocidade, endereco, bairro, uf) VALUES (9020, 'Cliente SA', '44555666000199', '109876543', 9090, 'Av B', 'Setor Sul', 'GO');
INSERT INTO fornecedor (codigo, razao_social, cgc, inscricao_estadual, endereco, bairro) VALUES (9010, 'Fornecedor SA', '77888999000155', 'ISENTO', 'Rua C', 'Distrito');
INSERT INTO produto (codigo, descricao, unidade, industria_revenda, codificacao_fiscal) VALUES ('SPED-1', 'Monitor', 'UN', 'R', '85285200'), ('SPED-2', 'Cabo', 'KG', 'R', '85444200');
INSERT INTO cadastro_unidades (unidade, descricao) VALUES ('UN', 'SPED Unidade'), ('KG', 'SPED Quilograma');
INSERT INTO sped_contabilista (tipo_documento, nome, cpf, crc, cep, endereco, numero, bairro, fone, email, cod_mun) VALUES (1, 'Contador', '12345678909', 'GO012345', '74000000', 'Rua D', '5', 'Centro', '6233334444', 'c@c.com', '5208707');
INSERT INTO movimento_cabecalho_nota_fiscal_entrada (empresa, sequencia, numero_nf, serie, modelo_nf, codigo_fornecedor, data_de_emissao, data_de_entrada, total_da_nota, total_produtos, base_calculo_icms, valor_icms) VALUES (90, 1, 5501, '1', '55', 9010, '2024-03-04', '2024-03-05', 1300, 1300, 1000, 170);
INSERT INTO movimento_nota_fiscal_entrada (empresa, sequencia, item, codigo_do_produto, quantidade, unidade, valor_total, codificacao_fiscal, codigo_situacao_tributaria, porcentagem_do_icms, base_calculo_icms, valor_icms, codigo_da_aliquota, data_de_entrada) VALUES (90, 1, 1, 'SPED-1', 10, 'UN', 1000, '1102', '000', 17, 1000, 170, 0, '2024-03-05'), (90, 1, 2, 'SPED-2', 30, 'KG', 300, '1403', '010', 17, 300, 51, 2, '2024-03-05');
INSERT INTO movimento_cabecalho_nota_fiscal_saida (empresa, sequencia, numero_nf, serie, modelo_nf, codigo_do_cliente, data_de_emissao, data_saida, chave_acesso_nfe, total_da_nota, total_produtos, base_calculo_icms, valor_icms, observacoes) VALUES (90, 1, 77, '1', '55', 9020, '2024-03-20', '2024-03-20', '52240311222333000181550010000000771000000771', 450, 450, 450, 76.5, 'Pedido 123');
INSERT INTO movimento_nota_fiscal_saida (empresa, sequencia, item, codigo_do_produto, quantidade, unidade, valor_total, codificacao_fiscal, codigo_situacao_tributaria, porcentagem_do_icms, base_calculo_icms, valor_icms, data_de_emissao) VALUES (90, 1, 1, 'SPED-1', 2, 'UN', 400, '5102', '000', 17, 400, 68, '2024-03-20'), (90, 1, 2, 'SPED-2', 5, 'KG', 50, '5102', '000', 17, 50, 8.5, '2024-03-20');
