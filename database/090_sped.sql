-- SPED (parts 023/024): the host ERP tables the EFD ICMS/IPI and PIS/COFINS records are read from,
-- shaped by QueriesObtencaoDadosSPEDFiscal and the SQL of the data services. Tables that other
-- products share (companies, customers, suppliers, products, units, inventory, exit invoices) are
-- created with their key only where missing and each column is added if it is missing.

-- Companies and their tax data.
CREATE TABLE IF NOT EXISTS empresas (codigo bigint PRIMARY KEY);
ALTER TABLE empresas ADD COLUMN IF NOT EXISTS optante_tare integer DEFAULT 0;
CREATE TABLE IF NOT EXISTS empresa_adicional (
    id_empresa bigint PRIMARY KEY,
    codigo_cnae varchar(10),
    atividade_empresa varchar(2),
    regime_incidencia smallint
);

-- Participants: customers ('C' + codigo in the files) and suppliers ('F' + codigo).
CREATE TABLE IF NOT EXISTS cliente (codigo bigserial PRIMARY KEY);
CREATE TABLE IF NOT EXISTS fornecedor (codigo bigserial PRIMARY KEY);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS razao_social varchar(150), ADD COLUMN IF NOT EXISTS cpf_cnpj varchar(20),
    ADD COLUMN IF NOT EXISTS inscricao_estadual varchar(20), ADD COLUMN IF NOT EXISTS endereco varchar(150), ADD COLUMN IF NOT EXISTS bairro varchar(100),
    ADD COLUMN IF NOT EXISTS uf varchar(2), ADD COLUMN IF NOT EXISTS codigocidade bigint, ADD COLUMN IF NOT EXISTS suframa varchar(9), ADD COLUMN IF NOT EXISTS codigo_pais varchar(5);
ALTER TABLE fornecedor ADD COLUMN IF NOT EXISTS razao_social varchar(150), ADD COLUMN IF NOT EXISTS cgc varchar(14),
    ADD COLUMN IF NOT EXISTS inscricao_estadual varchar(20), ADD COLUMN IF NOT EXISTS endereco varchar(150), ADD COLUMN IF NOT EXISTS bairro varchar(100),
    ADD COLUMN IF NOT EXISTS codigocidade bigint, ADD COLUMN IF NOT EXISTS suframa varchar(9), ADD COLUMN IF NOT EXISTS codigo_pais varchar(5);
CREATE TABLE IF NOT EXISTS tb_alteracao_participante (
    codigo_participante varchar(21),
    data_alteracao date,
    codigo_campo varchar(2),
    valor_anterior varchar(150)
);

-- Products, units, bar codes, rates, kits and description changes.
CREATE TABLE IF NOT EXISTS produto (codigo varchar(20) PRIMARY KEY);
ALTER TABLE produto ADD COLUMN IF NOT EXISTS descricao varchar(120), ADD COLUMN IF NOT EXISTS unidade varchar(6),
    ADD COLUMN IF NOT EXISTS servico_produto varchar(10) DEFAULT 'Produto', ADD COLUMN IF NOT EXISTS industria_revenda varchar(1),
    ADD COLUMN IF NOT EXISTS codificacao_fiscal varchar(10), ADD COLUMN IF NOT EXISTS codigo_genero_item varchar(2),
    ADD COLUMN IF NOT EXISTS codigo_lista_servico varchar(5), ADD COLUMN IF NOT EXISTS aliquota_estadual bigint,
    ADD COLUMN IF NOT EXISTS cest varchar(7), ADD COLUMN IF NOT EXISTS inativo integer DEFAULT 0, ADD COLUMN IF NOT EXISTS codigo_anp varchar(9);
CREATE TABLE IF NOT EXISTS cadastro_unidades (codigo bigserial PRIMARY KEY);
ALTER TABLE cadastro_unidades ADD COLUMN IF NOT EXISTS unidade varchar(6), ADD COLUMN IF NOT EXISTS descricao varchar(60);
CREATE TABLE IF NOT EXISTS codigo_barras (codigo_barras varchar(20));
ALTER TABLE codigo_barras ADD COLUMN IF NOT EXISTS codigo varchar(20);
CREATE TABLE IF NOT EXISTS aliquota (codigo bigint PRIMARY KEY);
ALTER TABLE aliquota ADD COLUMN IF NOT EXISTS aliquota_do_imposto numeric(5,2);
CREATE TABLE IF NOT EXISTS produto_kit (
    codigo_produto varchar(20),
    codigo_componente varchar(20),
    quantidade_componente numeric(15,6)
);
CREATE TABLE IF NOT EXISTS tb_alteracao_produto (
    empresa bigint,
    codigo_produto varchar(20),
    descricao varchar(120),
    data_inicial date,
    data_final date
);

-- Invoices: exits (S), returns (DV), entries (E) and cancelled ones, headers and items.
CREATE TABLE IF NOT EXISTS movimento_cabecalho_nota_fiscal_saida (empresa integer, sequencia integer, PRIMARY KEY (empresa, sequencia));
ALTER TABLE movimento_cabecalho_nota_fiscal_saida ADD COLUMN IF NOT EXISTS numero_nf varchar(20), ADD COLUMN IF NOT EXISTS serie varchar(3),
    ADD COLUMN IF NOT EXISTS modelo_nf varchar(2), ADD COLUMN IF NOT EXISTS codigo_situacao_sped varchar(2) DEFAULT '00',
    ADD COLUMN IF NOT EXISTS codigo_do_cliente bigint, ADD COLUMN IF NOT EXISTS cgc varchar(18), ADD COLUMN IF NOT EXISTS nome_do_cliente varchar(100),
    ADD COLUMN IF NOT EXISTS data_de_emissao date, ADD COLUMN IF NOT EXISTS data_saida date, ADD COLUMN IF NOT EXISTS chave_acesso_nfe varchar(44),
    ADD COLUMN IF NOT EXISTS total_da_nota numeric(15,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS total_produtos numeric(15,2) DEFAULT 0,
    ADD COLUMN IF NOT EXISTS valor_desconto numeric(15,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS valor_frete numeric(15,2) DEFAULT 0,
    ADD COLUMN IF NOT EXISTS valor_seguro numeric(15,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS outras_despesas numeric(15,2) DEFAULT 0,
    ADD COLUMN IF NOT EXISTS base_calculo_icms numeric(15,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS valor_icms numeric(15,2) DEFAULT 0,
    ADD COLUMN IF NOT EXISTS base_calculo_st numeric(15,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS valor_icms_st numeric(15,2) DEFAULT 0,
    ADD COLUMN IF NOT EXISTS valor_ipi numeric(15,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS valor_pis numeric(15,2) DEFAULT 0,
    ADD COLUMN IF NOT EXISTS valor_cofins numeric(15,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS tipo_frete smallint DEFAULT 4,
    ADD COLUMN IF NOT EXISTS tipo_pagamento smallint DEFAULT 0, ADD COLUMN IF NOT EXISTS valor_do_iss numeric(15,2) DEFAULT 0,
    ADD COLUMN IF NOT EXISTS base_calculo_iss numeric(15,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS percentual_iss numeric(5,2) DEFAULT 0,
    ADD COLUMN IF NOT EXISTS codigo_servico varchar(5), ADD COLUMN IF NOT EXISTS iss_retido smallint DEFAULT 0,
    ADD COLUMN IF NOT EXISTS numero_do_cupom integer DEFAULT 0, ADD COLUMN IF NOT EXISTS caixa integer, ADD COLUMN IF NOT EXISTS observacoes text,
    ADD COLUMN IF NOT EXISTS codigo_obs_lancamento varchar(6), ADD COLUMN IF NOT EXISTS nf_complementacao varchar(2) DEFAULT '';
CREATE TABLE IF NOT EXISTS movimento_cabecalho_nota_fiscal_entrada (LIKE movimento_cabecalho_nota_fiscal_saida INCLUDING DEFAULTS);
ALTER TABLE movimento_cabecalho_nota_fiscal_entrada ADD COLUMN IF NOT EXISTS codigo_fornecedor bigint, ADD COLUMN IF NOT EXISTS data_de_entrada date,
    ADD COLUMN IF NOT EXISTS conta_consumo integer DEFAULT 0, ADD COLUMN IF NOT EXISTS impresso_nf integer DEFAULT 0,
    ADD COLUMN IF NOT EXISTS numero_di varchar(12), ADD COLUMN IF NOT EXISTS valor_pis_importacao numeric(15,2) DEFAULT 0,
    ADD COLUMN IF NOT EXISTS valor_cofins_importacao numeric(15,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS codigo_classe_consumo varchar(2),
    ADD COLUMN IF NOT EXISTS tipo_ligacao varchar(1), ADD COLUMN IF NOT EXISTS grupo_tensao varchar(2), ADD COLUMN IF NOT EXISTS conta_contabil varchar(60),
    ADD COLUMN IF NOT EXISTS codigo_municipio_origem varchar(7), ADD COLUMN IF NOT EXISTS codigo_municipio_destino varchar(7),
    ADD COLUMN IF NOT EXISTS tipo_assinante varchar(1);
CREATE TABLE IF NOT EXISTS movimento_cabecalho_nota_fiscal_devolvida (LIKE movimento_cabecalho_nota_fiscal_saida INCLUDING DEFAULTS);
ALTER TABLE movimento_cabecalho_nota_fiscal_devolvida ADD COLUMN IF NOT EXISTS codigo_fornecedor bigint,
    ADD COLUMN IF NOT EXISTS data_emissao_devolvida date, ADD COLUMN IF NOT EXISTS emissao_dev varchar(1);
CREATE TABLE IF NOT EXISTS movimento_cabecalho_nota_fiscal_cancelada (LIKE movimento_cabecalho_nota_fiscal_saida INCLUDING DEFAULTS);

CREATE TABLE IF NOT EXISTS movimento_nota_fiscal_saida (
    empresa integer,
    sequencia integer,
    item integer,
    codigo_do_produto varchar(20),
    quantidade numeric(15,5) DEFAULT 0,
    unidade varchar(6),
    valor_total numeric(15,2) DEFAULT 0,
    valor_desconto numeric(15,2) DEFAULT 0,
    codificacao_fiscal varchar(4),
    codigo_situacao_tributaria varchar(3),
    porcentagem_do_icms numeric(5,2) DEFAULT 0,
    perc_red_icms numeric(5,2) DEFAULT 0,
    base_calculo_icms numeric(15,2) DEFAULT 0,
    valor_icms numeric(15,2) DEFAULT 0,
    base_calculo_st numeric(15,2) DEFAULT 0,
    aliquota_st numeric(5,2) DEFAULT 0,
    valor_icms_st numeric(15,2) DEFAULT 0,
    cst_ipi varchar(2),
    codigo_enquadramento_ipi varchar(3),
    base_calculo_ipi numeric(15,2) DEFAULT 0,
    aliquota_ipi numeric(5,2) DEFAULT 0,
    valor_ipi numeric(15,2) DEFAULT 0,
    cst_pis varchar(2),
    base_calculo_pis numeric(15,2) DEFAULT 0,
    aliquota_pis numeric(8,4) DEFAULT 0,
    valor_pis numeric(15,2) DEFAULT 0,
    cst_cofins varchar(2),
    base_calculo_cofins numeric(15,2) DEFAULT 0,
    aliquota_cofins numeric(8,4) DEFAULT 0,
    valor_cofins numeric(15,2) DEFAULT 0,
    data_de_emissao date,
    influencia_estoque varchar(1) DEFAULT 'S',
    serie_da_nota varchar(3),
    icms_valor_origem numeric(15,2) DEFAULT 0,
    icms_valor_destino numeric(15,2) DEFAULT 0,
    icms_valor_fcp numeric(15,2) DEFAULT 0,
    codigo_ajuste_icms varchar(10),
    conta_contabil varchar(60),
    codigo_da_aliquota integer DEFAULT 0
);
CREATE TABLE IF NOT EXISTS movimento_nota_fiscal_entrada (LIKE movimento_nota_fiscal_saida INCLUDING DEFAULTS);
ALTER TABLE movimento_nota_fiscal_entrada ADD COLUMN IF NOT EXISTS data_de_entrada date;
CREATE TABLE IF NOT EXISTS movimento_nota_fiscal_devolvida (LIKE movimento_nota_fiscal_saida INCLUDING DEFAULTS);
CREATE TABLE IF NOT EXISTS movimento_nota_fiscal_cancelada (LIKE movimento_nota_fiscal_saida INCLUDING DEFAULTS);
CREATE TABLE IF NOT EXISTS nota_fiscal_referenciada (
    empresa integer,
    sequencia integer,
    ind_oper varchar(1),
    ind_emit varchar(1),
    codigo_participante varchar(21),
    modelo varchar(2),
    serie varchar(3),
    numero bigint,
    data_emissao date,
    chave_acesso_nfe varchar(44),
    numero_fabricacao varchar(21),
    caixa integer
);
CREATE TABLE IF NOT EXISTS obs_lancamento_fiscal (
    codigo varchar(6) PRIMARY KEY,
    descricao varchar(255)
);

-- Fiscal printers (ECF), their Z reductions, and the default accounts of the ERP.
CREATE TABLE IF NOT EXISTS dados_impressora (
    empresa bigint,
    caixa integer,
    modelo_ecf varchar(20),
    numero_fabricacao varchar(21),
    conta_prazo_dre bigint,
    conta_devolucao_dre bigint,
    conta_compras bigint,
    conta_conhecimento_frete bigint,
    conta_cancelamento varchar(20)
);
CREATE TABLE IF NOT EXISTS reducao_z (
    empresa bigint,
    caixa integer,
    data date,
    cro integer,
    crz integer,
    coo_final integer,
    gt_final numeric(15,2),
    venda_bruta numeric(15,2),
    total_pis numeric(15,2),
    total_cofins numeric(15,2)
);
CREATE TABLE IF NOT EXISTS reducao_z_totalizador (
    empresa bigint,
    caixa integer,
    data date,
    codigo_totalizador varchar(7),
    valor numeric(15,2),
    numero_totalizador integer,
    descricao varchar(60)
);
CREATE TABLE IF NOT EXISTS plano_conta (
    conta_reduzida bigint PRIMARY KEY,
    conta_contabilidade varchar(60),
    nome_contabilidade varchar(100),
    data_contabilidade date,
    natureza_conta_contabilidade varchar(2),
    tipo_contabilidade varchar(1),
    nivel_contabilidade integer
);

-- Fixed assets under ICMS credit control (CIAP) and cost centres.
CREATE TABLE IF NOT EXISTS bem_imobilizado (
    pk_bem_imobilizado bigserial PRIMARY KEY,
    empresa bigint,
    pk_codigo varchar(20),
    numero_nf bigint,
    serie_nf varchar(3),
    modelo_nf varchar(2),
    chave_nfe varchar(44),
    codigo_fornecedor bigint,
    emissao_propria smallint DEFAULT 0,
    data_entrada date,
    data_baixa date,
    tipo_mercadoria varchar(1) DEFAULT '1',
    nome_do_produto varchar(120),
    fk_bem_principal bigint DEFAULT 0,
    conta_reduzida bigint,
    numero_parcelas integer DEFAULT 48,
    quantidade numeric(15,5) DEFAULT 1,
    unidade varchar(6),
    valor_icms numeric(15,2) DEFAULT 0,
    valor_icms_st numeric(15,2) DEFAULT 0,
    valor_icms_frete numeric(15,2) DEFAULT 0,
    valor_icms_difal numeric(15,2) DEFAULT 0,
    fk_centro_custo varchar(20),
    funcao varchar(100),
    vida_util integer
);
CREATE TABLE IF NOT EXISTS centro_custo (
    codigo varchar(20) PRIMARY KEY,
    descricao varchar(60),
    data_alteracao date
);

-- Inventory (block H) and stock movements read by the industrial records.
CREATE TABLE IF NOT EXISTS tb_inventario (data_inventario date);
ALTER TABLE tb_inventario ADD COLUMN IF NOT EXISTS pk_inventario bigserial, ADD COLUMN IF NOT EXISTS fk_empresa bigint,
    ADD COLUMN IF NOT EXISTS situacao varchar(1);
CREATE TABLE IF NOT EXISTS tb_item_inventario (
    fk_inventario bigint,
    fk_produto varchar(20),
    quantidade numeric(15,4) DEFAULT 0,
    valor_unitario numeric(15,4) DEFAULT 0,
    conta_contabil varchar(60)
);
CREATE TABLE IF NOT EXISTS movimento_industria (
    empresa bigint,
    numero_pedido bigint,
    data_pedido date,
    data_fechamento date,
    codigo_cliente bigint,
    codigo_produto varchar(20),
    quantidade numeric(15,4) DEFAULT 0,
    codigo_mp varchar(20),
    quantidade_mp numeric(15,4) DEFAULT 0,
    qtd_perda numeric(15,4) DEFAULT 0,
    outros varchar(60) DEFAULT '',
    status varchar(1)
);
CREATE TABLE IF NOT EXISTS movimento_cabecalho_servicos (
    numero_servico bigint PRIMARY KEY,
    data_abertura date
);
CREATE TABLE IF NOT EXISTS movimento_ordem_servicos (
    numero_servico bigint,
    cod_item varchar(20),
    opcao varchar(1),
    status varchar(2),
    quantidade numeric(15,4) DEFAULT 0
);
CREATE TABLE IF NOT EXISTS tb_movimentacao_consumo (
    pk_movimentacaoconsumo bigserial PRIMARY KEY,
    data_emissao date
);
CREATE TABLE IF NOT EXISTS tb_item_movimentacaoconsumo (
    fk_movimentacaoconsumo bigint,
    fk_produto varchar(20),
    quantidade numeric(15,4) DEFAULT 0
);
CREATE TABLE IF NOT EXISTS conserta_estoque (
    codigo varchar(20),
    data_emissao date,
    quantidade numeric(15,4) DEFAULT 0
);

-- ICMS credits of the housing cheque programme (E115, 1200, 1210).
CREATE TABLE IF NOT EXISTS tb_cheque_moradia (
    empresa bigint,
    data date,
    numero_cheque varchar(20),
    valor_cheque numeric(15,2),
    transferencia_credito varchar(1) DEFAULT '0',
    numero_nf bigint,
    num_nfe varchar(44)
);

-- The accountant of each document type (record 0100), kept by FachadaRegistrosAvulsosSPED.
CREATE TABLE IF NOT EXISTS sped_contabilista (
    tipo_documento integer PRIMARY KEY,
    nome varchar(100),
    cpf varchar(11),
    crc varchar(15),
    cnpj varchar(14),
    cep varchar(8),
    endereco varchar(60),
    numero varchar(10),
    complemento varchar(60),
    bairro varchar(60),
    fone varchar(11),
    fax varchar(11),
    email varchar(100),
    cod_mun varchar(7)
);
