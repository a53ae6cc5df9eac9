/*
 * Stores and reads shift entry records in tb_chf_turno as LancamentoTurno objects. Criar turns an
 * entry into a column list and a matching list of literal values, hands both to the inherited
 * CriarRegistro, and then rewrites the returned message. Editing is refused. ObterTurno selects
 * entries by key, joined to tb_pcp_turno for the shift name. It maps each row through
 * PreencherDominioProblema, which also loads the entry's operators through MapeadorTurnoOperador,
 * so every mapped row costs one more query.
 */
using System;
using System.Text;
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorLancamentoTurno : MapeadorCRUD<LancamentoTurno>
    {
        public MapeadorLancamentoTurno()
        {
            Tabela = "tb_chf_turno";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(LancamentoTurno objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder strCampos = new StringBuilder();
            StringBuilder strValores = new StringBuilder();

            // The column order here must match the order of the values appended below, with one
            // value per column; DataCriacao fills the data column.
            strCampos.Append("fk_turno, data, hora_entrada, hora_saida_intervalo, hora_retorno_intervalo, hora_saida");

            strValores.Append(objeto.CodigoTurno.ToString() + ", ");
            strValores.Append("'" + objeto.DataCriacao.ToString("yyyy-MM-dd") + "', ");
            // TimeSpan.ToString() uses the invariant constant format, so eight and a half hours is
            // written as '08:30:00' whatever the current culture.
            strValores.Append("'" + objeto.HoraEntrada.ToString() + "', ");
            strValores.Append("'" + objeto.HoraSaidaIntervalo.ToString() + "', ");
            strValores.Append("'" + objeto.HoraRetornoIntervalo.ToString() + "', ");
            strValores.Append("'" + objeto.HoraSaida.ToString() + "'");

            try
            {
                retorno = CriarRegistro(strCampos.ToString(), strValores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o Lançamento! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Lançamento salvo!";
                }

                return retorno;
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown; the caller receives a failed Retorno carrying only
                // the exception message, without the prefix used above.
                retorno.Mensagem = ex.Message;
                retorno.Status = false;

                return retorno;
            }
        }

        public override Retorno Editar(LancamentoTurno objeto)
        {
            // Shift entries can only be created; calling Editar throws instead of returning a
            // failed Retorno.
            throw new NotSupportedException();
        }

        protected override LancamentoTurno PreencherDominioProblema(ICursor cursor)
        {
            LancamentoTurno lancaTurno = new LancamentoTurno();

            lancaTurno.Codigo = cursor.ObtenhaLongo("pk_id");
            lancaTurno.CodigoTurno = cursor.ObtenhaLongo("fk_turno");
            // nome belongs to the joined tb_pcp_turno, so the cursor must come from a query that
            // selects it, as ObterTurno does.
            lancaTurno.NomeTurno = cursor.ObtenhaString("nome");
            lancaTurno.DataCriacao = cursor.ObtenhaData("data");
            // The column is read as a date-time and its time of day is taken directly as a
            // TimeSpan, so the value does not depend on the current culture's time format.
            lancaTurno.HoraEntrada = cursor.ObtenhaData("hora_entrada").TimeOfDay;
            lancaTurno.HoraSaidaIntervalo = cursor.ObtenhaData("hora_saida_intervalo").TimeOfDay;
            lancaTurno.HoraRetornoIntervalo = cursor.ObtenhaData("hora_retorno_intervalo").TimeOfDay;
            lancaTurno.HoraSaida = cursor.ObtenhaData("hora_saida").TimeOfDay;

            MapeadorTurnoOperador mapTurnoOpe = new MapeadorTurnoOperador();
            // The operator list is keyed on this entry's own pk_id, not on fk_turno.
            lancaTurno.TurnoOperador = mapTurnoOpe.ObterListaTurnoOperador(cursor.ObtenhaLongo("pk_id"));

            return lancaTurno;
        }

        public LancamentoTurno ObterTurno(long codigo)
        {
            StringBuilder strSql = new StringBuilder();
            LancamentoTurno lancaTurno = new LancamentoTurno();

            strSql.AppendLine("SELECT t.*, nome  FROM tb_chf_turno t ");
            strSql.AppendLine("LEFT JOIN tb_pcp_turno tt ON tt.pk_id = t.fk_turno ");
            // codigo is a long, so only digits reach the SQL text.
            strSql.AppendLine(" WHERE t.pk_id = " + codigo.ToString());

            try
            {
                ICursor cursor = ObtenhaComando(strSql.ToString()).ObtenhaCursor();

                // If no row matches, the empty LancamentoTurno created above is returned; if
                // several rows came back, the last one read would be kept.
                while (cursor.Proximo())
                    lancaTurno = PreencherDominioProblema(cursor);
            }
            catch
            {
                throw;
            }

            return lancaTurno;
        }
    }
}
