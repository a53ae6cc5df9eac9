-- JalreDex (parts 019, 020): optical prescriptions, patients and their attributes, prescribers,
-- clinics, laboratories, technical managers, service orders, traceability, aviamento periods and
-- control-panel settings. Shaped by the SQL of 019's mappers; pessoa, enderecopessoa, empresas and
-- usuario come from DradaRix.

CREATE TABLE IF NOT EXISTS receita (
    codigo serial PRIMARY KEY,
    data date,
    tipo smallint,
    codigopaciente integer,
    codigomedico integer,
    fontearmacao smallint,
    tipolenteoculos smallint
);

-- One row per eye and distance (definicaoocular 'Longe'/'Perto', posicaoocular 'OD'/'OE').
CREATE TABLE IF NOT EXISTS detalhereceita (
    codigo serial PRIMARY KEY,
    codigoreceita integer,
    posicaoocular varchar(10),
    definicaoocular varchar(10),
    adicao varchar(20),
    alt varchar(20),
    cil varchar(20),
    curva varchar(20),
    diametro varchar(20),
    dnp varchar(20),
    eixo varchar(20),
    esf varchar(20)
);

CREATE TABLE IF NOT EXISTS acuidadevisual (
    codigo serial PRIMARY KEY,
    codigoreceita integer,
    oculosod varchar(20),
    oculosoe varchar(20),
    semoculosod varchar(20),
    semoculosoe varchar(20),
    lentecontatood varchar(20),
    lentecontatooe varchar(20)
);

CREATE TABLE IF NOT EXISTS paciente (
    codigo serial PRIMARY KEY,
    codigopessoa integer
);

CREATE TABLE IF NOT EXISTS categoriaatributo (
    codigo serial PRIMARY KEY,
    descricao varchar(100)
);

-- codigotipo is the category; tipoatributo the ETipoAtributo id as text.
CREATE TABLE IF NOT EXISTS atributo (
    codigo serial PRIMARY KEY,
    descricao varchar(100),
    tipoatributo varchar(10),
    codigotipo integer
);

CREATE TABLE IF NOT EXISTS atributopaciente (
    codigoatributo integer,
    codigopaciente integer
);

CREATE TABLE IF NOT EXISTS valoratributo (
    codigo serial PRIMARY KEY,
    codigoatributo integer,
    codigopaciente integer,
    valor varchar(255)
);

CREATE TABLE IF NOT EXISTS medico (
    codigo serial PRIMARY KEY,
    codigopessoa integer,
    registro varchar(30),
    especialidade varchar(100),
    estabelescimento varchar(100)
);

CREATE TABLE IF NOT EXISTS clinica (
    codigo serial PRIMARY KEY,
    nome varchar(100)
);

CREATE TABLE IF NOT EXISTS clinicamedico (
    codigomedico integer,
    codigoclinica integer
);

CREATE TABLE IF NOT EXISTS laboratorio (
    codigo serial PRIMARY KEY,
    codigopessoa integer,
    codigoresponsavel integer,
    ramodeatividade varchar(100),
    codigofornecedor integer
);

CREATE TABLE IF NOT EXISTS responsaveltecnico (
    codigo serial PRIMARY KEY,
    codigopessoa integer,
    registro varchar(30),
    codigousuario integer,
    vinculoempresa smallint,
    nivelformacao smallint,
    dtiniciovigencia date,
    dtfimvigencia date,
    imagemassinatura text
);

CREATE TABLE IF NOT EXISTS termoaberturaencerramento (
    codigo serial PRIMARY KEY,
    codigoresponsaveltecnico integer
);

-- empresa + sequencia name the movement (orçamento or nota fiscal de saída) the order belongs to.
CREATE TABLE IF NOT EXISTS ordemservico (
    numero serial PRIMARY KEY,
    descricao varchar(255),
    data date,
    codigoreceita integer,
    codigolaboratorio integer,
    dataenvio date,
    dataprevisao date,
    horaprevisao time,
    dataretorno date,
    dataentrega date,
    empresa integer,
    sequencia integer,
    status smallint,
    observacao text,
    receitautilizacopia boolean
);

CREATE TABLE IF NOT EXISTS historicoservico (
    codigo serial PRIMARY KEY,
    numeroos integer,
    dataocorrencia date,
    descricaoocorrencia varchar(255)
);

CREATE TABLE IF NOT EXISTS rastreabilidade (
    numeroos integer,
    codigoproduto varchar(20),
    quantidadeproduto numeric(15,4)
);

CREATE TABLE IF NOT EXISTS ordemservicoaceiteresponsaveltecnico (
    numeroordemservico integer PRIMARY KEY,
    codigoresponsaveltecnico integer,
    dataaceite date,
    status smallint,
    observacao text,
    hashassinatura text
);

-- Keys are bigint: the mapper reads the new key back as a long.
CREATE TABLE IF NOT EXISTS tb_periodo_aviamento (
    pk_periodo_aviamento bigserial PRIMARY KEY,
    data_inicio_periodo date,
    data_termino_periodo date,
    descricao varchar(100),
    status integer,
    fk_empresa integer
);

CREATE TABLE IF NOT EXISTS tb_reg_painel_controle (
    pk_reg_painel_controle bigserial PRIMARY KEY,
    descricao varchar(100),
    tipo_registro integer
);

CREATE TABLE IF NOT EXISTS tb_item_reg_painel_controle (
    pk_item_reg_painel_controle bigserial PRIMARY KEY,
    fk_reg_painel_controle bigint,
    descricao varchar(100),
    identificador varchar(50),
    valor text,
    tipo_valor integer
);

-- GalraRex movement headers and products, as the service-order searches and the aviamento
-- register read them.
CREATE TABLE IF NOT EXISTS movimento_cabecalho_orcamento (
    empresa integer,
    sequencia integer,
    status smallint,
    cgc varchar(18),
    nome_do_cliente varchar(100),
    nome_do_vendedor varchar(100),
    PRIMARY KEY (empresa, sequencia)
);

CREATE TABLE IF NOT EXISTS movimento_cabecalho_nota_fiscal_saida (
    empresa integer,
    sequencia integer,
    numero_nf varchar(20),
    data_de_emissao date,
    status smallint,
    cgc varchar(18),
    nome_do_cliente varchar(100),
    nome_do_vendedor varchar(100),
    PRIMARY KEY (empresa, sequencia)
);

CREATE TABLE IF NOT EXISTS produto (
    codigo varchar(20) PRIMARY KEY,
    descricao varchar(120)
);
ALTER TABLE produto ADD COLUMN IF NOT EXISTS marca varchar(60);
