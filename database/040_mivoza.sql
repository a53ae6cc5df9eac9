-- MivoZa (boletos, remessas e retornos, pagamento automático): the registers, the boletos and
-- remittances, and the host ERP's tables its mappers read and write (clients, titles, cash).

-- Registers
CREATE TABLE IF NOT EXISTS tb_banco (
    pk_banco bigserial PRIMARY KEY,
    codigo integer,
    nome varchar(100)
);

CREATE TABLE IF NOT EXISTS tb_conta_corrente (
    pk_conta_corrente bigserial PRIMARY KEY,
    fk_banco bigint REFERENCES tb_banco (pk_banco),
    descricao varchar(100),
    numero_agencia varchar(10),
    dv_agencia varchar(2),
    nome_agencia varchar(100),
    conta_corrente varchar(20),
    dv_conta_corrente varchar(2),
    operacao_conta varchar(10)
);

CREATE TABLE IF NOT EXISTS cadastro_cidades (codigo bigserial PRIMARY KEY);
ALTER TABLE cadastro_cidades ADD COLUMN IF NOT EXISTS cidade varchar(100);
ALTER TABLE cadastro_cidades ADD COLUMN IF NOT EXISTS estado varchar(2);
ALTER TABLE cadastro_cidades ADD COLUMN IF NOT EXISTS descricao_uf varchar(50);
ALTER TABLE cadastro_cidades ADD COLUMN IF NOT EXISTS cep varchar(10);
ALTER TABLE cadastro_cidades ADD COLUMN IF NOT EXISTS ddd varchar(3);
ALTER TABLE cadastro_cidades ADD COLUMN IF NOT EXISTS distancia double precision DEFAULT 0;
ALTER TABLE cadastro_cidades ADD COLUMN IF NOT EXISTS empresa bigint;
ALTER TABLE cadastro_cidades ADD COLUMN IF NOT EXISTS data_cadastro timestamp;
ALTER TABLE cadastro_cidades ADD COLUMN IF NOT EXISTS data_alteracao timestamp;
ALTER TABLE cadastro_cidades ADD COLUMN IF NOT EXISTS codigo_municipio bigint;
ALTER TABLE cadastro_cidades ADD COLUMN IF NOT EXISTS codigo_pais integer;
ALTER TABLE cadastro_cidades ADD COLUMN IF NOT EXISTS inativo integer DEFAULT 0;
ALTER TABLE cadastro_cidades ADD COLUMN IF NOT EXISTS codigo_municipio_setec varchar(10);

CREATE TABLE IF NOT EXISTS tb_endereco (
    pk_endereco bigserial PRIMARY KEY,
    cep varchar(10),
    logradouro varchar(150),
    numero varchar(20),
    bairro varchar(100),
    complemento varchar(100),
    fk_cidade bigint
);

CREATE TABLE IF NOT EXISTS tb_beneficiario_boleto (
    pk_beneficiario_boleto bigserial PRIMARY KEY,
    codigo_beneficiario varchar(20),
    dv_beneficiario varchar(2),
    nome varchar(150),
    cpfcnpj varchar(20),
    codigo_transmissao_cnab400 varchar(30),
    codigo_transmissao_cnab240 varchar(30),
    tipo_pessoa integer,
    fk_conta_corrente bigint REFERENCES tb_conta_corrente (pk_conta_corrente),
    fk_endereco bigint REFERENCES tb_endereco (pk_endereco)
);

CREATE TABLE IF NOT EXISTS tb_configuracao_smtp (
    pk_configuracao_smtp bigserial PRIMARY KEY,
    descricao varchar(100)
);

CREATE TABLE IF NOT EXISTS tb_configuracao_boleto (
    pk_configuracao_boleto bigserial PRIMARY KEY,
    descricao varchar(150),
    fk_beneficiario bigint REFERENCES tb_beneficiario_boleto (pk_beneficiario_boleto),
    fk_configuracao_smtp bigint,
    proximo_nosso_numero bigint,
    inicio_nosso_numero bigint,
    fim_nosso_numero bigint,
    sequencia_arquivo_remessa bigint,
    especie varchar(5),
    aceite varchar(1),
    carteira integer,
    variacao_carteira varchar(5),
    leiaute_remessa varchar(10),
    leiaute_retorno varchar(10),
    local_pagamento varchar(150),
    diretorio_arquivo_remessa varchar(255),
    diretorio_arquivo_retorno varchar(255),
    diretorio_arquivo_boleto varchar(255),
    comprovante_entrega_venda boolean DEFAULT false,
    comprovante_entrega_comum boolean DEFAULT false,
    recibo_pagador_venda boolean DEFAULT false,
    recibo_pagador_comum boolean DEFAULT false,
    formato_carne_venda boolean DEFAULT false,
    formato_carne_comum boolean DEFAULT false,
    protestar_dias_uteis_venda boolean DEFAULT true,
    protestar_dias_uteis_comum boolean DEFAULT true,
    ambiente integer DEFAULT 0,
    inativo boolean DEFAULT false,
    certificado varchar(100),
    status_registro_online integer DEFAULT 0,
    cliente_id varchar(255),
    secret_pass varchar(255),
    codigo_protesto integer,
    dias_devolucao integer DEFAULT 0,
    dias_negativar integer DEFAULT 0,
    modalidade_cobranca integer DEFAULT 0,
    versao_layout_arquivo_remessa varchar(5)
);

CREATE TABLE IF NOT EXISTS tb_configuracao_boleto_mensagem (
    pk_configuracao_boleto_mensagem bigserial PRIMARY KEY,
    fk_configuracao_boleto bigint REFERENCES tb_configuracao_boleto (pk_configuracao_boleto),
    mensagem varchar(255)
);

CREATE TABLE IF NOT EXISTS tb_configuracao_pagamento_automatico (
    pk_id bigserial PRIMARY KEY,
    fk_beneficiario bigint REFERENCES tb_beneficiario_boleto (pk_beneficiario_boleto),
    descricao varchar(150),
    sequencia_arquivo_remessa bigint,
    leiaute_remessa varchar(10),
    leiaute_retorno varchar(10),
    diretorio_arquivo_remessa varchar(255),
    diretorio_arquivo_retorno varchar(255),
    ativo boolean DEFAULT true
);

CREATE TABLE IF NOT EXISTS tb_notificacao_cobranca (
    pk_notificacao_cobranca bigserial PRIMARY KEY,
    descricao varchar(150),
    inativo boolean DEFAULT false,
    fk_empresa bigint,
    fk_tipo_documento bigint,
    fk_configuracao_boleto bigint,
    fk_portador bigint,
    fk_configuracao_smtp bigint
);

CREATE TABLE IF NOT EXISTS tb_notificacao_cobranca_item (
    pk_notificacao_cobranca_item bigserial PRIMARY KEY,
    fk_notificacao_cobranca bigint REFERENCES tb_notificacao_cobranca (pk_notificacao_cobranca),
    tipo_notificacao integer,
    quantidade_dias integer,
    tipo_condicao integer,
    tipo_data integer,
    titulo_email varchar(255),
    corpo_email text
);

CREATE TABLE IF NOT EXISTS tb_notificacao_cobranca_titulo (
    pk_notificacao_cobranca_titulo bigserial PRIMARY KEY,
    fk_notificacao_cobranca_item bigint,
    fk_titulo_receber bigint,
    fk_titulo_pago bigint,
    data_notificacao timestamp,
    enviada boolean,
    mensagem text
);

-- Boletos and remittances
CREATE TABLE IF NOT EXISTS tb_remessa_boleto (
    pk_id bigserial PRIMARY KEY,
    data_geracao timestamp,
    nome_arquivo varchar(100),
    fk_configuracao_boleto bigint
);

CREATE TABLE IF NOT EXISTS tb_boleto (
    pk_boleto bigserial PRIMARY KEY,
    fk_configuracao_boleto bigint,
    fk_titulo_receber bigint,
    numero_titulo bigint,
    fk_cliente bigint,
    fk_remessa bigint,
    numero_nota bigint,
    codigo_banco integer,
    codigo_beneficiario varchar(20),
    nome_beneficiario varchar(150),
    carteira integer,
    nosso_numero varchar(30),
    sequencia_nosso_numero bigint,
    numero_documento varchar(30),
    data_documento timestamp,
    data_vencimento timestamp,
    data_processamento timestamp,
    local_pagamento varchar(150),
    dados_pagador varchar(255),
    especie varchar(5),
    aceite varchar(1),
    moeda varchar(5),
    quantidade_moeda double precision,
    valor_documento double precision,
    juros double precision,
    multa double precision,
    desconto double precision,
    outras_deducoes double precision,
    outros_acrescimos double precision,
    valor_cobrado double precision,
    dias_protesto integer,
    protesto_dias_uteis boolean,
    codigo_protesto integer,
    codigo_modalidade smallint,
    linha_digitavel varchar(60),
    nome_arquivo varchar(255),
    impresso boolean DEFAULT false,
    numero_registro_online varchar(30),
    data_registro_online timestamp
);

CREATE TABLE IF NOT EXISTS tb_mensagem_boleto (
    pk_mensagem_boleto bigserial PRIMARY KEY,
    fk_boleto bigint,
    mensagem varchar(255),
    referencia varchar(100),
    valor double precision
);

-- Host ERP: clients, titles to receive and to pay, cash and accounting
CREATE TABLE IF NOT EXISTS cliente (codigo bigserial PRIMARY KEY);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS nome varchar(150);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS razao_social varchar(150);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS cpf_cnpj varchar(20);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS tipo_pessoa varchar(1);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS email varchar(255);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS cep varchar(10);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS endereco varchar(150);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS numero varchar(20);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS bairro varchar(100);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS complemento varchar(100);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS cidade varchar(100);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS uf varchar(2);

CREATE TABLE IF NOT EXISTS tipo_documento (
    codigo bigserial PRIMARY KEY,
    descricao varchar(100)
);

CREATE TABLE IF NOT EXISTS contas_receber (
    sequencia bigserial PRIMARY KEY,
    numero_do_documento bigint,
    codigo bigint,
    nome varchar(150),
    tipo_documento bigint,
    data_de_emissao date,
    data_do_vencimento date,
    valor double precision,
    valor_pago double precision DEFAULT 0,
    valor_juros double precision DEFAULT 0,
    desconto double precision DEFAULT 0,
    data_pagamento date,
    status varchar(1) DEFAULT 'A',
    empresa bigint,
    fk_portador bigint,
    nome_portador varchar(150)
);

CREATE TABLE IF NOT EXISTS contas_apagar (sequencia bigserial PRIMARY KEY);
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS numero_do_documento varchar(30);
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS codigo bigint;
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS nome varchar(150);
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS tipo_documento bigint;
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS nome_documento varchar(100);
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS data_de_entrada date;
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS data_de_emissao date;
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS data_do_vencimento date;
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS data_prorrogado date;
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS data_previsao date;
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS valor double precision;
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS desconto double precision DEFAULT 0;
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS valor_juros double precision DEFAULT 0;
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS tipo_movimentacao varchar(10);
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS tipo_pessoa integer;
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS empresa bigint;
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS pagamento_agendado boolean DEFAULT false;
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS data_pagamento date;
ALTER TABLE contas_apagar ADD COLUMN IF NOT EXISTS valor_pago double precision DEFAULT 0;

CREATE TABLE IF NOT EXISTS caixa_diario_abertura (
    caixa bigint,
    empresa bigint,
    data date,
    usuario bigint,
    fechado boolean DEFAULT false
);

CREATE TABLE IF NOT EXISTS caixa_diario (
    codigo bigint PRIMARY KEY,
    empresa bigint,
    usuario bigint,
    data date,
    documento bigint,
    historico varchar(255),
    valor double precision
);

CREATE TABLE IF NOT EXISTS caixa_geral (
    codigo bigint PRIMARY KEY,
    empresa bigint,
    usuario bigint,
    data date,
    documento bigint,
    historico varchar(255),
    valor double precision
);

CREATE TABLE IF NOT EXISTS movimentacao_contabil (
    pk_id bigserial PRIMARY KEY,
    data date,
    documento bigint,
    historico varchar(255),
    valor double precision,
    movimentos varchar(255)
);

-- Supplier payments: the payees (suppliers, carriers) and their bank details, a payable's slip
-- data, and the payment remittances with their titles
CREATE TABLE IF NOT EXISTS fornecedor (codigo bigserial PRIMARY KEY);
ALTER TABLE fornecedor ADD COLUMN IF NOT EXISTS razao_social varchar(150), ADD COLUMN IF NOT EXISTS cgc varchar(14),
    ADD COLUMN IF NOT EXISTS endereco varchar(150), ADD COLUMN IF NOT EXISTS bairro varchar(100), ADD COLUMN IF NOT EXISTS uf varchar(2),
    ADD COLUMN IF NOT EXISTS cep varchar(10), ADD COLUMN IF NOT EXISTS cidade varchar(100);
CREATE TABLE IF NOT EXISTS transportadora (codigo bigserial PRIMARY KEY, razao_social varchar(150), inativo integer DEFAULT 0);
ALTER TABLE transportadora ADD COLUMN IF NOT EXISTS nome varchar(150), ADD COLUMN IF NOT EXISTS cgc varchar(14),
    ADD COLUMN IF NOT EXISTS endereco varchar(150), ADD COLUMN IF NOT EXISTS bairro varchar(100), ADD COLUMN IF NOT EXISTS uf varchar(2),
    ADD COLUMN IF NOT EXISTS cep varchar(10), ADD COLUMN IF NOT EXISTS cidade varchar(100);

CREATE TABLE IF NOT EXISTS tb_dados_bancarios (
    pk_id bigserial PRIMARY KEY,
    codigo_banco varchar(5),
    agencia varchar(10),
    agencia_dv varchar(2),
    conta varchar(20),
    conta_dv varchar(2)
);
CREATE TABLE IF NOT EXISTS tb_dados_bancarios_fornecedor (fk_fornecedor bigint, fk_dados_bancarios bigint);
CREATE TABLE IF NOT EXISTS tb_dados_bancarios_transportadora (fk_transportadora bigint, fk_dados_bancarios bigint);

CREATE TABLE IF NOT EXISTS tb_dados_pagamento_automatico (
    pk_id bigserial PRIMARY KEY,
    nosso_numero varchar(30),
    linha_digitavel varchar(60)
);
CREATE TABLE IF NOT EXISTS tb_dados_pagamento_automatico_pagar (fk_titulo_pagar bigint, fk_dados_pagamento bigint);

CREATE TABLE IF NOT EXISTS tb_remessa_pagamento (
    pk_id bigserial PRIMARY KEY,
    data_geracao date,
    descricao varchar(150),
    nome_arquivo varchar(100)
);
CREATE TABLE IF NOT EXISTS tb_remessa_pagamento_item (
    fk_remessa_pagamento bigint,
    fk_titulo_pagar bigint,
    empresa bigint
);
