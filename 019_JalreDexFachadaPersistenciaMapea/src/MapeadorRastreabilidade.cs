/*
 * Stores product traceability lines for a service order in the rastreabilidade table, one row per
 * order number and product code with its quantity. Rows are identified by the pair numeroos and
 * codigoproduto, with no separate key. Reading rebuilds each line with the order object passed in
 * and a product fetched through the product facade by code. SQL is built as text, with product
 * codes quote-escaped by TextoLiteral.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SabreFramework.Persistencia.ConexaoBancoDados;
using JalreDex.FachadaPersistencia.Mapeadores.Interfaces;
using JalreDex.PrototipoCriador.Interfaces.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using JalreDex.PrototipoCriador.Criadores.DominioProblema;

namespace JalreDex.FachadaPersistencia.Mapeadores
{
    /// <summary>
    ///     Mapeador para materiais e produtos da <see cref="IOrdemServico" /> considerada.
    /// </summary>
    [SabreFramework.Anotadores.Criacao.InterfaceReferencia(typeof(IMapeadorRastreabilidade))]
    public class MapeadorRastreabilidade : MapeadorAbstrato, IMapeadorRastreabilidade
    {
        protected override void iniciar()
        {
        }

        public IRastreabilidade Salvar(IRastreabilidade rastreabilidade)
        {
            StringBuilder s = new StringBuilder();
            s.Append("INSERT INTO rastreabilidade (numeroos, codigoproduto, quantidadeproduto) ");
            // The product code is written as a quoted literal, while the order code and quantity
            // go in unquoted.
            s.Append(String.Format("VALUES ({0}, '{1}', {2})", rastreabilidade.OrdemServico.Codigo,
                TextoLiteral(rastreabilidade.Produto.Codigo), rastreabilidade.QuantidadeProduto));

            this.ObtenhaComando(s.ToString()).Execute();

            return rastreabilidade;
        }

        public IRastreabilidade Alterar(IRastreabilidade rastreabilidade)
        {
            StringBuilder s = new StringBuilder("UPDATE rastreabilidade ");
            s.Append(String.Format("SET numeroos = {0}, codigoproduto = '{1}', quantidadeproduto = {2} ",
                rastreabilidade.OrdemServico.Codigo, TextoLiteral(rastreabilidade.Produto.Codigo), rastreabilidade.QuantidadeProduto));
            // The WHERE pair equals the values being set, so the row's identifying pair never
            // changes and in effect only quantidadeproduto is updated.
            s.Append(String.Format("WHERE numeroos = {0} AND codigoproduto = '{1}'", rastreabilidade.OrdemServico.Codigo, TextoLiteral(rastreabilidade.Produto.Codigo)));

            this.ObtenhaComando(s.ToString()).Execute();

            return rastreabilidade;
        }

        public bool ExcluirRastreabilidades(IOrdemServico ordemServico)
        {
            // Removes every traceability line of the order at once; true is returned whenever
            // Execute does not throw.
            StringBuilder s = new StringBuilder("DELETE FROM rastreabilidade WHERE numeroos = " + ordemServico.Codigo);

            this.ObtenhaComando(s.ToString()).Execute();

            return true;
        }

        public IList<IRastreabilidade> ObtenhaTodasRastreabilidades(IOrdemServico ordemServico)
        {
            // A null order yields an empty list instead of running a query.
            if (ordemServico == null)
            {
                return new List<IRastreabilidade>();
            }

            IList<IRastreabilidade> rastreabilidades = new List<IRastreabilidade>();
            
            StringBuilder s = new StringBuilder("SELECT numeroos, codigoproduto, quantidadeproduto FROM rastreabilidade WHERE numeroos = " + ordemServico.Codigo);

            using (ICursor cur = this.ObtenhaComando(s.ToString()).ObtenhaCursor())
            {
                while (cur.Proximo())
                {
                    IRastreabilidade rastreabilidade = CriadorConceitosRastreabilidade.CrieRastreabilidade();
                    rastreabilidade.OrdemServico = ordemServico;
                    // Each row calls the product facade once, so N rows mean N product lookups.
                    // The order is the instance passed in, not reloaded from the database.
                    rastreabilidade.Produto = this.GetProduto(cur.ObtenhaString("codigoproduto"));
                    rastreabilidade.QuantidadeProduto = cur.ObtenhaDouble("quantidadeproduto");

                    rastreabilidades.Add(rastreabilidade);
                }
            }

            return rastreabilidades;

        }

        /// <summary>
        /// Takes object so that a code of any type can be escaped: ToString is called and single
        /// quotes are doubled, while null stays null.
        /// </summary>
        private static string TextoLiteral(object valor)
        {
            return valor == null ? null : valor.ToString().Replace("'", "''");
        }

        private GalraRex.PrototipoCriador.Interfaces.DominioProblema.IProduto GetProduto(string codigo)
        {
            return GalraRex.PrototipoCriador.Criadores.Fachada.CriadorFachadaProduto.CrieFachadaProduto().Consultar(codigo);
        }
    }
}
