/*
 * Saves the records that tie a production report to a process control in
 * tb_chf_apontamento_controle, through the inherited CriarRegistro and EditarRegistro. It also
 * checks whether a control has already been recorded for a production order by joining control
 * rows to their reports.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using System;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApontamentoControle : MapeadorCRUD<ApontamentoControle>
    {
        public MapeadorApontamentoControle()
        {
            Tabela = "tb_chf_apontamento_controle";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ApontamentoControle objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            campos.Append("fk_apontamento, fk_controle, status_operacao, valor, checagem ");
            // The five values follow the column order above: report key, control key, status,
            // value and check.
            valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            valores.Append(objeto.CodigoViculoControle.ToString() + ",");
            valores.Append(objeto.Status.ToString() + ", ");
            // A decimal comma in Valor's text is swapped for a point so that it reads as a SQL
            // number, e.g. 12,5 becomes 12.5. A decimal's default text has no group separator that
            // could break this.
            valores.Append(objeto.Valor.ToString().Replace(",", ".") + ", ");
            valores.Append(objeto.Checagem);
            try
            {
                ret = CriarRegistro(campos.ToString(), valores.ToString());
                if (!ret.Status)
                    ret.Mensagem = "Não foi possível salvar o Registro! Motivo: " + ret.Mensagem;
                else
                {
                    ret.Mensagem = "Registro salvo!";
                    // The new key is copied onto the object, so a caller holding it can link later
                    // records to this row.
                    objeto.Codigo = ret.CodigoRegistro;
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

        public override Retorno Editar(ApontamentoControle objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder campos = new StringBuilder();
            // Only status_operacao is changed, and the row is found by objeto.Codigo.
            campos.Append("status_operacao = " + objeto.Status.ToString() + ", ");
            try
            {
                ret = EditarRegistro(campos.ToString(), objeto.Codigo);
                if (!ret.Status)
                    ret.Mensagem = "Não foi possível o registro! " + ret.Mensagem;
                else
                    ret.Mensagem = "Registro Alterado!";
                return ret;
            }
            catch (System.Exception ex)
            {
                ret.Mensagem = ex.Message;
                ret.Status = false;
                return ret;
            }
        }

        public Retorno ValidarApontamentoParaControleInicialObrigatorio(ProcessoControle controle, long codigoOrdem)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendLine("SELECT ac.pk_id, ac.fk_apontamento, ac.fk_controle, ac.status_operacao, ac.valor, ac.checagem ");
            sql.AppendLine(" FROM public.tb_chf_apontamento_controle ac");
            sql.AppendLine(" INNER JOIN tb_chf_apontamento a ON a.pk_id = ac.fk_apontamento ");
            // Control rows carry only the report key, so the join to tb_chf_apontamento is what
            // allows filtering by production order.
            sql.AppendLine(" WHERE a.fk_ordemproducao = " + codigoOrdem.ToString() + " AND ac.fk_controle = " + controle.Codigo.ToString());
            try
            {
                ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
                // Only whether the first Proximo call finds a row is passed to Retorno; the row's
                // columns are never read. Any query error becomes a failed Retorno with the
                // exception message.
                return new Retorno(cursor.Proximo());
            }
            catch (Exception ex)
            {
                return new Retorno { Status = false, Mensagem = ex.Message };
            }
        }
    }
}
