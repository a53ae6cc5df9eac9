using System;
using DradaRix.DominioProblema;
using GalraRex.DominioProblema;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Seguranca.Autenticacao;
using SabreFramework.Seguranca.Contexto;
using Testes.Comum;

namespace ZennoVio.Tests
{
    /// <summary>
    /// What the host does before calling ZennoVio: the test database as the active connection, the
    /// logged user and company and the legacy parameters in the session; and the rows the tests
    /// make for themselves (SQL with parameters).
    /// </summary>
    public static class Ambiente
    {
        private class Sql : MapeadorAbstrato { }

        public static void Prepare(bool baixaEstoqueNegativo = false)
        {
            BancoDeTeste.Prepare();
            var credencial = new Credencial("teste", "teste") { Codigo = 1 };
            ContextoPrincipal.Principal = new Principal(credencial);
            var sessao = ContextoPrincipal.Principal.Sessao;
            sessao.AdicioneItem("Credencial", credencial);
            sessao.AdicioneItem("EmpresaLogada", new Empresa { Codigo = 1, Nome = "Empresa de Teste" });
            sessao.AdicioneItem("ParametroLegado", new ParametroLegado { CasasDecimaisEstoque = 2, CasasDecimaisCusto = 2, CasasDecimaisVenda = 2, BaixaEstoqueNegativo = baixaEstoqueNegativo });
        }

        public static object Valor(string sql, params object[] parametros)
        {
            using (var comando = new Sql().ObtenhaComando(sql))
            {
                for (int i = 0; i < parametros.Length; i++)
                    comando.AdicioneParametro("p" + i, parametros[i]);
                return comando.ObtenhaValorUnico();
            }
        }

        public static long Unidade()
        {
            return Convert.ToInt64(Valor("INSERT INTO cadastro_unidades (descricao, unidade) VALUES ('Unidade', 'UN') RETURNING codigo"));
        }

        /// <summary>A product of the ERP with its stock row; tipo is industria_revenda ('I' finished, 'R'/'M' raw material).</summary>
        public static string Produto(string tipo, decimal estoque, decimal custo = 10, string codigo = null)
        {
            codigo = codigo ?? "T" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpperInvariant();
            Valor("INSERT INTO produto (codigo, descricao, codigo_unidade, industria_revenda, custo, custo_medio, inativo) VALUES (@p0, @p1, @p2, @p3, @p4, @p4, 0)",
                  codigo, "Produto " + codigo, Unidade(), tipo, custo);
            Valor("INSERT INTO estoque (codigo_do_produto, quantidade, deposito) VALUES (@p0, @p1, @p1)", codigo, estoque);
            return codigo;
        }

        public static string Nome(string prefixo)
        {
            return prefixo + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }
    }
}
