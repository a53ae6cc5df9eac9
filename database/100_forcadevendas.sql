-- ForcaDeVendas: the sales-force middleware (mbl_*) and the ERP data the devices receive.

-- Middleware: devices, company settings, sellers' definitions and synchronisation runs.
CREATE TABLE IF NOT EXISTS mbl_aparelho (
    codigo bigserial PRIMARY KEY,
    chave_autenticacao varchar(100) UNIQUE,
    descricao varchar(100),
    modelo varchar(100),
    status boolean DEFAULT false,
    codigo_empresa bigint
);
CREATE TABLE IF NOT EXISTS mbl_configuracao (
    codigo bigserial PRIMARY KEY,
    codigo_empresa bigint UNIQUE,
    descricao varchar(100),
    intervalo_sincronizacao integer DEFAULT 30,
    numero_dias_movimentacoes integer DEFAULT 30,
    data_alteracao timestamp DEFAULT now()
);
CREATE TABLE IF NOT EXISTS mbl_definicao_vendedor (
    codigo_vendedor bigint,
    codigo_empresa bigint,
    login varchar(50),
    senha varchar(100),
    PRIMARY KEY (codigo_vendedor, codigo_empresa)
);
-- situacao: ESituacaoImportacao (1 executando, 2 concluído, 3 interrompido); tipo: ETipoSincronizacao.
CREATE TABLE IF NOT EXISTS mbl_dados_sincronizacao (
    codigo bigserial PRIMARY KEY,
    data_hora timestamp,
    descricao varchar(150),
    codigo_empresa bigint,
    situacao smallint,
    tipo smallint
);
CREATE TABLE IF NOT EXISTS mbl_motivo_nao_venda (
    codigo bigserial PRIMARY KEY,
    descricao varchar(100),
    inativo integer DEFAULT 0
);

-- Middleware: what the devices send (codigo_mobile is the device's own code); situacao_integracao: ESituacaoIntegracao.
CREATE TABLE IF NOT EXISTS mbl_cliente (
    codigo bigserial PRIMARY KEY,
    codigo_mobile bigint,
    codigo_vendedor bigint,
    razao_social varchar(150),
    cpf_cnpj varchar(20),
    telefone varchar(20),
    email varchar(255),
    endereco varchar(150),
    cidade varchar(100),
    uf varchar(2),
    situacao_integracao smallint
);
CREATE TABLE IF NOT EXISTS mbl_motivo_nao_venda_cliente (
    codigo bigserial PRIMARY KEY,
    codigo_mobile bigint,
    codigo_cliente bigint,
    codigo_vendedor bigint,
    codigo_motivo bigint,
    data timestamp,
    observacao varchar(255),
    situacao_integracao smallint
);
CREATE TABLE IF NOT EXISTS mbl_agenda_visita (
    codigo bigserial PRIMARY KEY,
    codigo_mobile bigint,
    codigo_cliente bigint,
    codigo_vendedor bigint,
    data_visita timestamp,
    observacao varchar(255),
    situacao_integracao smallint
);
CREATE TABLE IF NOT EXISTS mbl_movimentacao (
    codigo bigserial PRIMARY KEY,
    codigo_mobile bigint,
    numero_pedido bigint,
    codigo_cliente bigint,
    codigo_vendedor bigint,
    data timestamp,
    codigo_produto varchar(20),
    quantidade numeric(15,4),
    valor_unitario numeric(15,4),
    situacao_integracao smallint
);

-- ERP tables that other files create: the columns the devices' data reads.
CREATE TABLE IF NOT EXISTS funcionario (codigo bigserial PRIMARY KEY);
ALTER TABLE funcionario ADD COLUMN IF NOT EXISTS nome varchar(100);
ALTER TABLE funcionario ADD COLUMN IF NOT EXISTS inativo integer DEFAULT 0;
ALTER TABLE funcionario ADD COLUMN IF NOT EXISTS vendedor integer DEFAULT 0;
ALTER TABLE funcionario ADD COLUMN IF NOT EXISTS codigo_supervisor bigint;

CREATE TABLE IF NOT EXISTS cliente (codigo bigserial PRIMARY KEY);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS razao_social varchar(150);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS cpf_cnpj varchar(20);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS cidade varchar(100);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS uf varchar(2);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS inativo integer DEFAULT 0;
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS codigo_vendedor bigint;
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS codigo_grupo bigint;
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS data_alteracao timestamp DEFAULT now();

CREATE TABLE IF NOT EXISTS produto (codigo varchar(20) PRIMARY KEY);
ALTER TABLE produto ADD COLUMN IF NOT EXISTS descricao varchar(120);
ALTER TABLE produto ADD COLUMN IF NOT EXISTS codigo_grupo bigint;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS codigo_unidade bigint;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS inativo integer DEFAULT 0;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS preco_varejo numeric(15,4) DEFAULT 0;

CREATE TABLE IF NOT EXISTS estoque (codigo_do_produto varchar(20) PRIMARY KEY);
ALTER TABLE estoque ADD COLUMN IF NOT EXISTS quantidade numeric(15,4) DEFAULT 0;

CREATE TABLE IF NOT EXISTS cadastro_cidades (codigo bigserial PRIMARY KEY);
ALTER TABLE cadastro_cidades ADD COLUMN IF NOT EXISTS cidade varchar(100);

CREATE TABLE IF NOT EXISTS cadastro_unidades (codigo bigserial PRIMARY KEY);
ALTER TABLE cadastro_unidades ADD COLUMN IF NOT EXISTS unidade varchar(6);
ALTER TABLE cadastro_unidades ADD COLUMN IF NOT EXISTS inativo integer DEFAULT 0;

CREATE TABLE IF NOT EXISTS tb_unidade_secundaria (pk_codigo bigserial PRIMARY KEY);
ALTER TABLE tb_unidade_secundaria ADD COLUMN IF NOT EXISTS fk_unidade_secundaria bigint;
ALTER TABLE tb_unidade_secundaria ADD COLUMN IF NOT EXISTS fator_conversao numeric(15,4);
CREATE TABLE IF NOT EXISTS tb_unidadesecundaria_codigobarras (fk_produto varchar(20));
ALTER TABLE tb_unidadesecundaria_codigobarras ADD COLUMN IF NOT EXISTS fk_unidade_secundaria bigint;
ALTER TABLE tb_unidadesecundaria_codigobarras ADD COLUMN IF NOT EXISTS fk_codigo_barras varchar(20);

CREATE TABLE IF NOT EXISTS tb_rastreabilidade (pk_rastreabilidade bigserial PRIMARY KEY);
ALTER TABLE tb_rastreabilidade ADD COLUMN IF NOT EXISTS identificador varchar(60);
ALTER TABLE tb_rastreabilidade ADD COLUMN IF NOT EXISTS fk_produto varchar(20);
ALTER TABLE tb_rastreabilidade ADD COLUMN IF NOT EXISTS saldo numeric(15,4) DEFAULT 0;

CREATE TABLE IF NOT EXISTS contas_receber (sequencia bigserial PRIMARY KEY);
ALTER TABLE contas_receber ADD COLUMN IF NOT EXISTS numero_do_documento bigint;
ALTER TABLE contas_receber ADD COLUMN IF NOT EXISTS codigo bigint;
ALTER TABLE contas_receber ADD COLUMN IF NOT EXISTS data_do_vencimento date;
ALTER TABLE contas_receber ADD COLUMN IF NOT EXISTS valor double precision;
ALTER TABLE contas_receber ADD COLUMN IF NOT EXISTS valor_pago double precision DEFAULT 0;
ALTER TABLE contas_receber ADD COLUMN IF NOT EXISTS status varchar(1) DEFAULT 'A';

CREATE TABLE IF NOT EXISTS movimento_cabecalho_nota_fiscal_saida (empresa integer, sequencia integer, PRIMARY KEY (empresa, sequencia));
ALTER TABLE movimento_cabecalho_nota_fiscal_saida ADD COLUMN IF NOT EXISTS numero_nf varchar(20);
ALTER TABLE movimento_cabecalho_nota_fiscal_saida ADD COLUMN IF NOT EXISTS data_de_emissao date;
ALTER TABLE movimento_cabecalho_nota_fiscal_saida ADD COLUMN IF NOT EXISTS codigo_do_cliente bigint;
ALTER TABLE movimento_cabecalho_nota_fiscal_saida ADD COLUMN IF NOT EXISTS codigo_do_vendedor bigint;
CREATE TABLE IF NOT EXISTS movimento_nota_fiscal_saida (empresa integer, sequencia integer, codigo_do_produto varchar(20));
ALTER TABLE movimento_nota_fiscal_saida ADD COLUMN IF NOT EXISTS quantidade numeric(15,5) DEFAULT 0;
ALTER TABLE movimento_nota_fiscal_saida ADD COLUMN IF NOT EXISTS valor_unitario numeric(15,4) DEFAULT 0;

-- ERP tables only the devices' data reads.
CREATE TABLE IF NOT EXISTS grupo_produto (codigo bigserial PRIMARY KEY, descricao varchar(100));
CREATE TABLE IF NOT EXISTS grupo_cliente (codigo bigserial PRIMARY KEY, descricao varchar(100), data_alteracao timestamp DEFAULT now());
CREATE TABLE IF NOT EXISTS condicao_pagamento (codigo bigserial PRIMARY KEY, descricao varchar(100), inativo integer DEFAULT 0);
CREATE TABLE IF NOT EXISTS transportadora (codigo bigserial PRIMARY KEY, razao_social varchar(150), inativo integer DEFAULT 0);
CREATE TABLE IF NOT EXISTS lista_preco (codigo bigserial PRIMARY KEY, descricao varchar(100));
CREATE TABLE IF NOT EXISTS lista_preco_item (codigo_lista_preco bigint, codigo_produto varchar(20), preco numeric(15,4), PRIMARY KEY (codigo_lista_preco, codigo_produto));
CREATE TABLE IF NOT EXISTS lista_preco_vendedor (codigo_lista_preco bigint, codigo_vendedor bigint, PRIMARY KEY (codigo_lista_preco, codigo_vendedor));
CREATE TABLE IF NOT EXISTS preco_cliente (codigo_cliente bigint, codigo_produto varchar(20), preco numeric(15,4), PRIMARY KEY (codigo_cliente, codigo_produto));
CREATE TABLE IF NOT EXISTS endereco_estoque (codigo bigserial PRIMARY KEY, descricao varchar(100));
CREATE TABLE IF NOT EXISTS endereco_estoque_saldo (codigo_endereco_estoque bigint, codigo_produto varchar(20), quantidade numeric(15,4), PRIMARY KEY (codigo_endereco_estoque, codigo_produto));
