using System;
using System.IO;
using System.Linq;
using BRIREVAN.Enumeradores;
using BRIREVAN.Uteis;
using SabreFramework.Persistencia;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SPED.PrototipoCriador.Criadores.DominioProblema;
using SPED.PrototipoCriador.Criadores.Fachada;
using SPED.PrototipoCriador.Interfaces.DominioProblema;
using SPED.PrototipoCriador.Uteis.Constates;
using SPED.PrototipoCriador.Uteis.Enumeradores;
using Testes.Comum;

namespace SPED.Tests
{
    /// <summary>
    /// Company 90 with a customer, a supplier, two products, an entry and an exit invoice in March 2024
    /// (rows of the ERP go in by SQL), and the generation of a file as the host program does it: the
    /// context, the document from its creator, the facade loading the layout and filling it.
    /// </summary>
    public static class DadosSPED
    {
        public const long Empresa = 90;

        public static void Prepare(string uf)
        {
            BancoDeTeste.Prepare();
            Sql(@"DELETE FROM movimento_nota_fiscal_saida WHERE empresa = 90; DELETE FROM movimento_cabecalho_nota_fiscal_saida WHERE empresa = 90;
                DELETE FROM movimento_nota_fiscal_entrada WHERE empresa = 90; DELETE FROM movimento_cabecalho_nota_fiscal_entrada WHERE empresa = 90;
                DELETE FROM empresas WHERE codigo = 90; DELETE FROM empresa_adicional WHERE id_empresa = 90; DELETE FROM cliente WHERE codigo = 9020;
                DELETE FROM fornecedor WHERE codigo = 9010; DELETE FROM produto WHERE codigo IN ('SPED-1', 'SPED-2'); DELETE FROM sped_contabilista WHERE tipo_documento = 1;
                DELETE FROM cadastro_unidades WHERE unidade IN ('UN', 'KG') AND descricao LIKE 'SPED %';
                INSERT INTO empresas (codigo, nome, fantasia, cgc, uf, inscricao_estadual, endereco, numero, bairro, cep) VALUES (90, 'Comercio de Teste Ltda', 'Loja Teste', '11222333000181', @uf, '101234567', 'Rua A', '10', 'Centro', '74000000');
                INSERT INTO empresa_adicional (id_empresa, codigo_cnae, atividade_empresa) VALUES (90, '4751201', '01');
                INSERT INTO cliente (codigo, razao_social, cpf_cnpj, inscricao_estadual, endereco, bairro, uf) VALUES (9020, 'Cliente SA', '44555666000199', '109876543', 'Av B', 'Setor Sul', 'GO');
                INSERT INTO fornecedor (codigo, razao_social, cgc, inscricao_estadual, endereco, bairro) VALUES (9010, 'Fornecedor SA', '77888999000155', 'ISENTO', 'Rua C', 'Distrito');
                INSERT INTO produto (codigo, descricao, unidade, industria_revenda, codificacao_fiscal) VALUES ('SPED-1', 'Monitor', 'UN', 'R', '85285200'), ('SPED-2', 'Cabo', 'KG', 'R', '85444200');
                INSERT INTO cadastro_unidades (unidade, descricao) VALUES ('UN', 'SPED Unidade'), ('KG', 'SPED Quilograma');
                INSERT INTO sped_contabilista (tipo_documento, nome, cpf, crc, cep, endereco, numero, bairro, fone, email, cod_mun) VALUES (1, 'Contador', '12345678909', 'GO012345', '74000000', 'Rua D', '5', 'Centro', '6233334444', 'c@c.com', '5208707');
                INSERT INTO movimento_cabecalho_nota_fiscal_entrada (empresa, sequencia, numero_nf, serie, modelo_nf, codigo_fornecedor, data_de_emissao, data_de_entrada, total_da_nota, total_produtos, base_calculo_icms, valor_icms)
                    VALUES (90, 1, 5501, '1', '55', 9010, '2024-03-04', '2024-03-05', 1300, 1300, 1000, 170);
                INSERT INTO movimento_nota_fiscal_entrada (empresa, sequencia, item, codigo_do_produto, quantidade, unidade, valor_total, codificacao_fiscal, codigo_situacao_tributaria, porcentagem_do_icms, base_calculo_icms, valor_icms, codigo_da_aliquota, data_de_entrada)
                    VALUES (90, 1, 1, 'SPED-1', 10, 'UN', 1000, '1102', '000', 17, 1000, 170, 0, '2024-03-05'), (90, 1, 2, 'SPED-2', 30, 'KG', 300, '1403', '010', 17, 300, 51, 2, '2024-03-05');
                INSERT INTO movimento_cabecalho_nota_fiscal_saida (empresa, sequencia, numero_nf, serie, modelo_nf, codigo_do_cliente, data_de_emissao, data_saida, chave_acesso_nfe, total_da_nota, total_produtos, base_calculo_icms, valor_icms, observacoes)
                    VALUES (90, 1, 77, '1', '55', 9020, '2024-03-20', '2024-03-20', '52240311222333000181550010000000771000000771', 450, 450, 450, 76.5, 'Pedido 123');
                INSERT INTO movimento_nota_fiscal_saida (empresa, sequencia, item, codigo_do_produto, quantidade, unidade, valor_total, codificacao_fiscal, codigo_situacao_tributaria, porcentagem_do_icms, base_calculo_icms, valor_icms, data_de_emissao)
                    VALUES (90, 1, 1, 'SPED-1', 2, 'UN', 400, '5102', '000', 17, 400, 68, '2024-03-20'), (90, 1, 2, 'SPED-2', 5, 'KG', 50, '5102', '000', 17, 50, 8.5, '2024-03-20');", uf);
        }

        /// <summary>Generates the file of March 2024 for company 90 and gives its lines.</summary>
        public static string[] GereArquivo(ETipoDocumento tipo)
        {
            var empresa = CriadorConceitosDominioProblema.CrieEmpresa();
            empresa.Codigo = Empresa;
            var sped = CriadorConceitosDominioProblema.CrieSped();
            Contexto.Set(EIdentificadoresContexto.DATA_INICIAL, new DateTime(2024, 3, 1));
            Contexto.Set(EIdentificadoresContexto.DATA_FINAL, new DateTime(2024, 3, 31));
            Contexto.Set(EIdentificadoresContexto.TIPO_REMESSA, "0");
            Contexto.Set(EIdentificadoresContexto.PERFIL, "A");
            Contexto.Set(EIdentificadoresContexto.OBJETO_SPED, sped);
            Contexto.Set(EIdentificadoresContexto.TIPO_SPED, tipo);
            Contexto.Set(EIdentificadoresContexto.EMPRESA, empresa);
            Contexto.Set(EIdentificadoresContexto.CNX_MATRIZ, new IdentificadorDadosConexao("1", "Empresa de teste"));
            Contexto.Set(EIdentificadoresContexto.REGIME, ERegimeIncidencia.REGIME_LUCRO_REAL);
            Contexto.Set(EIdentificadoresContexto.VERSAO, "2");
            Contexto.Set(EIdentificadoresContexto.NATUREZA, "0");
            Contexto.Set(EIdentificadoresContexto.GERAR_INVENTARIO, 0);
            Contexto.Set(EIdentificadoresContexto.GERAR_CONTABILIDADE, 0);
            Contexto.Set(EIdentificadoresContexto.RAMO_ATIVIDADE, ERamoAtividade.OUTROS);

            bool icms = tipo.Equals(ETipoDocumento.ICMSIPI);
            IDocumentoSPED documento = icms ? (IDocumentoSPED)FabricaDeConceitosSPED.CrieSPEDFiscal() : FabricaDeConceitosSPED.CrieSPEDPisCofins();
            var fachada = icms ? CriadorFachadaSPED.CrieFachadaSPEDFiscal(EnumeradorTipoDocumento.SPED_FISCAL_ICMS) : CriadorFachadaSPED.CrieFachadaSPEDFiscalPis();
            fachada.CarregarLayout(icms ? LayoutsDocumentos.SPED_FISCAL_ICMS : LayoutsDocumentos.SPED_FISCAL_PISCOFINS, documento);
            fachada.PopularDados(documento);

            var arquivo = Path.Combine(Path.GetTempPath(), "sped-" + Guid.NewGuid().ToString("N") + ".txt");
            documento.Grave(arquivo);
            var linhas = File.ReadAllLines(arquivo, System.Text.Encoding.GetEncoding("ISO-8859-1"));
            File.Delete(arquivo);
            return linhas;
        }

        public static string[] Registros(this string[] linhas, string registro)
        {
            return linhas.Where(l => l.StartsWith("|" + registro + "|")).ToArray();
        }

        private static void Sql(string sql, string uf)
        {
            using (var comando = new Comando(sql))
                comando.AdicioneParametro("uf", uf).Execute();
        }
    }
}
