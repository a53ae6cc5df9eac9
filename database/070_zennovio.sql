-- ZennoVio (parts 015-018): production control. The tables its mappers (017) read and write,
-- shaped by their SQL, and the host ERP's tables they share (products, stock, units, people,
-- companies, users, licences), which other products' files may create too: those are created
-- with their key only and each column is added if it is missing.

-- Host ERP tables.
CREATE TABLE IF NOT EXISTS produto (codigo varchar(20) PRIMARY KEY);
ALTER TABLE produto ADD COLUMN IF NOT EXISTS descricao varchar(120);
ALTER TABLE produto ADD COLUMN IF NOT EXISTS subcodigo varchar(20);
ALTER TABLE produto ADD COLUMN IF NOT EXISTS banho varchar(20);
ALTER TABLE produto ADD COLUMN IF NOT EXISTS tipo varchar(20);
ALTER TABLE produto ADD COLUMN IF NOT EXISTS modelo varchar(20);
ALTER TABLE produto ADD COLUMN IF NOT EXISTS codigo_grupo bigint;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS codigo_unidade bigint;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS industria_revenda varchar(1);
ALTER TABLE produto ADD COLUMN IF NOT EXISTS inativo integer DEFAULT 0;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS estoque_minimo numeric(15,4) DEFAULT 0;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS preco_varejo numeric(15,4) DEFAULT 0;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS preco_atacado numeric(15,4) DEFAULT 0;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS custo numeric(15,4) DEFAULT 0;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS custo_medio numeric(15,4) DEFAULT 0;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS custo_anterior numeric(15,4) DEFAULT 0;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS custo_medio_anterior numeric(15,4) DEFAULT 0;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS data_custo date;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS data_custo_medio date;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS controla_rastreabilidade boolean DEFAULT false;
-- The ERP's production unit and unit text of a product (read by the production request items
-- and by the production-per-product report).
ALTER TABLE produto ADD COLUMN IF NOT EXISTS fk_unidade_producao bigint;
ALTER TABLE produto ADD COLUMN IF NOT EXISTS unidade varchar(6);

-- Price history: one row copied from produto (positional insert of MapeadorApontamentoProducao).
CREATE TABLE IF NOT EXISTS variacao_preco (
    codigo varchar(20),
    subcodigo varchar(20),
    banho varchar(20),
    tipo varchar(20),
    modelo varchar(20),
    codigo_grupo bigint,
    descricao varchar(120),
    data date,
    preco_varejo numeric(15,4),
    preco_atacado numeric(15,4),
    custo numeric(15,4),
    custo_medio numeric(15,4),
    usuario bigint,
    hora varchar(8),
    origem varchar(2)
);

-- Stock of a product: quantidade (general) and deposito, the columns ECampoEstoque names.
CREATE TABLE IF NOT EXISTS estoque (codigo_do_produto varchar(20) PRIMARY KEY);
ALTER TABLE estoque ADD COLUMN IF NOT EXISTS quantidade numeric(15,4) DEFAULT 0;
ALTER TABLE estoque ADD COLUMN IF NOT EXISTS deposito numeric(15,4) DEFAULT 0;

CREATE TABLE IF NOT EXISTS cadastro_unidades (codigo bigserial PRIMARY KEY);
ALTER TABLE cadastro_unidades ADD COLUMN IF NOT EXISTS descricao varchar(60);
ALTER TABLE cadastro_unidades ADD COLUMN IF NOT EXISTS unidade varchar(6);
ALTER TABLE cadastro_unidades ADD COLUMN IF NOT EXISTS inativo integer DEFAULT 0;

CREATE TABLE IF NOT EXISTS tb_unidade_secundaria (
    pk_codigo bigserial PRIMARY KEY,
    fk_unidade_secundaria bigint,
    fator_conversao numeric(15,4)
);
CREATE TABLE IF NOT EXISTS codigo_barras (
    codigo_barras varchar(20),
    empresa bigint
);
CREATE TABLE IF NOT EXISTS tb_unidadesecundaria_codigobarras (
    fk_produto varchar(20),
    fk_unidade_secundaria bigint,
    fk_codigo_barras varchar(20),
    fk_empresa bigint
);

CREATE TABLE IF NOT EXISTS cliente (codigo bigserial PRIMARY KEY);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS razao_social varchar(150);
ALTER TABLE cliente ADD COLUMN IF NOT EXISTS inativo integer DEFAULT 0;

CREATE TABLE IF NOT EXISTS funcionario (codigo bigserial PRIMARY KEY);
ALTER TABLE funcionario ADD COLUMN IF NOT EXISTS nome varchar(100);
ALTER TABLE funcionario ADD COLUMN IF NOT EXISTS inativo integer DEFAULT 0;

CREATE TABLE IF NOT EXISTS empresas (codigo bigint PRIMARY KEY);
ALTER TABLE empresas ADD COLUMN IF NOT EXISTS nome varchar(150);
ALTER TABLE empresas ADD COLUMN IF NOT EXISTS cgc varchar(14);
ALTER TABLE empresas ADD COLUMN IF NOT EXISTS verifica_bd varchar(10);

-- Users: the password is kept with the legacy +28 shift (UtilitarioCriptografia.Kriptografiar).
CREATE TABLE IF NOT EXISTS usuario (codigo bigserial PRIMARY KEY);
ALTER TABLE usuario ADD COLUMN IF NOT EXISTS nome varchar(50);
ALTER TABLE usuario ADD COLUMN IF NOT EXISTS senha varchar(100);
ALTER TABLE usuario ADD COLUMN IF NOT EXISTS inativo smallint DEFAULT 0;
ALTER TABLE usuario ADD COLUMN IF NOT EXISTS tipo_de_acesso integer;

CREATE TABLE IF NOT EXISTS menu (
    nome varchar(100),
    usuario bigint
);

-- Licences of the workstation (sysinfo, encrypted fields) and of the modules; filled only from
-- the licence server.
CREATE TABLE IF NOT EXISTS sysinfo (
    sysdate varchar(30),
    syslib varchar(1),
    sysdate2 varchar(30),
    numero_licencas varchar(30),
    numero_acessosexternos varchar(30),
    mac_address varchar(30),
    tipo_acesso varchar(10)
);
CREATE TABLE IF NOT EXISTS cadastro_modulos (
    id_cliente bigint,
    codigo_modulo varchar(30),
    nome_modulo varchar(100),
    quantidade_licencas bigint
);

CREATE TABLE IF NOT EXISTS tb_inventario (
    data_inventario date,
    situacao varchar(1)
);

-- Traceability records (lots) and their movements, each tied to the production item it came from.
CREATE TABLE IF NOT EXISTS tb_rastreabilidade (
    pk_rastreabilidade bigserial PRIMARY KEY,
    identificador varchar(60),
    fk_produto varchar(20),
    quantidade_inicial numeric(15,4) DEFAULT 0,
    saldo numeric(15,4) DEFAULT 0,
    data_entrada date
);
CREATE TABLE IF NOT EXISTS tb_rastreabilidade_lote (
    pk_id bigserial PRIMARY KEY,
    fk_rastreabilidade bigint,
    numero_lote varchar(30),
    peso_liquido numeric(15,4),
    peso_bruto numeric(15,4)
);
CREATE TABLE IF NOT EXISTS tb_rastreabilidade_movimento (
    pk_rastreabilidade_movimento bigserial PRIMARY KEY,
    fk_rastreabilidade bigint,
    tipo_movimento integer,
    quantidade numeric(15,4),
    data_movimento timestamp
);
CREATE TABLE IF NOT EXISTS tb_rastreabilidade_movimento_documento (
    fk_rastreabilidade_movimento bigint,
    fk_apontamento_produto bigint
);

-- Grade (colour/size) stock of a product and its movement lines.
CREATE TABLE IF NOT EXISTS tb_caracteristica_produto (
    pk_caracteristica bigserial PRIMARY KEY,
    fk_produto varchar(20),
    quantidade numeric(15,4) DEFAULT 0
);
CREATE TABLE IF NOT EXISTS tb_movimento_caracteristica_produto (
    pk_id bigserial PRIMARY KEY,
    codigo bigint,
    fk_caracteristica bigint,
    quantidade numeric(15,4),
    status integer,
    fk_empresa bigint
);

-- Production control (tb_pcp_*: registers and engineering, tb_chf_*: orders and entries) and
-- its permissions (tb_permissao_*).
CREATE TABLE IF NOT EXISTS tb_chf_apontamento (
    pk_id bigserial PRIMARY KEY,
    data_apontamento date,
    data_criacao date,
    fk_funcionario bigint,
    fk_ordemproducao bigint,
    hora_apontamento time,
    numero varchar(30),
    observacao text
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_centrotrabalho (
    pk_id bigserial PRIMARY KEY,
    fk_apontamento bigint,
    fk_centrotrabalho bigint,
    status_operacao integer
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_controle (
    pk_id bigserial PRIMARY KEY,
    checagem integer,
    fk_apontamento bigint,
    fk_controle bigint,
    status_operacao integer,
    valor numeric(15,4)
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_controle_boleano (
    pk_id bigserial PRIMARY KEY,
    fk_apontamento_controle bigint,
    retorno integer
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_controle_periodo (
    pk_id bigserial PRIMARY KEY,
    fk_apontamento_controle bigint,
    periodo_final date,
    periodo_inicial date
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_controle_valor (
    pk_id bigserial PRIMARY KEY,
    fk_apontamento_controle bigint,
    valor numeric(15,4)
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_estacaotrabalho (
    pk_id bigserial PRIMARY KEY,
    fk_apontamento bigint,
    fk_estacaotrabalho bigint,
    status_operacao integer
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_manutencao (
    pk_id bigserial PRIMARY KEY,
    fk_apontamento bigint,
    status_operacao integer
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_maquina (
    pk_id bigserial PRIMARY KEY,
    fk_apontamento bigint,
    fk_maquina bigint,
    status_operacao integer
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_materia_prima (
    pk_id bigserial PRIMARY KEY,
    fk_apontamentoproduto bigint,
    fk_materia_prima bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_om (
    pk_id bigserial PRIMARY KEY,
    data_apontamento date,
    data_criacao date,
    fk_funcionario bigint,
    fk_ordemmanutencao bigint,
    hora_apontamento time,
    numero varchar(30),
    observacao text
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_producao (
    pk_id bigserial PRIMARY KEY,
    custo numeric(15,4),
    custo_anterior numeric(15,4),
    custo_medio numeric(15,4),
    custo_medio_anterior numeric(15,4),
    data_custo date,
    data_custo_medio date,
    fk_apontamento bigint,
    preco_atacado numeric(15,4),
    quantidade_aprovada numeric(15,4),
    status_operacao integer
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_produto (
    pk_id bigserial PRIMARY KEY,
    fk_apontamento bigint,
    fk_produto varchar(20),
    fk_unidade bigint,
    quantidade numeric(15,4),
    status_operacao integer
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_produto_acabado (
    pk_id bigserial PRIMARY KEY,
    fk_apontamentoproduto bigint,
    fk_produto_acabado varchar(20)
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_produto_consumo (
    pk_id bigserial PRIMARY KEY,
    fk_apontamento bigint,
    fk_produto varchar(20),
    fk_unidade bigint,
    quantidade numeric(15,4),
    status_operacao integer
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_produto_intermediario (
    pk_id bigserial PRIMARY KEY,
    fk_apontamentoproduto bigint,
    fk_produto_intermediario bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_refugo (
    pk_id bigserial PRIMARY KEY,
    fk_apontamentoproduto bigint,
    fk_refugo bigint,
    quantidade numeric(15,4),
    tipo_tratamento integer
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_turno (
    pk_id bigserial PRIMARY KEY,
    data_apontamento date,
    data_criacao date,
    fk_chf_turno bigint,
    hora_apontamento time,
    numero varchar(30),
    observacao text
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_turno_atividade (
    pk_id bigserial PRIMARY KEY,
    data_apontamento date,
    data_criacao date,
    fk_chf_turno bigint,
    hora_apontamento time,
    numero varchar(30),
    observacao text
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_turno_estacaotrabalho (
    pk_id bigserial PRIMARY KEY,
    fk_apontamento bigint,
    fk_estacaotrabalho bigint,
    status integer
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_turno_maquina (
    pk_id bigserial PRIMARY KEY,
    fk_apontamento bigint,
    fk_maquina bigint,
    status integer
);
CREATE TABLE IF NOT EXISTS tb_chf_apontamento_turno_operador (
    pk_id bigserial PRIMARY KEY,
    fk_apontamento bigint,
    fk_operador bigint,
    status integer
);
CREATE TABLE IF NOT EXISTS tb_chf_controle (
    pk_id bigserial PRIMARY KEY,
    chfcontrolepk_id bigint,
    chfopcentrotrabalhopk_id bigint,
    chfopestacaotrabalhopk_id bigint,
    chfopmaquinapk_id bigint,
    chfopmppk_id bigint,
    chfoppipk_id bigint,
    chfoprefugopk_id bigint,
    exigido integer,
    fk_controle bigint,
    fk_ordemproducao bigint,
    ponto_checagem integer,
    tipo_checagem integer,
    validar_checagem integer
);
CREATE TABLE IF NOT EXISTS tb_chf_controle_booleano (
    pk_id bigserial PRIMARY KEY,
    fk_controleprocesso bigint,
    retorno integer
);
CREATE TABLE IF NOT EXISTS tb_chf_controle_periodo (
    pk_id bigserial PRIMARY KEY,
    fk_controleprocesso bigint,
    periodo_final date,
    periodo_inicial date
);
CREATE TABLE IF NOT EXISTS tb_chf_controle_tb_chf_op_centro_trabalho (
    chfcontrolepk_id bigint,
    chfopcentrotrabalhopk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_controle_tb_chf_op_estacao_trabalho (
    chfcontrolepk_id bigint,
    chfopestacaotrabalhopk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_controle_tb_chf_op_maquina (
    chfcontrolepk_id bigint,
    chfopmaquinapk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_controle_tb_chf_op_mp (
    chfcontrolepk_id bigint,
    chfopmppk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_controle_tb_chf_op_pi (
    chfcontrolepk_id bigint,
    chfoppipk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_controle_tb_chf_op_refugo (
    chfcontrolepk_id bigint,
    chfoprefugopk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_controle_valor (
    pk_id bigserial PRIMARY KEY,
    fk_controleprocesso bigint,
    valor numeric(15,4),
    valor_final numeric(15,4)
);
CREATE TABLE IF NOT EXISTS tb_chf_lote_producao (
    pk_id bigserial PRIMARY KEY,
    data_criacao date,
    data_entrega date,
    numero_lote varchar(30),
    status integer
);
CREATE TABLE IF NOT EXISTS tb_chf_om_centro_trabalho (
    fk_centrotrabalho bigint,
    fk_ordemmanutencao bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_om_estacao_trabalho (
    fk_estacaotrabalho bigint,
    fk_ordemmanutencao bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_om_item_consumo (
    pk_id bigserial PRIMARY KEY,
    fk_ordemmanutencao bigint,
    fk_produtoconsumo bigint,
    fk_unidade bigint,
    quantidade numeric(15,4),
    status integer
);
CREATE TABLE IF NOT EXISTS tb_chf_om_maquina (
    fk_maquina bigint,
    fk_ordemmanutencao bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_op_centro_trabalho (
    pk_id bigserial PRIMARY KEY,
    custo_operacao numeric(15,4),
    fk_centrotrabalho bigint,
    fk_ordemproducao bigint,
    fk_planoproducao bigint,
    saida_pa integer,
    sequencia_producao integer,
    status integer,
    tempo varchar(20)
);
CREATE TABLE IF NOT EXISTS tb_chf_op_estacao_trabalho (
    pk_id bigserial PRIMARY KEY,
    custo_operacao numeric(15,4),
    fk_centrotrabalho bigint,
    fk_estacaotrabalho bigint,
    sequencia_ct integer,
    status integer,
    tempo varchar(20)
);
CREATE TABLE IF NOT EXISTS tb_chf_op_mao_obra (
    pk_id bigserial PRIMARY KEY,
    custo_hora numeric(15,4),
    custo_mao_obra numeric(15,4),
    fk_centrotrabalho bigint,
    fk_operador bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_op_mao_obra_estacao_trabalho (
    fk_op_estacao_trabalho bigint,
    fk_op_mao_obra bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_op_mao_obra_maquina (
    fk_op_mao_obra bigint,
    fk_op_maquina bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_op_maquina (
    pk_id bigserial PRIMARY KEY,
    custo_operacao numeric(15,4),
    fk_centrotrabalho bigint,
    fk_maquina bigint,
    sequencia_ct integer,
    status integer,
    tempo varchar(20)
);
CREATE TABLE IF NOT EXISTS tb_chf_op_materia_prima (
    pk_id bigserial PRIMARY KEY,
    custo_total numeric(15,4),
    custo_unitario numeric(15,4),
    fk_centrotrabalho bigint,
    fk_materiaprima varchar(20),
    fk_ordemproducao bigint,
    fk_unidade bigint,
    quantidade numeric(15,4),
    status integer
);
CREATE TABLE IF NOT EXISTS tb_chf_op_mp_estacao_trabalho (
    fk_op_estacao_trabalho bigint,
    fk_op_mp bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_op_mp_maquina (
    fk_op_maquina bigint,
    fk_op_mp bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_op_produto_intermediario (
    pk_id bigserial PRIMARY KEY,
    custo_total numeric(15,4),
    custo_unitario numeric(15,4),
    fk_centrotrabalho bigint,
    fk_produtoacabado varchar(20),
    fk_unidade bigint,
    quantidade numeric(15,4),
    status integer,
    utilizar_custo_medio boolean
);
CREATE TABLE IF NOT EXISTS tb_chf_op_produto_similar (
    pk_id bigserial PRIMARY KEY,
    fk_ordemproducao bigint,
    fk_produtoacabado varchar(20),
    fk_unidade bigint,
    status integer
);
CREATE TABLE IF NOT EXISTS tb_chf_op_refugo (
    pk_id bigserial PRIMARY KEY,
    custo_total numeric(15,4),
    custo_unitario numeric(15,4),
    fk_centrotrabalho bigint,
    fk_refugo varchar(20),
    percentual numeric(15,4),
    quantidade numeric(15,4),
    status integer,
    tipo_refugo integer,
    tipo_tratamento integer
);
CREATE TABLE IF NOT EXISTS tb_chf_ordem_manutencao (
    pk_id bigserial PRIMARY KEY,
    baixa_consumo integer,
    data_criacao date,
    data_inicio date,
    data_termino date,
    fk_manutencao bigint,
    hora_inicio time,
    hora_termino time,
    numero varchar(30),
    parada integer,
    status integer,
    tipo_manutencao integer
);
CREATE TABLE IF NOT EXISTS tb_chf_ordem_producao (
    pk_id bigserial PRIMARY KEY,
    data_criacao date,
    data_entrega date,
    fk_engenharia bigint,
    fk_loteproducao bigint,
    fk_pcp_planoproducao bigint,
    fk_pcp_produtoacabado varchar(20),
    lote_minimo numeric(15,4),
    numero varchar(30),
    producao_sequenciada boolean,
    quantidade numeric(15,4),
    quantidade_carga numeric(15,4),
    status integer,
    tempo_producao varchar(20)
);
CREATE TABLE IF NOT EXISTS tb_chf_solicitacao_item_lote_producao (
    lote_producaopk_id bigint,
    solicitacao_producao_itempk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_solicitacao_producao (
    pk_id bigserial PRIMARY KEY,
    data_entrega date,
    data_solicitacao date,
    numero varchar(30),
    origem integer,
    status integer
);
CREATE TABLE IF NOT EXISTS tb_chf_solicitacao_producao_cliente (
    fk_cliente bigint,
    fk_solicitacao bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_solicitacao_producao_item (
    pk_id bigserial PRIMARY KEY,
    fk_produtoacabado varchar(20),
    fk_solicitacao bigint,
    quantidade numeric(15,4),
    status integer
);
CREATE TABLE IF NOT EXISTS tb_chf_turno (
    pk_id bigserial PRIMARY KEY,
    data date,
    fk_turno bigint,
    hora_entrada time,
    hora_retorno_intervalo time,
    hora_saida time,
    hora_saida_intervalo time
);
CREATE TABLE IF NOT EXISTS tb_chf_turno_atividade (
    pk_id bigserial PRIMARY KEY,
    fk_turno_operador bigint,
    horario_final time,
    horario_inicial time,
    status integer,
    tipo_componente integer
);
CREATE TABLE IF NOT EXISTS tb_chf_turno_atividade_estacaotrabalho (
    fk_estacaotrabalho bigint,
    fk_turno_atividade bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_turno_atividade_maquina (
    fk_maquina bigint,
    fk_turno_atividade bigint
);
CREATE TABLE IF NOT EXISTS tb_chf_turno_operador (
    pk_id bigserial PRIMARY KEY,
    fk_chf_turno bigint,
    fk_operador bigint,
    hora_entrada time,
    hora_retorno_intervalo time,
    hora_saida time,
    hora_saida_intervalo time,
    status integer
);
CREATE TABLE IF NOT EXISTS tb_pcp_centro_trabalho (
    pk_id bigserial PRIMARY KEY,
    custo_operacao numeric(15,4),
    nome varchar(100)
);
CREATE TABLE IF NOT EXISTS tb_pcp_centro_trabalho_tb_pcp_controle (
    pk_id bigserial PRIMARY KEY,
    centro_trabalhopk_id bigint,
    controlepk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_centro_trabalho_tb_pcp_estacao_trabalho (
    centro_trabalhopk_id bigint,
    estacao_trabalhopk_id bigint,
    sequencia_centro integer
);
CREATE TABLE IF NOT EXISTS tb_pcp_centro_trabalho_tb_pcp_maquina (
    centro_trabalhopk_id bigint,
    maquinapk_id bigint,
    sequencia_centro integer
);
CREATE TABLE IF NOT EXISTS tb_pcp_controle (
    pk_id bigserial PRIMARY KEY,
    exigido integer,
    fk_responsaveltecnico bigint,
    fk_tipocontrole bigint,
    nome varchar(100),
    ponto_checagem integer,
    tipo_checagem integer,
    tipo_informacao integer,
    validar_checagem integer
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_centro_trabalho (
    pk_id bigserial PRIMARY KEY,
    custo_operacao numeric(15,4),
    fk_centrotrabalho bigint,
    fk_engenharia bigint,
    fk_planoproducao bigint,
    saida_pa integer,
    sequencia_producao integer,
    tempo_producao varchar(20)
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_centro_trabalho_tb_pcp_eng_controle (
    engcentrotrabalhopk_id bigint,
    engcontrolepk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_controle (
    pk_id bigserial PRIMARY KEY,
    exigido integer,
    fk_controle bigint,
    fk_engenharia bigint,
    ponto_checagem integer,
    tipo_checagem integer,
    validar_checagem integer
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_controle_item (
    pk_id bigserial PRIMARY KEY,
    fk_controle bigint,
    tipo_informacao integer
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_controle_item_boleano (
    pk_id bigserial PRIMARY KEY,
    fk_controle_item bigint,
    ligado integer
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_controle_item_periodo (
    pk_id bigserial PRIMARY KEY,
    fk_controle_item bigint,
    periodo_final date,
    periodo_inicial date
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_controle_item_valor (
    pk_id bigserial PRIMARY KEY,
    fk_controle_item bigint,
    valor_final numeric(15,4),
    valor_inicial numeric(15,4)
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_estacao_trabalho (
    pk_id bigserial PRIMARY KEY,
    custo numeric(15,4),
    fk_centrotrabalho bigint,
    fk_estacaotrabalho bigint,
    sequencia_ct integer,
    tempo_producao varchar(20)
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_estacao_trabalho_tb_pcp_eng_controle (
    engcontrolepk_id bigint,
    engestacaotrabalhopk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_mao_obra (
    pk_id bigserial PRIMARY KEY,
    fk_centrotrabalho bigint,
    fk_operador bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_mao_obra_estacao_trabalho (
    fk_eng_estacao_trabalho bigint,
    fk_eng_mao_obra bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_mao_obra_maquina (
    fk_eng_mao_obra bigint,
    fk_eng_maquina bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_maquina (
    pk_id bigserial PRIMARY KEY,
    custo_producao numeric(15,4),
    fk_centrotrabalho bigint,
    fk_maquina bigint,
    sequencia_ct integer,
    tempo_producao varchar(20)
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_maquina_tb_pcp_eng_controle (
    engcontrolepk_id bigint,
    engmaquinapk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_materia_prima (
    pk_id bigserial PRIMARY KEY,
    fk_centrotrabalho bigint,
    fk_engenharia bigint,
    fk_materiaprima varchar(20),
    fk_unidade bigint,
    quantidade numeric(15,4)
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_mp_estacao_trabalho (
    fk_eng_estacao_trabalho bigint,
    fk_eng_mp bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_mp_maquina (
    fk_eng_maquina bigint,
    fk_eng_mp bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_mp_tb_pcp_eng_controle (
    engcontrolepk_id bigint,
    engmppk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_pi_tb_pcp_eng_controle (
    engcontrolepk_id bigint,
    engpipk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_produto_acabado (
    pk_id bigserial PRIMARY KEY,
    fk_engenharia bigint,
    fk_produtoacabado varchar(20),
    fk_unidade_producao bigint,
    lote_minimo numeric(15,4)
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_produto_intermediario (
    pk_id bigserial PRIMARY KEY,
    fk_centrotrabalho bigint,
    fk_produtoacabado varchar(20),
    fk_unidade bigint,
    quantidade numeric(15,4),
    status integer,
    utilizar_custo_medio boolean
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_produto_similar (
    pk_id bigserial PRIMARY KEY,
    fk_centrotrabalho bigint,
    fk_engenharia bigint,
    fk_produtoacabado varchar(20),
    fk_unidade bigint,
    status integer
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_refugo (
    pk_id bigserial PRIMARY KEY,
    fk_centrotrabalho bigint,
    fk_refugo varchar(20),
    percentual numeric(15,4),
    quantidade numeric(15,4),
    tipo_refugo integer,
    tipo_tratamento integer
);
CREATE TABLE IF NOT EXISTS tb_pcp_eng_refugo_tb_pcp_eng_controle (
    engcontrolepk_id bigint,
    engrefugopk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_engenharia_produto (
    pk_id bigserial PRIMARY KEY,
    ciclo varchar(20),
    engenharia_padrao integer,
    fk_planoproducao bigint,
    fk_produtoacabado varchar(20),
    fk_unidade bigint,
    lote_minimo numeric(15,4),
    producao_sequenciada boolean,
    quantidade_carga numeric(15,4)
);
CREATE TABLE IF NOT EXISTS tb_pcp_engenharia_produto_tb_pcp_eng_controle (
    controle_pkid bigint,
    engenharia_produto_pkid bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_estacao_trabalho (
    pk_id bigserial PRIMARY KEY,
    custo_operacao numeric(15,4),
    nome varchar(100)
);
CREATE TABLE IF NOT EXISTS tb_pcp_estacao_trabalho_tb_pcp_controle (
    pk_id bigserial PRIMARY KEY,
    controle_pk_id bigint,
    estacaotrabalho_pk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_manutencao (
    pk_id bigserial PRIMARY KEY,
    baixa_item_consumo integer,
    nome varchar(100),
    parada integer,
    tempo_execucao varchar(20),
    tipo_manutencao integer
);
CREATE TABLE IF NOT EXISTS tb_pcp_manutencao_tb_pcp_produto_consumo (
    manutencaopk_id bigint,
    produto_consumopk_id bigint,
    quantidade numeric(15,4)
);
CREATE TABLE IF NOT EXISTS tb_pcp_maquina (
    pk_id bigserial PRIMARY KEY,
    custo_producao numeric(15,4),
    nome varchar(100),
    operadores_simultaneos integer,
    tipo_maquina integer
);
CREATE TABLE IF NOT EXISTS tb_pcp_maquina_tb_pcp_controle (
    pk_id bigserial PRIMARY KEY,
    tb_pcp_controlepk_id bigint,
    tb_pcp_maquinapk_id bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_materia_prima (
    pk_id varchar(20) PRIMARY KEY,
    codigo_personalizado varchar(100),
    fk_produto varchar(20)
);
CREATE TABLE IF NOT EXISTS tb_pcp_materia_prima_alternativa (
    pk_id bigserial PRIMARY KEY,
    fk_materiaprima bigint,
    fk_mp_alternativa bigint,
    fk_unidade bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_operador (
    pk_id bigserial PRIMARY KEY,
    custo numeric(15,4),
    nome varchar(100)
);
CREATE TABLE IF NOT EXISTS tb_pcp_operador_tb_pcp_estacao_trabalho (
    fk_estacaotrabalho bigint,
    fk_operador bigint,
    padrao_operador boolean
);
CREATE TABLE IF NOT EXISTS tb_pcp_operador_tb_pcp_maquina (
    fk_maquina bigint,
    fk_operador bigint,
    padrao_operador boolean
);
CREATE TABLE IF NOT EXISTS tb_pcp_operador_tb_pcp_turno (
    fk_operador bigint,
    fk_turno bigint,
    padrao_operador boolean
);
CREATE TABLE IF NOT EXISTS tb_pcp_plano_producao (
    pk_id bigserial PRIMARY KEY,
    ciclo varchar(20),
    nome varchar(100)
);
CREATE TABLE IF NOT EXISTS tb_pcp_planoproducao_centrotrabalho (
    fk_centrotrabalho bigint,
    fk_planoproducao bigint,
    sequencia_producao integer
);
CREATE TABLE IF NOT EXISTS tb_pcp_produto_acabado (
    pk_id varchar(20) PRIMARY KEY,
    codigo_personalizado varchar(100),
    fk_produto varchar(20),
    fk_unidade_producao bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_produto_consumo (
    pk_id bigserial PRIMARY KEY,
    codigo_personalizado varchar(100),
    fk_produto varchar(20),
    fk_unidade bigint
);
CREATE TABLE IF NOT EXISTS tb_pcp_refugo (
    pk_id varchar(20) PRIMARY KEY,
    codigo_personalizado varchar(100),
    fk_produto varchar(20),
    fk_unidade bigint,
    tipo_refugo integer,
    tipo_tratamento integer
);
CREATE TABLE IF NOT EXISTS tb_pcp_responsavel_tecnico (
    pk_id bigserial PRIMARY KEY,
    assinatura varchar(100),
    nome varchar(100),
    registro varchar(100)
);
CREATE TABLE IF NOT EXISTS tb_pcp_tipo_controle (
    pk_id bigserial PRIMARY KEY,
    nome varchar(100)
);
CREATE TABLE IF NOT EXISTS tb_pcp_turno (
    pk_id bigserial PRIMARY KEY,
    adicional_custo numeric(15,4),
    nome varchar(100)
);
CREATE TABLE IF NOT EXISTS tb_pcp_turno_carga_horaria (
    pk_id bigserial PRIMARY KEY,
    dia_semana integer,
    fk_turno bigint,
    hora_entrada_inicio time,
    hora_entrada_intervalo time,
    hora_saida_final time,
    hora_saida_intervalo time
);
CREATE TABLE IF NOT EXISTS tb_permissao_funcionalidade (
    pk_codigo bigserial PRIMARY KEY,
    fk_permissao_grupo bigint,
    id_permissao bigint,
    nome_funcionalidade varchar(100)
);
CREATE TABLE IF NOT EXISTS tb_permissao_grupo (
    pk_codigo bigserial PRIMARY KEY,
    nome_permissao_grupo varchar(100)
);
CREATE TABLE IF NOT EXISTS tb_permissao_liberacao (
    pk_codigo bigserial PRIMARY KEY,
    id_liberacao bigint,
    nome_liberacao varchar(100)
);
CREATE TABLE IF NOT EXISTS tb_permissao_usuario (
    pk_codigo bigint PRIMARY KEY,
    fk_funcionalidade bigint,
    fk_liberacao bigint,
    fk_usuario bigint
);
