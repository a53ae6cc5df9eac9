-- ExportadorDeDados (NeoGrid files): the ERP columns that FachadaIntegracaoNeoGrid reads.
-- Tables that other products create are only widened here.
CREATE TABLE IF NOT EXISTS cliente (codigo bigserial PRIMARY KEY);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS razao_social varchar(150);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS inativo integer DEFAULT 0;
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS cep varchar(8);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS uf varchar(2);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS cidade varchar(100);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS endereco varchar(150);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS bairro varchar(100);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS codigo_segmento varchar(3);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS frequencia_visita varchar(2);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS telefone varchar(20);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS contato varchar(100);

CREATE TABLE IF NOT EXISTS funcionario (codigo bigserial PRIMARY KEY);
ALTER TABLE funcionario ADD COLUMN IF NOT EXISTS nome varchar(100);
ALTER TABLE funcionario ADD COLUMN IF NOT EXISTS inativo integer DEFAULT 0;
ALTER TABLE funcionario ADD COLUMN IF NOT EXISTS vendedor integer DEFAULT 0;
ALTER TABLE funcionario ADD COLUMN IF NOT EXISTS codigo_supervisor bigint;
ALTER TABLE funcionario ADD COLUMN IF NOT EXISTS codigo_gerente bigint;
ALTER TABLE funcionario ADD COLUMN IF NOT EXISTS data_desligamento date;

CREATE TABLE IF NOT EXISTS fornecedor (codigo bigserial PRIMARY KEY);
ALTER TABLE fornecedor ADD COLUMN IF NOT EXISTS razao_social varchar(150);
ALTER TABLE fornecedor ADD COLUMN IF NOT EXISTS cgc varchar(14);

CREATE TABLE IF NOT EXISTS produto (codigo varchar(20) PRIMARY KEY);
ALTER TABLE produto ADD COLUMN IF NOT EXISTS descricao varchar(120);
ALTER TABLE produto ADD COLUMN IF NOT EXISTS inativo integer DEFAULT 0;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS preco_varejo numeric(15,4) DEFAULT 0;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS codigo_fornecedor bigint;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS tipo_item varchar(2);
ALTER TABLE produto ADD COLUMN IF NOT EXISTS quantidade_embalagem numeric(15,5) DEFAULT 1;

-- The products' bar codes, by product code (as the SPED records read them).
CREATE TABLE IF NOT EXISTS codigo_barras (codigo_barras varchar(20));
ALTER TABLE codigo_barras ADD COLUMN IF NOT EXISTS codigo varchar(20);

CREATE TABLE IF NOT EXISTS estoque (codigo_do_produto varchar(20) PRIMARY KEY);
ALTER TABLE estoque ADD COLUMN IF NOT EXISTS quantidade numeric(15,4) DEFAULT 0;
ALTER TABLE estoque ADD COLUMN IF NOT EXISTS quantidade_transito numeric(15,4) DEFAULT 0;

CREATE TABLE IF NOT EXISTS empresas (codigo bigint PRIMARY KEY);
ALTER TABLE empresas ADD COLUMN IF NOT EXISTS cgc varchar(14);
ALTER TABLE empresas ADD COLUMN IF NOT EXISTS uf varchar(2);
ALTER TABLE empresas ADD COLUMN IF NOT EXISTS cep varchar(8);

CREATE TABLE IF NOT EXISTS movimento_cabecalho_nota_fiscal_saida (empresa integer, sequencia integer, PRIMARY KEY (empresa, sequencia));
ALTER TABLE movimento_cabecalho_nota_fiscal_saida ADD COLUMN IF NOT EXISTS numero_nf varchar(20);
ALTER TABLE movimento_cabecalho_nota_fiscal_saida ADD COLUMN IF NOT EXISTS serie varchar(3);
ALTER TABLE movimento_cabecalho_nota_fiscal_saida ADD COLUMN IF NOT EXISTS data_de_emissao date;
ALTER TABLE movimento_cabecalho_nota_fiscal_saida ADD COLUMN IF NOT EXISTS codigo_do_cliente bigint;
ALTER TABLE movimento_cabecalho_nota_fiscal_saida ADD COLUMN IF NOT EXISTS codigo_do_vendedor bigint;
ALTER TABLE movimento_cabecalho_nota_fiscal_saida ADD COLUMN IF NOT EXISTS condicao_entrega varchar(3);
ALTER TABLE movimento_cabecalho_nota_fiscal_saida ADD COLUMN IF NOT EXISTS dias_pagamento integer DEFAULT 0;

CREATE TABLE IF NOT EXISTS movimento_nota_fiscal_saida (empresa integer, sequencia integer, codigo_do_produto varchar(20));
ALTER TABLE movimento_nota_fiscal_saida ADD COLUMN IF NOT EXISTS quantidade numeric(15,5) DEFAULT 0;
ALTER TABLE movimento_nota_fiscal_saida ADD COLUMN IF NOT EXISTS valor_unitario numeric(15,4) DEFAULT 0;
ALTER TABLE movimento_nota_fiscal_saida ADD COLUMN IF NOT EXISTS valor_total numeric(15,2) DEFAULT 0;
ALTER TABLE movimento_nota_fiscal_saida ADD COLUMN IF NOT EXISTS valor_desconto numeric(15,2) DEFAULT 0;
ALTER TABLE movimento_nota_fiscal_saida ADD COLUMN IF NOT EXISTS valor_ipi numeric(15,2) DEFAULT 0;
ALTER TABLE movimento_nota_fiscal_saida ADD COLUMN IF NOT EXISTS valor_pis numeric(15,2) DEFAULT 0;
ALTER TABLE movimento_nota_fiscal_saida ADD COLUMN IF NOT EXISTS valor_cofins numeric(15,2) DEFAULT 0;
ALTER TABLE movimento_nota_fiscal_saida ADD COLUMN IF NOT EXISTS valor_icms_st numeric(15,2) DEFAULT 0;
ALTER TABLE movimento_nota_fiscal_saida ADD COLUMN IF NOT EXISTS valor_icms numeric(15,2) DEFAULT 0;
ALTER TABLE movimento_nota_fiscal_saida ADD COLUMN IF NOT EXISTS codificacao_fiscal varchar(4);
