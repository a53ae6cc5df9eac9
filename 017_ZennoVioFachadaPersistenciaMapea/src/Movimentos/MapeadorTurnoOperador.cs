/*
 * Maps operator shift records to and from the tb_chf_turno_operador table on top of the
 * MapeadorCRUD base, assembling SQL column and value text by string concatenation. Create and edit
 * each write the shift row first and, only when that succeeds, copy the shift's id onto its
 * attached Apontamento and insert it through MapeadorApontamentoTurno. Editing writes a single
 * time column, chosen by the current status, plus the status itself. Both queries join the
 * operator table to bring in the operator's name and rebuild each object through
 * PreencherDominioProblema.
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
    public class MapeadorTurnoOperador: MapeadorCRUD<TurnoOperador>
    {
        public MapeadorTurnoOperador()
        {
            // Table and key column handed to the MapeadorCRUD base.
            Tabela = "tb_chf_turno_operador";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(TurnoOperador objeto)
        {
            var Ret = new Retorno();
            var Campos = new StringBuilder();
            var Valores = new StringBuilder();
            // Column order must match the order of the values appended below: ids and status go in
            // as bare numbers, while times are quoted TimeSpan text, e.g. 8h30 becomes '08:30:00'.
            Campos.Append("fk_chf_turno, fk_operador, hora_entrada, hora_saida_intervalo, hora_retorno_intervalo, hora_saida, status");
            Valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            Valores.Append(objeto.CodigoOperador.ToString() + ", ");
            Valores.Append("'" + objeto.HoraEntrada.ToString() + "', ");
            Valores.Append("'" + objeto.HoraSaidaIntervalo.ToString() + "', ");
            Valores.Append("'" + objeto.HoraRetornoIntervalo.ToString() + "', ");
            Valores.Append("'" + objeto.HoraSaida.ToString() + "', ");
            Valores.Append((int)objeto.Status);
            try
            {
                Ret = CriarRegistro(Campos.ToString(), Valores.ToString());
                if(!Ret.Status)
                    Ret.Mensagem = "Não foi possível salvar o Lançamento! Motivo: " + Ret.Mensagem;
                else
                {
                    Ret.Mensagem = "Lançamento salvo!";
                    // The new row id must be on the shift before the apontamento is linked to it
                    // and inserted.
                    objeto.Codigo = Ret.CodigoRegistro;
                    objeto.Apontamento.CodigoVinculo = objeto.Codigo;
                    // Throws if the apontamento insert fails; the catch below turns that into a
                    // failed Retorno carrying the exception message.
                    LancarApontamentoOperador(objeto);
                 }
                return Ret; 
            }
            catch(Exception e)
            {                
                Ret.Mensagem = e.Message;
                Ret.Status = false;
                return Ret;
            }
        }

        public override Retorno Editar(TurnoOperador objeto)
        {
            var Ret = new Retorno();
            var Campos = new StringBuilder();
            // Only the time matching the status is written, e.g. HorarioSaida with 17:00 yields
            // "hora_saida = '17:00:00'" followed by the status line; any other status, including
            // the entry one, updates hora_entrada.
            switch (objeto.Status)
            {
                case EStatusTurno.HorarioRetornoIntervalo:
                    Campos.AppendLine("hora_retorno_intervalo = '" + objeto.HoraRetornoIntervalo.ToString() + "' ");
                    break;
                case EStatusTurno.HorarioSaidaIntervalo:
                    Campos.AppendLine("hora_saida_intervalo = '" + objeto.HoraSaidaIntervalo.ToString() + "' ");
                    break;
                case EStatusTurno.HorarioSaida:
                    Campos.AppendLine("hora_saida = '" + objeto.HoraSaida.ToString() + "' ");
                    break;
                default:
                    Campos.AppendLine("hora_entrada = '" + objeto.HoraEntrada.ToString() + "' ");
                    break;
            }

            // Leading comma joins the status assignment to the single time assignment chosen
            // above.
            Campos.Append(", status = " + ((int)objeto.Status).ToString());
            try
            {
                Ret = EditarRegistro(Campos.ToString(), objeto.Codigo);
                if (!Ret.Status)
                    Ret.Mensagem = "Não foi possível Alterar o registro! " + Ret.Mensagem;
                else
                {
                    Ret.Mensagem = "Movimento Alterado!";
                    // Edit reuses the existing id as the link and inserts a new apontamento for
                    // this change.
                    objeto.Apontamento.CodigoVinculo = objeto.Codigo;
                    LancarApontamentoOperador(objeto);
                }
                return Ret;
            }
            catch (Exception e)
            {
                Ret.Status = false;
                Ret.Mensagem = e.Message;
                return Ret;
            }
        }

        /// <summary>
        /// Expects a cursor that also carries the joined operator "nome" column, as both queries
        /// below provide. Times are read as dates and reduced to time of day; CodigoVinculo, Status
        /// and Apontamento are not filled here.
        /// </summary>
        protected override TurnoOperador PreencherDominioProblema(ICursor cursor)
        {
            var obj = new TurnoOperador();
            obj.Codigo = cursor.ObtenhaLongo("pk_id");
            obj.CodigoOperador = cursor.ObtenhaLongo("fk_operador");
            obj.NomeOperador = cursor.ObtenhaString("nome");
            obj.HoraEntrada = cursor.ObtenhaData("hora_entrada").TimeOfDay;
            obj.HoraSaidaIntervalo = cursor.ObtenhaData("hora_saida_intervalo").TimeOfDay;
            obj.HoraRetornoIntervalo = cursor.ObtenhaData("hora_retorno_intervalo").TimeOfDay;
            obj.HoraSaida = cursor.ObtenhaData("hora_saida").TimeOfDay;
            
            return obj;
        }


        #region <Gerar Apontamento>
        /// <summary>
        /// Inserts the apontamento already attached to the shift and signals failure by throwing
        /// instead of returning a Retorno.
        /// </summary>
        public void LancarApontamentoOperador(TurnoOperador turno)
        {
            var apontamento = turno.Apontamento;
            var Ret = new MapeadorApontamentoTurno().Criar(apontamento);
            if (!Ret.Status)
                throw new Exception(Ret.Mensagem);
        }
        #endregion

        #region <Consultas>
        /// <summary>
        /// LEFT JOIN keeps shift rows even when no operator row matches; an empty list comes back
        /// when the turno has no operators.
        /// </summary>
        public List<TurnoOperador> ObterListaTurnoOperador(long codigoTurno)
        {
            var Script = new StringBuilder();
            var Lista = new List<TurnoOperador>();

            Script.AppendLine("SELECT top.*, nome FROM tb_chf_turno_operador top ");
            Script.AppendLine("LEFT JOIN tb_pcp_operador op ON top.fk_operador = op.pk_id ");
            Script.AppendLine(" WHERE fk_chf_turno =  " + codigoTurno.ToString());
            

            try
            {
                var Cursor = ObtenhaComando(Script.ToString()).ObtenhaCursor();
                while (Cursor.Proximo())
                    Lista.Add(PreencherDominioProblema(Cursor));
            }
            catch
            {
                // Rethrows unchanged, so query errors reach the caller.
                throw;
            }
            return Lista;
        }
        /// <summary>
        /// If several rows were returned, the last one read wins; with none, a freshly constructed
        /// TurnoOperador is returned rather than null.
        /// </summary>
        public TurnoOperador ObterOperador(long Codigo)
        {
            var Script = new StringBuilder();
            var Op = new TurnoOperador();

            Script.AppendLine("SELECT top.*, nome FROM tb_chf_turno_operador top ");
            Script.AppendLine("LEFT JOIN tb_pcp_operador op ON top.fk_operador = op.pk_id ");
            Script.AppendLine(" WHERE top.pk_id =  " + Codigo.ToString());
           

            try
            {
                var Cursor = ObtenhaComando(Script.ToString()).ObtenhaCursor();
                while (Cursor.Proximo())
                    Op = PreencherDominioProblema(Cursor);
            }
            catch
            {
                throw;
            }
            return Op;
        }
        #endregion

    }
}
