-- Framework tables (SabreFramework): the audit log written by MapeadorAbstrato.GravarLogSenha
-- and by ZennoVio's login.
CREATE TABLE IF NOT EXISTS log_senhas (
    codigo serial PRIMARY KEY,
    data date,
    hora varchar(20),
    codigo_usuario bigint,
    nome_usuario varchar(100),
    historico text,
    tela varchar(100),
    observacoes text,
    outros varchar(100)
);
