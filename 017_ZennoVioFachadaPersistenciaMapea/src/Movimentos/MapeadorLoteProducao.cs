/*
 * Persists production lots in tb_chf_lote_producao and ties the items of their production requests
 * to the lot through tb_chf_solicitacao_item_lote_producao. Criar and Editar first write the lot
 * row. When the lot carries requests, they then call ManterVinculoSolicitacao, whose result
 * replaces the write result and decides the final message. ManterVinculoSolicitacao asks
 * VerificarVinculoSolicitacao about each item and inserts only the missing links, so links are
 * added here but never removed. AtualizarStatusLoteProducao changes only the status column.
 * Reading a lot through PreencherDominioProblema issues two further queries, one for its
 * production orders and one for its requests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorLoteProducao : MapeadorCRUD<LoteProducao>
    {
        public MapeadorLoteProducao()
        {
            Tabela = "tb_chf_lote_producao";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(LoteProducao objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder strCampos = new StringBuilder();
            StringBuilder strValores = new StringBuilder();

            strCampos.Append("numero_lote, data_criacao, data_entrega, status ");

            // A null lot number is stored as an empty string, and each single quote is doubled so
            // the literal stays closed; A'7 becomes 'A''7'.
            strValores.Append("'" + (objeto.NumeroLote ?? "").Replace("'", "''") + "', ");
            // Dates are written in ISO form so the stored date does not depend on the current culture.
            strValores.Append("'" + objeto.DataCriacao.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "', ");
            strValores.Append("'" + objeto.DataEntrega.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "', ");
            // The status enum is stored as its integer value, without quotes.
            strValores.Append((int)objeto.Status);

            try
            {
                retorno = CriarRegistro(strCampos.ToString(), strValores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o movimento! Motivo: " + retorno.Mensagem;
                else
                {
                    // The new key must be on the object before linking, because each link row
                    // needs the lot's pk_id.
                    objeto.Codigo = retorno.CodigoRegistro;
                    // With no requests, the insert result is kept as it is.
                    if(objeto.Solicitacoes.Count > 0)
                    {
                        // The link result replaces the insert result, so Status here reflects the
                        // link step.
                        retorno = ManterVinculoSolicitacao(objeto.Solicitacoes, objeto.Codigo);
                    }
               
                    retorno.Mensagem = retorno.Status ? "movimento salvo!" : "Não foi possível vincular as solicitações ao lote! Motivo: " + retorno.Mensagem;
                    // The link step returns a new Retorno without the lot key, so the key is
                    // copied back here in both outcomes.
                    retorno.CodigoRegistro = objeto.Codigo;
                }

                return retorno;
            }
            catch (Exception ex)
            {
                // Exceptions raised during linking also land here, after the lot row has already
                // been inserted.
                retorno.Mensagem = "Erro ao salvar Lote de Produção. Erro: " + ex.Message;
                retorno.Status = false;

                return retorno;
            }
        }

        public override Retorno Editar(LoteProducao objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder strValores = new StringBuilder();

            strValores.Append("numero_lote = '" + (objeto.NumeroLote ?? "").Replace("'", "''") + "', ");
            strValores.Append("data_criacao = '" + objeto.DataCriacao.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "', ");
            strValores.Append("data_entrega = '" + objeto.DataEntrega.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "', ");
            strValores.Append("status = " + ((int)objeto.Status).ToString());

            try
            {
                // The SET list built above is applied to the row whose key is objeto.Codigo.
                retorno = EditarRegistro(strValores.ToString(), objeto.Codigo);
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o movimento! " + retorno.Mensagem;
                else
                {
                    retorno.CodigoRegistro = objeto.Codigo;
                    if (objeto.Solicitacoes.Count > 0)
                    {
                        // Items already linked are skipped, and links for requests no longer on
                        // the lot stay in the table.
                        retorno = ManterVinculoSolicitacao(objeto.Solicitacoes, objeto.Codigo);
                    }

                    retorno.Mensagem = retorno.Status ? "Cadastro Alterado!" : "Não foi possível vincular as solicitações ao lote! Motivo: " + retorno.Mensagem;
                    retorno.CodigoRegistro = objeto.Codigo;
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

        private Retorno ManterVinculoSolicitacao(List<SolicitacaoProducao> solicitacoes, long codigoLote)
        {
            // The result starts as success, so a lot whose requests hold no items reports success.
            Retorno retorno = new Retorno(true);

            foreach (SolicitacaoProducao solicitacao in solicitacoes)
            {
                foreach (SolicitacaoProducaoItem item in solicitacao.Itens)
                {
                    // A failed lookup also yields Status false, so an item whose check errored is
                    // treated as unlinked and an insert is attempted.
                    if (!VerificarVinculoSolicitacao(item.Codigo, codigoLote).Status)
                    {
                        StringBuilder strInsert = new StringBuilder();
                        strInsert.AppendLine(" INSERT INTO public.tb_chf_solicitacao_item_lote_producao ");
                        strInsert.AppendLine("(solicitacao_producao_itempk_id, lote_producaopk_id) ");
                        strInsert.AppendLine(" VALUES(" + item.Codigo.ToString() + ", " + codigoLote.ToString() + ") ");

                        try
                        {
                            int r = ObtenhaComando(strInsert.ToString()).Execute();
                            // Only the first failure is kept: once Status is false, later results
                            // no longer overwrite it, though the remaining items are still
                            // processed. With three items where the second insert affects no row,
                            // the result is false with no message even if the third succeeds.
                            if (retorno.Status)
                                retorno = new Retorno(r > 0);
                        }
                        catch (Exception ex)
                        {
                            if (retorno.Status)
                                retorno = new Retorno(false, ex.Message);
                        }
                    }
                }
            }

            return retorno;
        }

        private Retorno VerificarVinculoSolicitacao(long codigoItem, long codigoLote)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendLine(" SELECT solicitacao_producao_itempk_id FROM tb_chf_solicitacao_item_lote_producao ");
            // The row comparison matches item and lot together, so the same item may still be
            // linked to other lots.
            strSql.AppendLine(" WHERE (solicitacao_producao_itempk_id, lote_producaopk_id) ");
            strSql.AppendLine(" = (" + codigoItem.ToString() + ", " + codigoLote.ToString() + ") ");

            try
            {
                ICursor cursor = ObtenhaComando(strSql.ToString()).ObtenhaCursor();
                // Status is true when the cursor reports a row, meaning the pair is already
                // linked.
                return new Retorno(cursor.ExisteProximo());
            }
            catch (Exception ex)
            {
                return new Retorno(false, ex.Message);
            }
        }

        public Retorno AtualizarStatusLoteProducao(ZennoVio.DominioProblema.Enumeradores.EStatus status, long codigoLote)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.AppendLine("UPDATE tb_chf_lote_producao SET status = " + ((int)status).ToString() + " ");
            strSql.AppendLine(" WHERE pk_id = " + codigoLote.ToString());

            try
            {
                int linhasAlteradas = ObtenhaComando(strSql.ToString()).Execute();
                // An unknown lot key updates no row, so the call returns Status false with no
                // message.
                return new Retorno() { Status = linhasAlteradas > 0 };
            }
            catch (Exception ex)
            {
                return new Retorno() { Status = false, Mensagem = ex.Message };
            }
        }

        protected override LoteProducao PreencherDominioProblema(ICursor cursor)
        {
            LoteProducao loteProducao = new LoteProducao();

            loteProducao.Codigo = cursor.ObtenhaLongo("pk_id");
            loteProducao.DataCriacao = cursor.ObtenhaData("data_criacao");
            loteProducao.DataEntrega = cursor.ObtenhaData("data_entrega");
            loteProducao.NumeroLote = cursor.ObtenhaString("numero_lote");
            loteProducao.Status = (ZennoVio.DominioProblema.Enumeradores.EStatus)cursor.ObtenhaInteiro("status");
            // Each mapped lot triggers one query for its orders and one for its requests, both
            // keyed on this lot's pk_id.
            loteProducao.OrdensProducao = (new MapeadorOrdemProducao(false))
                .ObterOrdensProducaoPorLoteProducao(cursor.ObtenhaLongo("pk_id"));
            loteProducao.Solicitacoes = new MapeadorSolicitacaoProducao()
                .ObterSolicitacoesProducaoPorLoteProducao(cursor.ObtenhaLongo("pk_id"));

            return loteProducao;
        }
    }
}
