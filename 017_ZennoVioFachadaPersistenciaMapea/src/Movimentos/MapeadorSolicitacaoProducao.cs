/*
 * Maps production requests to tb_chf_solicitacao_producao. Criar and Editar write the header row,
 * then pass each item to a MapeadorSolicitacaoProducaoItem built with the request's key. For
 * origin CarteiraPedido they also write a client link in tb_chf_solicitacao_producao_cliente. On
 * reads, PreencherDominioProblema turns each cursor row into a request. It loads the client when
 * the stored origin is 1, and always loads the items through the item mapper. The list and lookup
 * methods catch errors and return what they have, while AtualizarStatusSolicitacaoProducao changes
 * only the status column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorSolicitacaoProducao : MapeadorCRUD<SolicitacaoProducao>
    {
        public MapeadorSolicitacaoProducao()
        {
            base.Tabela = "tb_chf_solicitacao_producao";
            base.CampoIdentificador = "pk_id";
        }
        public override Retorno Criar(SolicitacaoProducao objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sqlString = new StringBuilder();
            StringBuilder sqlValores = new StringBuilder();
            sqlString.Append("numero, origem, data_solicitacao, data_entrega, status ");
            // A null number is written as an empty string, and single quotes are doubled so the
            // literal stays closed. Example: A'B is written as 'A''B'.
            sqlValores.Append("'" + (objeto.NumeroSolicitacao ?? "").Replace("'", "''") + "', ");
            // Origin and status are stored as the enums' integer values. The order of the values
            // matches the column list.
            sqlValores.Append(((int)objeto.eOrigem).ToString() + ", ");
            // Dates are written in ISO form so the stored date does not depend on the current culture.
            sqlValores.Append("'" + objeto.DataSolicitacao.ToString("yyyy-MM-dd") + "', ");
            sqlValores.Append("'" + objeto.DataEntrega.ToString("yyyy-MM-dd") + "', ");
            sqlValores.Append((int)objeto.Status);
            try
            {
                retorno = base.CriarRegistro(sqlString.ToString(), sqlValores.ToString());

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o movimento! Motivo: " + retorno.Mensagem;
                else
                {
                    // The new key is stored first, because each item mapper below takes it as
                    // fk_solicitacao.
                    objeto.Codigo = retorno.CodigoRegistro;

                    // An item that fails to save makes the request's result a failure with its message.
                    foreach (var item in objeto.Itens)
                    {
                        // A new item mapper is made per item with the request key. A failed item
                        // throws, which ends the loop; the header and earlier items stay written.
                        MapeadorSolicitacaoProducaoItem itemProducao = new MapeadorSolicitacaoProducaoItem(objeto.Codigo);
                        Retorno retornoItem = itemProducao.Criar(item);
                        if (!retornoItem.Status)
                            throw new Exception(retornoItem.Mensagem);
                    }
                    // The client link is written only for CarteiraPedido, using
                    // objeto.Cliente.Codigo. A null Cliente throws here and the request is
                    // reported as failed, after the header and items were already saved.
                    if(objeto.eOrigem == EOrigemSolicitacao.CarteiraPedido)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine(" insert into tb_chf_solicitacao_producao_cliente (fk_cliente, fk_solicitacao) ");
                        sb.AppendLine(" values (" + objeto.Cliente.Codigo.ToString() + ", " + objeto.Codigo.ToString() + ")");
                        int result = base.ObtenhaComando(sb.ToString()).Execute();
                    }
                    // The success message is set only after every item and the client link were
                    // written.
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
        /// Updates the header by objeto.Codigo. Each item with Codigo 0 is then inserted and every
        /// other item is edited, so only new items get new rows. Items missing from the list are
        /// not deleted here. A failing item throws and ends in a failed Retorno.
        /// </summary>
        public override Retorno Editar(SolicitacaoProducao objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder sql = new StringBuilder();
            sql.Append("numero = '" + (objeto.NumeroSolicitacao ?? "").Replace("'", "''") + "', ");
            sql.Append("origem = " + ((int)objeto.eOrigem).ToString() + ", ");
            sql.Append("data_solicitacao = '" + objeto.DataSolicitacao.ToString("yyyy-MM-dd") + "', ");
            sql.Append("data_entrega = '" + objeto.DataEntrega.ToString("yyyy-MM-dd") + "', ");
            sql.Append("status = " + ((int)objeto.Status).ToString());
            try
            {
                retorno = base.EditarRegistro(sql.ToString(), objeto.Codigo);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o movimento! " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Cadastro Alterado!";
                    // CodigoRegistro is filled here because the request already has a key and no
                    // insert produced one.
                    retorno.CodigoRegistro = objeto.Codigo;

                    foreach (var item in objeto.Itens)
                    {
                        MapeadorSolicitacaoProducaoItem itemProducao = new MapeadorSolicitacaoProducaoItem(objeto.Codigo);
                        Retorno retornoItem;
                        if (item.Codigo == 0)
                            retornoItem = itemProducao.Criar(item);
                        else
                            retornoItem = itemProducao.Editar(item);
                        if (!retornoItem.Status)
                            throw new Exception(retornoItem.Mensagem);
                    }
                }

                // This block sits outside the success branch, so it also runs when EditarRegistro
                // returned Status false. Its Execute result is not checked.
                if (objeto.eOrigem == EOrigemSolicitacao.CarteiraPedido)
                {
                    StringBuilder sb = new StringBuilder();
                    // Inserts the client link when none is found for the request, and otherwise
                    // updates fk_cliente on the existing link for that request.
                    if (!VerificarVinculoCliente(objeto.Codigo, objeto.Cliente.Codigo))
                    {
                        sb.AppendLine(" insert into tb_chf_solicitacao_producao_cliente (fk_cliente, fk_solicitacao) ");
                        sb.AppendLine(" values (" + objeto.Cliente.Codigo.ToString() + ", " + objeto.Codigo.ToString() + ")");
                    }
                    else
                    {
                        sb.AppendLine(" update tb_chf_solicitacao_producao_cliente ");
                        sb.AppendLine(" set fk_cliente = " + objeto.Cliente.Codigo.ToString());
                        sb.AppendLine(" where fk_solicitacao = " + objeto.Codigo.ToString());
                    }
                   
                    int result = base.ObtenhaComando(sb.ToString()).Execute();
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
        /// Looks up the link for the request. It returns true only when a row exists and its
        /// fk_cliente is not read back as an empty string.
        /// </summary>
        private bool VerificarVinculoCliente(long codigoSolicitacao, long codigoCliente)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(" select fk_cliente from tb_chf_solicitacao_producao_cliente ");
            sb.AppendLine(" where fk_solicitacao = " + codigoSolicitacao.ToString());
            ICursor cursor = base.ObtenhaComando(sb.ToString()).ObtenhaCursor();
            if (cursor.ExisteProximo())
            {
                // ExisteProximo only checks for a row; Proximo moves onto it before any column is
                // read.
                cursor.Proximo();

                return cursor.ObtenhaString("fk_cliente") != "";
            }

            else return false;
        }
        /// <summary>
        /// Builds a request from the current cursor row, so the cursor must expose pk_id, numero,
        /// both dates, status and origem. Each row runs a further item query, plus a client query
        /// when origem is 1.
        /// </summary>
        protected override SolicitacaoProducao PreencherDominioProblema(ICursor cursor)
        {
            SolicitacaoProducao solicitacao = new SolicitacaoProducao();
            solicitacao.Codigo = cursor.ObtenhaLongo("pk_id");
            solicitacao.NumeroSolicitacao = cursor.ObtenhaString("numero");
            solicitacao.DataSolicitacao = cursor.ObtenhaData("data_solicitacao");
            solicitacao.DataEntrega = cursor.ObtenhaData("data_entrega");
            solicitacao.Status = (EStatus)cursor.ObtenhaInteiro("status");
            solicitacao.eOrigem = (EOrigemSolicitacao)cursor.ObtenhaInteiro("origem");
            // Only a stored origin of 1 loads the client; for other origins Cliente stays as the
            // constructor leaves it.
            if (cursor.ObtenhaInteiro("origem") == 1)
                solicitacao.Cliente = ObterClienteSolicitacao(cursor.ObtenhaLongo("pk_id"));
            // The parameterless item mapper is enough here because the item query names its own
            // tables.
            solicitacao.Itens = new MapeadorSolicitacaoProducaoItem().ObterItensSolicitacaoPorCodigoSolicitacao(cursor.ObtenhaLongo("pk_id"));

            return solicitacao;
        }

        /// <summary>
        /// Reads the linked client's code and razao_social. If there is no link, or the query
        /// throws, an empty ClienteERP is returned instead of null.
        /// </summary>
        private ClienteERP ObterClienteSolicitacao(long codigoSolicitacao)
        {
            ClienteERP cliente = new ClienteERP();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(" select sc.fk_cliente, cl.razao_social  from tb_chf_solicitacao_producao_cliente sc ");
            sb.AppendLine(" inner join cliente cl on cl.codigo = sc.fk_cliente ");
            sb.AppendLine(" where fk_solicitacao = " + codigoSolicitacao.ToString());
            try
            {
                ICursor cursor = base.ObtenhaComando(sb.ToString()).ObtenhaCursor();
                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();
                    cliente.Codigo = cursor.ObtenhaLongo("fk_cliente");
                    cliente.Nome = cursor.ObtenhaString("razao_social");
                }
            }
            catch
            {
                return cliente;
            }
            return cliente;
        }

        /// <summary>
        /// Lists the requests that own at least one item assigned to the given lot. Because the
        /// select joins through items with no DISTINCT, a request appears once for each of its
        /// items in that lot.
        /// </summary>
        public List<SolicitacaoProducao> ObterSolicitacoesProducaoPorLoteProducao(long codigoLote)
        {
            List<SolicitacaoProducao> solicitacoes = new List<SolicitacaoProducao>();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT s.pk_id, s.origem, s.data_solicitacao, s.status, s.data_entrega, s.numero ");
            sb.AppendLine(" FROM tb_chf_solicitacao_producao s");
            sb.AppendLine(" INNER JOIN tb_chf_solicitacao_producao_item item ON s.pk_id = item.fk_solicitacao ");
            sb.AppendLine(" WHERE item.pk_id in (select solicitacao_producao_itempk_id FROM tb_chf_solicitacao_item_lote_producao ");
            sb.AppendLine(" WHERE lote_producaopk_id = " + codigoLote.ToString() + ") ");
            try
            {
                ICursor cursor = base.ObtenhaComando(sb.ToString()).ObtenhaCursor();
                while (cursor.Proximo())
                {
                    solicitacoes.Add(PreencherDominioProblema(cursor));
                }
            }
            catch
            {
                // Any exception returns the requests gathered so far, which may be none, with no
                // error reported.
                return solicitacoes;
            }
            return solicitacoes;
        }

        /// <summary>
        /// Lists the requests that have items not linked to any lot. Like the lot query, a request
        /// appears once per such item.
        /// </summary>
        public List<SolicitacaoProducao> ObterSolicitacoesPendentes()
        {
            List<SolicitacaoProducao> solicitacoes = new List<SolicitacaoProducao>();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT s.pk_id, s.origem, s.data_solicitacao, s.status, s.data_entrega, s.numero ");
            sb.AppendLine(" FROM tb_chf_solicitacao_producao s");
            sb.AppendLine(" INNER JOIN tb_chf_solicitacao_producao_item item ON s.pk_id = item.fk_solicitacao ");
            sb.AppendLine(" WHERE item.pk_id not in (select solicitacao_producao_itempk_id FROM tb_chf_solicitacao_item_lote_producao) ");
            try
            {
                ICursor cursor = base.ObtenhaComando(sb.ToString()).ObtenhaCursor();
                while (cursor.Proximo())
                {
                    solicitacoes.Add(PreencherDominioProblema(cursor));
                }
            }
            catch
            {
                return solicitacoes;
            }
            return solicitacoes;
        }

        /// <summary>
        /// Reads one request by key. A missing row and a failed query both return a new, empty
        /// SolicitacaoProducao, so callers cannot tell the two apart from the result.
        /// </summary>
        public SolicitacaoProducao ObterSolicitacaoPorCodigo(long codigoSolicitacao)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT s.pk_id, s.origem, s.data_solicitacao, s.status, s.data_entrega, s.numero ");
            sb.AppendLine(" FROM tb_chf_solicitacao_producao s");
            sb.AppendLine(" WHERE s.pk_id = " + codigoSolicitacao.ToString());
            try
            {
                ICursor cursor = base.ObtenhaComando(sb.ToString()).ObtenhaCursor();
                if (cursor.ExisteProximo())
                {
                    cursor.Proximo();
                    return PreencherDominioProblema(cursor);
                }
            }
            catch (Exception)
            {
                return new SolicitacaoProducao();
            }
            return new SolicitacaoProducao();
        }

        /// <summary>
        /// Sets only the status column. Status is true only when at least one row changed, so an
        /// unknown key gives false with no message. An exception gives false with the exception's
        /// message.
        /// </summary>
        public Retorno AtualizarStatusSolicitacaoProducao(EStatus status, long codigoSolicitacao)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("UPDATE tb_chf_solicitacao_producao SET status = " + ((int)status).ToString() + " ");
            sb.AppendLine(" WHERE pk_id = " + codigoSolicitacao.ToString());
            try
            {
                int result = base.ObtenhaComando(sb.ToString()).Execute();
                return new Retorno { Status = result > 0 };
            }
            catch (Exception ex)
            {
                return new Retorno { Status = false, Mensagem = ex.Message };
            }
        }
    }
}
