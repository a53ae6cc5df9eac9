-- DradaRix (013/021 and DradaRix.FachadaPersistencia): companies, people, addresses, users,
-- legacy parameters, settings and replication. Other products read pessoa (codigo, nome,
-- tipopessoa), enderecopessoa (codigopessoa, codigoendereco), empresas (codigo, cgc) and usuario.
CREATE TABLE IF NOT EXISTS pais (
    codigo bigserial PRIMARY KEY,
    descricao varchar(100),
    codigotelefonia varchar(10),
    codigopaisbacen varchar(10)
);

CREATE TABLE IF NOT EXISTS estado (
    codigo bigserial PRIMARY KEY,
    descricao varchar(100),
    sigla varchar(2),
    codigoestado integer,
    codigopais bigint
);

-- The legacy city register, as MivoZa's SQL reads it; estado is the UF (estado.sigla).
CREATE TABLE IF NOT EXISTS cadastro_cidades (
    codigo bigserial PRIMARY KEY,
    cidade varchar(100),
    estado varchar(2),
    descricao_uf varchar(50),
    codigo_municipio bigint,
    codigo_pais integer,
    codigo_municipio_setec varchar(10)
);

CREATE TABLE IF NOT EXISTS municipio_setec (
    codigosetec varchar(10) PRIMARY KEY,
    municipio varchar(100),
    uf varchar(2)
);

CREATE TABLE IF NOT EXISTS bairro (
    codigo bigserial PRIMARY KEY,
    descricao varchar(100),
    codigocidade bigint
);

CREATE TABLE IF NOT EXISTS endereco (
    codigo bigserial PRIMARY KEY,
    cep varchar(8),
    numero integer,
    complemento varchar(100),
    logradouro varchar(150),
    tipoendereco smallint,
    codigobairro bigint
);

-- tipopessoa: 1 física, 2 jurídica (ETipoPessoa).
CREATE TABLE IF NOT EXISTS pessoa (
    codigo bigserial PRIMARY KEY,
    nome varchar(150),
    tipopessoa smallint,
    datanascimento date,
    email varchar(150),
    sexo smallint,
    cpf bigint,
    nomefantasia varchar(150),
    cnpj bigint
);

CREATE TABLE IF NOT EXISTS enderecopessoa (
    codigopessoa bigint,
    codigoendereco bigint,
    PRIMARY KEY (codigopessoa, codigoendereco)
);

CREATE TABLE IF NOT EXISTS telefone (
    codigo bigserial PRIMARY KEY,
    codigopessoa bigint,
    ddd varchar(3),
    prefixo varchar(5),
    sufixo varchar(5),
    tipo smallint
);

-- codigo is the company code of the legacy system (the catalogue's connection identifier).
CREATE TABLE IF NOT EXISTS empresas (
    codigo bigint PRIMARY KEY,
    nome varchar(150),
    fantasia varchar(150),
    endereco varchar(150),
    numero varchar(10),
    complemento varchar(100),
    bairro varchar(100),
    codigocidade bigint,
    uf varchar(2),
    cep varchar(8),
    telefone varchar(20),
    fax varchar(20),
    email varchar(150),
    contato varchar(100),
    cgc varchar(14),
    inscricao_estadual varchar(20),
    inscricao_municipal varchar(20),
    cnae varchar(10),
    incidencia_tributaria smallint,
    regime_especial_tributacao smallint,
    numero_nfse bigint DEFAULT 0,
    serie_nfse varchar(5),
    logomarca varchar(255),
    versao varchar(20)
);

CREATE TABLE IF NOT EXISTS usuario (
    codigo bigserial PRIMARY KEY,
    nome varchar(50),
    senha varchar(100),
    inativo smallint DEFAULT 0,
    tipo_de_acesso integer
);

-- permissao: ETipoPermissao.
CREATE TABLE IF NOT EXISTS usuario_permissao (
    codigousuario bigint,
    permissao smallint,
    PRIMARY KEY (codigousuario, permissao)
);

-- Legacy parameters of each company, put in the session as "ParametroLegado" at start-up.
CREATE TABLE IF NOT EXISTS parametros (
    codigo_empresa bigint PRIMARY KEY,
    casas_decimais_estoque integer DEFAULT 2,
    casas_decimais_custo integer DEFAULT 2,
    casas_decimais_venda integer DEFAULT 2,
    baixa_estoque_negativo boolean DEFAULT false
);

-- Company settings (IConfiguracao, IConfiguracaoDocumentoFiscalEletronico), one row per property
-- path, e.g. ('Configuracao', 'ConfigEmail.ServidorSmtp').
CREATE TABLE IF NOT EXISTS configuracao_empresa (
    codigo_empresa bigint,
    grupo varchar(50),
    propriedade varchar(150),
    valor text,
    PRIMARY KEY (codigo_empresa, grupo, propriedade)
);

-- SQL registered for replication to the other databases; cadastro marks registrations.
CREATE TABLE IF NOT EXISTS replicacao (
    codigo bigserial PRIMARY KEY,
    codigo_empresa bigint,
    comando text,
    cadastro boolean DEFAULT false,
    data timestamp DEFAULT now()
);

-- Registrations blocked for editing here (kept by the replication's main database).
CREATE TABLE IF NOT EXISTS bloqueio_cadastro (
    cadastro varchar(100) PRIMARY KEY
);
