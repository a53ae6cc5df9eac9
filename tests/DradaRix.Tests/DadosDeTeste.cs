/*
 * This seeds the rows the DradaRix tests depend on, on top of the shared test-database set-up.
 * Every insert carries ON CONFLICT, so Prepare can run before each test and across runs without
 * failing on rows that already exist. Most statements leave an existing row untouched. The company
 * row instead overwrites its name, city, CNPJ and tax fields, so those always match the
 * assertions. Its numero_nfse and the other seeded rows keep whatever earlier runs left.
 */
using SabreFramework.Persistencia.ConexaoBancoDados;
using Testes.Comum;

namespace DradaRix.Tests
{
    /// <summary>The test database with DradaRix's rows: a country with two states and their cities, company 1 in Goiânia, a user.</summary>
    public static class DadosDeTeste
    {
        public static void Prepare()
        {
            // The runner's folder is not the tests' one: load the domain's and the facades' assemblies so the creators find their classes.
            typeof(DradaRix.DominioProblema.Empresa).Assembly.GetTypes();
            typeof(DradaRix.FachadaPersistencia.Fachadas.FachadaPessoa).Assembly.GetTypes();
            // This runs before the Comando so the catalogue and the active connection are in place
            // when the SQL executes.
            BancoDeTeste.Prepare();
            using (var comando = new Comando(@"
                INSERT INTO pais (codigo, descricao, codigotelefonia, codigopaisbacen) VALUES (9001, 'Brasil', '55', '1058') ON CONFLICT (codigo) DO NOTHING;
                INSERT INTO estado (codigo, descricao, sigla, codigoestado, codigopais) VALUES (9001, 'Goiás', 'GO', 52, 9001), (9002, 'Tocantins', 'TO', 17, 9001) ON CONFLICT (codigo) DO NOTHING;
                INSERT INTO cadastro_cidades (codigo, cidade, estado, codigo_municipio) VALUES (9001, 'Goiânia', 'GO', 5208707), (9002, 'Palmas', 'TO', 1721000) ON CONFLICT (codigo) DO NOTHING;
                INSERT INTO municipio_setec (codigosetec, municipio, uf) VALUES ('9373', 'GOIÂNIA', 'GO') ON CONFLICT (codigosetec) DO NOTHING;
                INSERT INTO empresas (codigo, nome, fantasia, codigocidade, uf, cgc, inscricao_municipal, incidencia_tributaria, regime_especial_tributacao, numero_nfse)
                    VALUES (1, 'Empresa Teste Ltda', 'Teste', 9001, 'GO', '12345678000195', '123456', 1, 4, 10)
                    ON CONFLICT (codigo) DO UPDATE SET nome = EXCLUDED.nome, codigocidade = EXCLUDED.codigocidade, cgc = EXCLUDED.cgc,
                        incidencia_tributaria = EXCLUDED.incidencia_tributaria, regime_especial_tributacao = EXCLUDED.regime_especial_tributacao;
                INSERT INTO parametros (codigo_empresa, casas_decimais_estoque, casas_decimais_custo, casas_decimais_venda, baixa_estoque_negativo)
                    VALUES (1, 3, 4, 2, true) ON CONFLICT (codigo_empresa) DO NOTHING;
                INSERT INTO usuario (codigo, nome, senha, inativo, tipo_de_acesso) VALUES (9001, 'OPERADOR_DRADARIX', 'senha', 0, 1) ON CONFLICT (codigo) DO NOTHING;
                INSERT INTO usuario_permissao (codigousuario, permissao) VALUES (9001, 2) ON CONFLICT DO NOTHING;
                INSERT INTO bloqueio_cadastro (cadastro) VALUES ('PRODUTO') ON CONFLICT DO NOTHING;"))
                comando.Execute();
        }
    }
}
