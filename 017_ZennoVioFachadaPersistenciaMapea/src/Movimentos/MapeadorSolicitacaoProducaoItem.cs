/*
 * Maps production request items to tb_chf_solicitacao_producao_item. The request key is held in
 * CodigoSP, which is written as fk_solicitacao on every insert and update. The one-argument
 * constructor sets the table, the key column and CodigoSP, as Criar and Editar require. The
 * parameterless form is used for reads, where ObterItensSolicitacaoPorCodigoSolicitacao joins each
 * item to its product and that product's production unit, and PreencherDominioProblema builds the
 * nested objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorSolicitacaoProducaoItem : MapeadorCRUD<SolicitacaoProducaoItem>
    {
        /// <summary>
        /// Owning request key. It is set only by the one-argument constructor and stays 0
        /// otherwise.
        /// </summary>
        private long CodigoSP { get; set; }
        /// <summary>
        /// Sets neither Tabela, CampoIdentificador nor CodigoSP. Instances made this way fit the
        /// read query, which builds its own SQL.
        /// </summary>
        public MapeadorSolicitacaoProducaoItem()
        {
        }
        public MapeadorSolicitacaoProducaoItem(long codigoSolicitacao)
        {
            base.Tabela = "tb_chf_solicitacao_producao_item";
            base.CampoIdentificador = "pk_id";
            CodigoSP = codigoSolicitacao;
        }
        public override Retorno Criar(SolicitacaoProducaoItem objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sqlString = new StringBuilder();
            StringBuilder sqlValores = new StringBuilder();
            sqlString.Append("fk_solicitacao, fk_produtoacabado, quantidade, status ");
            // The request key is written as a quoted literal.
            sqlValores.Append("'" + CodigoSP.ToString() + "', ");
            // The product key is a string: null becomes empty and single quotes are doubled.
            // Example: X'1 is written as 'X''1'.
            sqlValores.Append("'" + (objeto.Produto.Codigo ?? "").Replace("'", "''") + "', ");
            // Comma decimals from the current culture become points. Example: 2,75 becomes 2.75.
            sqlValores.Append(objeto.Quantidade.ToString().Replace(",", ".") + ", ");
            // Status is appended last, matching the end of the column list.
            sqlValores.Append(objeto.Status);
            try
            {
                retorno = base.CriarRegistro(sqlString.ToString(), sqlValores.ToString());

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o movimento! Motivo: " + retorno.Mensagem;
                else
                {
                    // The new key is stored so the request mapper's later Editar sees a non-zero
                    // Codigo and updates instead of inserting again.
                    objeto.Codigo = retorno.CodigoRegistro;
                    retorno.Mensagem = "movimento salvo!";
                }
                return retorno;
            }
            catch (Exception ex)
            {
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Updates the row at objeto.Codigo and rewrites fk_solicitacao with this instance's
        /// CodigoSP along with product, quantity and status.
        /// </summary>
        public override Retorno Editar(SolicitacaoProducaoItem objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sql = new StringBuilder();
            sql.Append("fk_solicitacao = '" + CodigoSP.ToString() + "', ");
            sql.Append("fk_produtoacabado = '" + (objeto.Produto.Codigo ?? "").Replace("'", "''") + "', ");
            sql.Append("quantidade = " + objeto.Quantidade.ToString().Replace(",", ".") + ", ");
            sql.Append("status = " + objeto.Status.ToString()); 
            try
            {
                retorno = base.EditarRegistro(sql.ToString(), objeto.Codigo);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o movimento! " + retorno.Mensagem;
                else
                    retorno.Mensagem = "Cadastro Alterado!";
                return retorno;
            }
            catch (Exception ex)
            {
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        /// <summary>
        /// Returns the items of one request with product and unit data. The joins are inner, so an
        /// item whose product or production unit row is missing is left out. Any exception returns
        /// the items read so far.
        /// </summary>
        public List<SolicitacaoProducaoItem> ObterItensSolicitacaoPorCodigoSolicitacao(long codigoSolicitacao)
        {
            StringBuilder sb = new StringBuilder();
            List<SolicitacaoProducaoItem> itens = new List<SolicitacaoProducaoItem>();
            sb.AppendLine("SELECT item.pk_id, item.fk_solicitacao, item.fk_produtoacabado, ");
            sb.AppendLine(" p.descricao as nome_produto, item.quantidade, item.status, ");
            sb.AppendLine(" u.codigo as codigo_unidade, u.descricao as nome_unidade, u.unidade as sigla ");
            sb.AppendLine(" FROM public.tb_chf_solicitacao_producao_item item ");
            sb.AppendLine(" INNER JOIN produto p ON item.fk_produtoacabado = p.codigo ");
            sb.AppendLine(" INNER JOIN cadastro_unidades u ON u.codigo = p.fk_unidade_producao ");
            sb.AppendLine(" WHERE fk_solicitacao = " + codigoSolicitacao.ToString());
            try
            {
                ICursor cursor = base.ObtenhaComando(sb.ToString()).ObtenhaCursor();
                while (cursor.Proximo())
                {
                    itens.Add(PreencherDominioProblema(cursor));
                }
            }
            catch
            {
                return itens;
            }
            return itens;
        }
        /// <summary>
        /// Expects the aliases from the query above: nome_produto, codigo_unidade, nome_unidade and
        /// sigla. It fills a product with its production unit in one object initializer.
        /// </summary>
        protected override SolicitacaoProducaoItem PreencherDominioProblema(ICursor cursor)
        {
            return new SolicitacaoProducaoItem()
            {
                Codigo = cursor.ObtenhaLongo("pk_id"),
                Produto = new ProdutoAcabado()
                {
                    Codigo = cursor.ObtenhaString("fk_produtoacabado"),
                    Nome = cursor.ObtenhaString("nome_produto"),
                    UnidadeProducao = new UnidadeMedida()
                    {
                        Codigo = cursor.ObtenhaLongo("codigo_unidade"),
                        Nome = cursor.ObtenhaString("nome_unidade"),
                        Sigla = cursor.ObtenhaString("sigla")
                    },

                },
                Quantidade = cursor.ObtenhaDecimal("quantidade"),
                Status = cursor.ObtenhaInteiro("status")
            };
        }
    }
}
