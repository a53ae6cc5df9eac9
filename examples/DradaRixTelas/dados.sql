-- Reference rows of the DradaRix screens' example (the same rows as the DradaRix tests): a country
-- with two states and their cities, a Setec municipal code, company 1 in Goiânia. Run after scripts/setup.sh:
--   PGPASSWORD=postgres psql -h 127.0.0.1 -U postgres -d enterprise -f examples/DradaRixTelas/dados.sql
INSERT INTO pais (codigo, descricao, codigotelefonia, codigopaisbacen) VALUES (9001, 'Brasil', '55', '1058') ON CONFLICT (codigo) DO NOTHING;
INSERT INTO estado (codigo, descricao, sigla, codigoestado, codigopais) VALUES (9001, 'Goiás', 'GO', 52, 9001), (9002, 'Tocantins', 'TO', 17, 9001) ON CONFLICT (codigo) DO NOTHING;
INSERT INTO cadastro_cidades (codigo, cidade, estado, codigo_municipio) VALUES (9001, 'Goiânia', 'GO', 5208707), (9002, 'Palmas', 'TO', 1721000) ON CONFLICT (codigo) DO NOTHING;
INSERT INTO municipio_setec (codigosetec, municipio, uf) VALUES ('9373', 'GOIÂNIA', 'GO') ON CONFLICT (codigosetec) DO NOTHING;
INSERT INTO empresas (codigo, nome, fantasia, codigocidade, uf, cgc, inscricao_municipal, incidencia_tributaria, regime_especial_tributacao, numero_nfse)
    VALUES (1, 'Empresa Teste Ltda', 'Teste', 9001, 'GO', '12345678000195', '123456', 1, 4, 10) ON CONFLICT (codigo) DO NOTHING;
