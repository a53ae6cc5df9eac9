/*
 * Records maintenance-order reports. Criar inserts the header row into tb_chf_apontamento_om and,
 * once it has the returned key, creates a child record chosen by TipoApontamento; that child then
 * updates the maintenance order and, for approved products, the stock. The child helpers signal
 * failure by throwing, and Criar's catch turns that into a failed Retorno. ObterListaApontamento
 * reads one order's reports with a status taken from whichever child table has a row.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApontamentoOM : MapeadorCRUD<ApontamentoOM>
    {
        public MapeadorApontamentoOM()
        {
            Tabela = "tb_chf_apontamento_om";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ApontamentoOM objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            campos.Append("fk_ordemmanutencao, fk_funcionario, data_criacao, data_apontamento, hora_apontamento, observacao, numero ");
            // OrdemProducao holds the maintenance-order key here and fills fk_ordemmanutencao.
            // Text fields are quoted, with single quotes doubled, so an observation such as d'agua
            // is stored as d''agua.
            valores.Append(objeto.OrdemProducao.ToString() + ", ");
            valores.Append(objeto.Responsavel.ToString() + ", ");
            valores.Append("'" + objeto.DataCriacao.ToString("yyyy-MM-dd") + "', ");
            valores.Append("'" + objeto.DataApontamento.ToString("yyyy-MM-dd") + "', ");
            // HoraApontamento is written inside quotes using its default ToString text, with no
            // format string.
            valores.Append("'" + objeto.HoraApontamento.ToString() + "', ");
            valores.Append("'" + objeto.Observacao.ToString().Replace("'", "''") + "', ");
            valores.Append("'" + objeto.Numero.ToString().Replace("'", "''") + "'");
            try
            {
                ret = CriarRegistro(campos.ToString(), valores.ToString());
                if (!ret.Status)
                    ret.Mensagem = "Não foi possível salvar o apontamento! Motivo: " + ret.Mensagem;
                else
                {
                    ret.Mensagem = "Apontamento salvo!";
                    objeto.Codigo = ret.CodigoRegistro;
                    // The child record runs only after the header exists, because it needs the new
                    // key. A child failure is returned as a failure, though the header stays saved.
                    switch (objeto.TipoApontamento)
                    {
                        // Any other report type creates no child record, so the header is the only
                        // row saved.
                        case ETipoApontamento.OrdemManutencao:
                            ManterVinculoApontamentoManutencao(objeto);
                            break;
                        case ETipoApontamento.ApontamentoProdutoConsumo:
                            ManterVinculoApontamentoProdutoConsumo(objeto);
                            break;
                    }
                    ret.CodigoRegistro = objeto.Codigo;
                }
                return ret;
            }
            catch (System.Exception ex)
            {
                ret.Mensagem = ex.Message;
                ret.Status = false;
                return ret;
            }
        }

        protected override ApontamentoOM PreencherDominioProblema(ICursor cursor)
        {
            var protoApontamento = new ApontamentoOM();
            // Expects columns named codigo, fk_ordemproducao and nome, so the query feeding this
            // cursor must alias the key and supply the employee's name. hora_apontamento is read
            // as a date, and only its time of day is kept.
            protoApontamento.Codigo = cursor.ObtenhaLongo("codigo");
            protoApontamento.OrdemProducao = cursor.ObtenhaLongo("fk_ordemproducao");
            protoApontamento.Numero = cursor.ObtenhaString("numero");
            protoApontamento.DataCriacao = cursor.ObtenhaData("data_criacao");
            protoApontamento.DataApontamento = cursor.ObtenhaData("data_apontamento");
            protoApontamento.HoraApontamento = cursor.ObtenhaData("hora_apontamento").TimeOfDay;
            protoApontamento.Responsavel = cursor.ObtenhaLongo("fk_funcionario");
            protoApontamento.NomeResponsavel = cursor.ObtenhaString("nome");
            protoApontamento.Observacao = cursor.ObtenhaString("observacao");
            return protoApontamento;
        }

        private void ManterVinculoApontamentoManutencao(ApontamentoOM objeto)
        {
            // The child row is linked to the header by copying the new header key into
            // CodigoVinculo before it is saved.
            var entidade = new MapeadorApontamentoManutencao(); 
            var apontamento = objeto.ApontamentoManutencao;
            apontamento.CodigoVinculo = objeto.Codigo;
            var ret = entidade.Criar(apontamento);
            if (ret.Status)
            {
                var mapeadorOrdemManutencao = new MapeadorOrdemManutencao();
                // The order's status is set from the child report's status only after the child
                // row is saved. A failure in either step throws with that step's message.
                ret = mapeadorOrdemManutencao.AtualizarStatusOrdemManutencao(apontamento.Status, objeto.OrdemProducao);
            }
            if (!ret.Status)
                throw new System.Exception(ret.Mensagem);
        }

        private void ManterVinculoApontamentoProdutoConsumo(ApontamentoOM objeto)
        {
            var entidade = new MapeadorApontamentoProdutoConsumo();
            var apontamento = objeto.ApontamentoProdutoConsumo;
            apontamento.CodigoVinculo = objeto.Codigo;
            var ret = entidade.Criar(apontamento);
            if (ret.Status)
            {
              // The consumed item on the order is marked Produzido first, and stock is touched
              // only if that succeeds.
              ret=  new MapeadorOrdemManutencao().AtualizarStatusItemManutencao(EStatus.Produzido, objeto.OrdemProducao, apontamento.CodigoVinculoConsumo);
                if (ret.Status)
                {
                    // Only an approved report adds its Quantidade to the product's stock with the
                    // "+" operation. Other statuses leave stock unchanged and keep the success
                    // result from the item update.
                    if (apontamento.Status == EStatus.Aprovado)
                    {
                        ret = new GalraRex.FachadaPersistencia.Mapeadores.Estoque.MapeadorEstoque().AtualizarQuantidadeEstoque(
                            GalraRex.PrototipoCriador.Interfaces.Fachada.Estoque.ECampoEstoque.Quantidade,
                            decimal.Parse(apontamento.Quantidade.ToString()), "+", apontamento.Produto.Codigo, true, "Indústria: Apontamento Produto Acabado",
                            apontamento.Codigo.ToString());
                    }
                }
            }
            if (!ret.Status)
                throw new System.Exception(ret.Mensagem);
        }

        public List<ApontamentoOM> ObterListaApontamento(long codigoOM)
        {
            StringBuilder sql = new StringBuilder();
            List<ApontamentoOM> lista = new List<ApontamentoOM>();
            sql.Append("SELECT numero, data_apontamento, hora_apontamento, ");
            // Status comes from the product-consumption child if one exists, otherwise from the
            // maintenance child, and otherwise is -1. A report with neither child is therefore
            // listed with status -1.
            sql.Append(" case when aptp.fk_apontamento is not null then aptp.status_operacao ");
            sql.Append(" when aptm.fk_apontamento is not null then aptm.status_operacao ");
            sql.Append(" when aptp.fk_apontamento is not null then aptp.status_operacao ");
            sql.Append(" else '-1' end as status ");
            sql.Append(" FROM tb_chf_apontamento_om apt ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_produto_consumo aptp ON apt.pk_id = aptp.fk_apontamento ");
            sql.Append(" LEFT JOIN tb_chf_apontamento_manutencao aptm ON apt.pk_id = aptm.fk_apontamento ");
            sql.Append(" WHERE fk_ordemmanutencao = " + codigoOM.ToString());
            // Newest reports come first, ordered by descending key.
            sql.Append(" ORDER BY apt.pk_id DESC "); 
            // Query errors are not caught in this method and reach the caller.
            ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
            while (cursor.Proximo())
            {
                // Only number, date, time and status are filled; all other fields keep their
                // defaults.
                ApontamentoOM om = new ApontamentoOM();
                om.Numero = cursor.ObtenhaString("numero");
                om.DataApontamento = cursor.ObtenhaData("data_apontamento");
                om.HoraApontamento = cursor.ObtenhaData("hora_apontamento").TimeOfDay;
                om.Status = cursor.ObtenhaInteiro("status");
                lista.Add(om);
            }
            return lista;
        }

    }
}
