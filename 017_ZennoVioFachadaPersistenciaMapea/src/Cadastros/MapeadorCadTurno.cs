/*
 * Persists work shifts in tb_pcp_turno together with their per-weekday hour rows in
 * tb_pcp_turno_carga_horaria. Criar and Editar write the shift row first and then each hour row.
 * The private hour writers temporarily retarget the inherited Tabela field, so the order of calls
 * matters. Reading a shift through PreencherDominioProblema issues one more query for its hour
 * rows, and Exclur removes those rows before the shift itself.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Entidades;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Cadastros
{
    public class MapeadorCadTurno : MapeadorCRUD<Turno>
    {

        public MapeadorCadTurno()
        {
            Tabela = "tb_pcp_turno";
            CampoIdentificador = "pk_id";
        }


        public override Retorno Criar(Turno objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // These columns match the two values below: the quoted name, then the unquoted numeric
            // surcharge.
            campos.Append("nome, adicional_custo ");

            valores.Append("'" + objeto.Nome?.Replace("'", "''") + "', ");
            // The decimal is formatted with the current culture, so a comma separator is swapped
            // for a dot to form an SQL number: 2,5 becomes 2.5.
            valores.Append(objeto.AdicionalCusto.ToString().Replace(",", "."));            

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());

                // If the shift row is not written, no hour rows are attempted.
                if (!retorno.Status)
                {
                    retorno.Mensagem = "Não foi possível salvar o cadastro!";
                    return retorno;
                }

                retorno.Mensagem = "Cadastro salvo!";

                // The new shift key from CriarRegistro is stored on the object so that each hour
                // row receives it as fk_turno.
                objeto.Codigo = retorno.CodigoRegistro;

                // Each row is edited when it already has a code and inserted otherwise. The loop
                // stops at the first row that fails, so its result is the one returned.
                foreach (var item in objeto.CargaHoraria)
                {
                    if (item.Codigo > 0)
                        retorno = EditarCargaHoraria(item, objeto.Codigo);
                    else
                        retorno = CriarCargaHoraria(item, objeto.Codigo);
                    if (!retorno.Status)
                        break;
                }

                // The result's code is set to the shift, not to the last hour row written.
                retorno.CodigoRegistro = objeto.Codigo;

                return retorno;
            }
            catch (Exception ex)
            {
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }

        public override Retorno Editar(Turno objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();

            campos.Append("nome =  '" + objeto.Nome?.Replace("'", "''") + "', ");
            // The surcharge gets the same comma-to-dot conversion as in Criar.
            campos.Append("adicional_custo = " + objeto.AdicionalCusto.ToString().Replace(",", "."));            

            try
            {
                // Updates the shift row chosen by objeto.Codigo. Tabela is tb_pcp_turno at this
                // point because the hour writers reset it when they finish.
                retorno = EditarRegistro(campos.ToString(), objeto.Codigo);

                if (!retorno.Status)
                {
                    retorno.Mensagem = "Não foi possível alterar o cadastro!";
                    return retorno;
                }

                retorno.Mensagem = "Cadastro alterado!";

                // Rows removed from the list are not deleted from the table; only the rows present
                // are inserted or updated, and the loop stops at the first row that fails.
                foreach (var item in objeto.CargaHoraria)
                {
                    if (item.Codigo > 0)
                        retorno = EditarCargaHoraria(item, objeto.Codigo);
                    else
                        retorno = CriarCargaHoraria(item, objeto.Codigo);
                    if (!retorno.Status)
                        break;
                }

                retorno.CodigoRegistro = objeto.Codigo;

                return retorno;
            }
            catch (Exception e)
            {
                // Any exception, including one raised while writing an hour row, yields a failed
                // Retorno that carries only the exception text.
                return new Retorno(false, e.Message);
            }
        }

        /// <summary>
        /// Calls ObterCargaHoraria while this cursor is still on the current row, so each shift
        /// read costs one extra query for its hour rows.
        /// </summary>
        protected override Turno PreencherDominioProblema(SabreFramework.Persistencia.Interfaces.ICursor cursor)
        {
            return new Turno
            {
                Codigo = cursor.ObtenhaLongo("pk_id"),
                Nome = cursor.ObtenhaString("nome"),                
                AdicionalCusto = cursor.ObtenhaDecimal("adicional_custo"),
                CargaHoraria = ObterCargaHoraria(cursor.ObtenhaLongo("pk_id"))
            };
        }


        /// <summary>
        /// Hour rows for the shift are deleted first so that no row in the hours table still points
        /// at it. The DELETE result is not consulted, and the message reflects only the outcome of
        /// DestruirRegistro.
        /// </summary>
        public Retorno Exclur(long codigo)
        {
            Retorno retorno = new Retorno();

            var excluirCargaHoraria = base.ObtenhaComando("DELETE FROM tb_pcp_turno_carga_horaria WHERE fk_turno = " + codigo.ToString()).Execute();

            retorno = DestruirRegistro(codigo);
            if (retorno.Status)
                retorno.Mensagem = "Cadastro excluido!";
            else
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;

            return retorno;

        }

        private Retorno CriarCargaHoraria(TurnoCargaHoraria carga, long codigoTurno)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // Switches the shared table and key fields to the hours table; the table is reset to
            // tb_pcp_turno once the row has been written, as EditarCargaHoraria also does.
            base.Tabela = "tb_pcp_turno_carga_horaria";
            base.CampoIdentificador = "pk_id";

            campos.Append("fk_turno, hora_entrada_inicio, hora_saida_intervalo, hora_entrada_intervalo, hora_saida_final, dia_semana ");


            valores.Clear();

            // Values follow the column order above: the shift key, four quoted times of day, then
            // the unquoted weekday number.
            valores.Append(codigoTurno.ToString() + ", ");
            // TimeSpan.ToString without a format gives the culture-independent hh:mm:ss form, such
            // as 07:30:00, which is sent quoted.
            valores.Append("'" + carga.HoraEntradaInicio.ToString() + "', ");
            valores.Append("'" + carga.HoraSaidaIntervalo.ToString() + "', ");
            valores.Append("'" + carga.HoraEntradaIntervalo.ToString() + "', ");
            valores.Append("'" + carga.HoraSaidaFinal.ToString() + "', ");
            valores.Append(carga.DiaSemana);

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro da carga horária!";
                else
                    retorno.Mensagem = "Cadastro salvo!";
            }
            catch (Exception e)
            {
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }
            finally
            {
                // This reset sits in finally so the table is restored even when CriarRegistro
                // throws; without it, the next shift-level call would write to the hours table.
                // CampoIdentificador stays at pk_id, which is also the shift table's key.
                base.Tabela = "tb_pcp_turno";
            }

            return retorno;
        }
        /// <summary>
        /// Updates one existing hour row, chosen by carga.Codigo, with its four times and its
        /// weekday.
        /// </summary>
        private Retorno EditarCargaHoraria(TurnoCargaHoraria carga, long codigoTurno)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();

            base.Tabela = "tb_pcp_turno_carga_horaria";
            base.CampoIdentificador = "pk_id";

            campos.Clear();

            campos.Append(" hora_entrada_inicio = '" + carga.HoraEntradaInicio.ToString() + "', ");
            campos.Append("hora_saida_intervalo = '" + carga.HoraSaidaIntervalo.ToString() + "', ");
            campos.Append("hora_entrada_intervalo = '" + carga.HoraEntradaIntervalo.ToString() + "', ");
            campos.Append("hora_saida_final = '" + carga.HoraSaidaFinal.ToString() + "', ");
            campos.Append("dia_semana = " + carga.DiaSemana.ToString());

            try
            {
                retorno = EditarRegistro(campos.ToString(), carga.Codigo);

                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível alterar o cadastro da carga horária!";
                else
                    retorno.Mensagem = "Cadastro alterado!";
            }
            catch (Exception e)
            {
                return new Retorno(false, e.Message);
            }
            finally
            {
                base.Tabela = "tb_pcp_turno";
            }

            return retorno;
        }

        /// <summary>
        /// Returns the shift's hour rows ordered by weekday, or an empty list when there are none.
        /// Each time column is read as a date, and only its time of day is kept.
        /// </summary>
        public List<TurnoCargaHoraria> ObterCargaHoraria(long codigoTurno)
        {
            var lista = new List<TurnoCargaHoraria>();
            var sql = new StringBuilder();

            sql.Append(" SELECT pk_id, fk_turno, hora_entrada_inicio, hora_saida_intervalo, ");
            sql.Append(" hora_entrada_intervalo, hora_saida_final, dia_semana ");
            sql.Append(" FROM public.tb_pcp_turno_carga_horaria ");
            sql.Append(" WHERE fk_turno = " + codigoTurno.ToString());
            sql.Append(" ORDER BY dia_semana ASC ");

            var cursor = base.ObtenhaComando(sql.ToString()).ObtenhaCursor();
            // ExisteProximo does not advance the cursor, so the while loop still starts at the
            // first row.
            if (cursor.ExisteProximo())
            {
                while (cursor.Proximo())
                {
                    lista.Add(new TurnoCargaHoraria()
                    {
                        Codigo = cursor.ObtenhaLongo("pk_id"),
                        DiaSemana = cursor.ObtenhaInteiro("dia_semana"),
                        HoraEntradaInicio = cursor.ObtenhaData("hora_entrada_inicio").TimeOfDay,
                        HoraSaidaIntervalo = cursor.ObtenhaData("hora_saida_intervalo").TimeOfDay,
                        HoraEntradaIntervalo = cursor.ObtenhaData("hora_entrada_Intervalo").TimeOfDay,
                        HoraSaidaFinal = cursor.ObtenhaData("hora_saida_final").TimeOfDay
                    });
                }
            }

            return lista;
        }
    }
}
