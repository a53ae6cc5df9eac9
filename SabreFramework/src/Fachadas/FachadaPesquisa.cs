/*
 * Builds and runs a SELECT for a search action on the table its metadata names, and returns the
 * rows as a DataTable with one column per mapped property. Pesquise assembles the column list and
 * the ORDER BY clause. Condicao writes the WHERE clause for the chosen filter, either on a column
 * directly or as an IN subquery against the referenced table. Operador turns the filter's operator
 * text into a comparison with one parameter, @valor, which it adds to the same command the query
 * runs on.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using SabreFramework.Anotadores.Criacao;
using SabreFramework.Apresentacao.Pesquisa;
using SabreFramework.Fachadas.Interfaces;
using SabreFramework.Persistencia.ConexaoBancoDados;
using SabreFramework.Persistencia.Interfaces;
using SabreFramework.Persistencia.Mapeamento.Interfaces;

namespace SabreFramework.Fachadas
{
    /// <summary>
    /// Runs a search action on the table of its metadata: one column per mapped property (named by
    /// the property's description), the filter's operator with its "?" taken as the typed value
    /// ("LIKE '?%'" becomes LIKE with the value followed by %); a filter that holds a search of the
    /// referenced type matches the rows whose reference is among that search's results.
    /// </summary>
    [InterfaceReferencia(typeof(IFachadaPesquisa))]
    public class FachadaPesquisa : IFachadaPesquisa
    {
        public DataTable Pesquise(AcaoPesquisaAbstrata acao, ObjetoPesquisaFiltro filtro, string valor)
        {
            var metadado = acao.ObtenhaMetadado();
            var tabela = new DataTable(metadado.Tabela);
            // Each column is read back under the text of its mapping key, which is both the SQL
            // alias and the DataTable column name.
            var colunas = metadado.Mapeamentos.Select(m => new { Nome = m.Key.ToString(), Coluna = m.Value.Coluna.Nome }).ToList();
            using (var comando = new Comando(""))
            {
                // Condicao must run before the command executes because it adds @valor to this
                // command. Rows are ordered by the column mapped to the metadata's
                // DefinidorPropriedade.
                comando.ComandoSQL = "SELECT " + string.Join(", ", colunas.Select(c => "t." + c.Coluna + " AS \"" + c.Nome + "\"")) +
                                     " FROM " + metadado.Tabela + " t WHERE " + Condicao(metadado, filtro, valor, comando) +
                                     " ORDER BY t." + metadado.ObtenhaMapeamento(metadado.DefinidorPropriedade).Coluna.Nome;
                foreach (var coluna in colunas)
                    tabela.Columns.Add(coluna.Nome, typeof(object));
                var cursor = comando.ObtenhaCursor();
                while (cursor.Proximo())
                    tabela.Rows.Add(colunas.Select(c => cursor.EhNulo(c.Nome) ? null : cursor.ObtenhaValor(c.Nome)).ToArray());
            }
            return tabela;
        }

        private static string Condicao(IMetadado metadado, ObjetoPesquisaFiltro filtro, string valor, IComando comando)
        {
            var mapa = metadado.ObtenhaMapeamento(filtro.Propriedade);
            if (filtro.AcaoPesquisa == null)
                return "t." + mapa.Coluna.Nome + " " + Operador(filtro.Operador, valor, comando);

            // "Cidade.Nome": the referenced search's filter on Nome.
            var referenciada = mapa.Constraint.MetadadoReferenciado;
            // Takes the last segment of the composite name, so "Cidade.Nome" gives "Nome"; a null
            // composite name gives an empty string. First throws when the referenced search has no
            // filter with an operator on that property.
            var propriedade = (filtro.Propriedade.PropriedadeComposta ?? "").Split('.').Last();
            var filtroReferenciado = filtro.AcaoPesquisa.ObjetosPesquisa.First(o => o.Operador != null && o.Propriedade.Descricao == propriedade);
            // For example, with column cidade_id referencing cidades.codigo and a filter LIKE '?%'
            // on nome, this yields t.cidade_id IN (SELECT r.codigo FROM cidades r WHERE r.nome
            // LIKE @valor).
            return "t." + mapa.Coluna.Nome + " IN (SELECT r." + mapa.Constraint.ColunaReferenciada.Nome + " FROM " + referenciada.Tabela + " r WHERE r." +
                   referenciada.ObtenhaMapeamento(filtroReferenciado.Propriedade).Coluna.Nome + " " + Operador(filtroReferenciado.Operador, valor, comando) + ")";
        }

        private static string Operador(string operador, string valor, IComando comando)
        {
            // Looks for a quoted pattern that contains ? and captures the text on each side. For
            // LIKE '?%' and the value ab, the groups are empty and %, the parameter becomes ab%,
            // and the operator becomes LIKE @valor.
            var padrao = Regex.Match(operador, "'([^']*)\\?([^']*)'");
            long numero;
            if (padrao.Success)
                comando.AdicioneParametro("valor", padrao.Groups[1].Value + valor + padrao.Groups[2].Value);
            else
                comando.AdicioneParametro("valor", long.TryParse(valor, out numero) ? (object)numero : valor);
            return padrao.Success ? operador.Replace(padrao.Value, "@valor") : operador.Replace("?", "@valor");
        }
    }
}
