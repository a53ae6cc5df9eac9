/*
 * Stores shift activities in tb_chf_turno_atividade through the MapeadorCRUD base; the constructor
 * sets Tabela and CampoIdentificador, which the inherited CriarRegistro and EditarRegistro use. An
 * activity is linked to a machine or to a work station through a separate link table chosen by
 * TipoAtividade. Reads join both link tables so that PreencherDominioProblema can pick the
 * matching columns. After a successful create or edit, the activity's Apontamento is tagged with
 * the activity code and recorded by a new MapeadorApontamentoTurnoAtividade. Query errors become
 * failed Retorno values or empty or partial results.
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
    public class MapeadorTurnoAtividade : MapeadorCRUD<TurnoAtividade>
    {
        public MapeadorTurnoAtividade()
        {
            Tabela = "tb_chf_turno_atividade";
            CampoIdentificador = "pk_id";
        }

        /// <summary>
        /// Inserts the row, then on success copies the new key (CodigoRegistro) into Codigo and
        /// into Apontamento.CodigoVinculo. It then creates the machine or work-station link for
        /// CodigoAtividade and records the Apontamento. Ret carries only the outcome of the main
        /// insert.
        /// </summary>
        public override Retorno Criar(TurnoAtividade objeto)
        {
            var Ret = new Retorno();
            var Campos = new StringBuilder();
            var Valores = new StringBuilder();
            Campos.Append("fk_turno_operador, tipo_componente, horario_inicial, horario_final, status");
            Valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            Valores.Append(((int)objeto.TipoAtividade).ToString() + ", ");
            // Times are written as TimeSpan text inside quotes, for example '08:30:00', for the
            // database to convert.
            Valores.Append("'" + objeto.HoraInicio.ToString() + "', ");
            Valores.Append("'" + objeto.HoraFinal.ToString() + "', ");
            Valores.Append((int)objeto.Status);
            try
            {
                Ret = CriarRegistro(Campos.ToString(), Valores.ToString());
                if(!Ret.Status)
                    Ret.Mensagem = "Não foi possível salvar o Lançamento! Motivo: " + Ret.Mensagem;
                else
                {
                    Ret.Mensagem = "Lançamento salvo!";
                    objeto.Codigo = Ret.CodigoRegistro; 
                    objeto.Apontamento.CodigoVinculo = objeto.Codigo;
                    // Other component types get no link row, so later reads leave their
                    // CodigoAtividade and NomeAtividade unset.
                    switch (objeto.TipoAtividade)
                    {
                        case ETipoComponente.Maquina:
                            ManterVinculoAtividadeMaquina(objeto.Codigo, objeto.CodigoAtividade);
                            break;
                        case ETipoComponente.CentroTrabalho:
                            ManterVinculoAtividadeCentroTrabalho(objeto.Codigo, objeto.CodigoAtividade);
                            break;
                    }
                     
                    LancarApontamentoAtividade(objeto);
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

        /// <summary>
        /// Builds the SET text from Status. Iniciado rewrites only horario_inicial; Concluido
        /// writes horario_final and the status code. Any other status leaves the SET text empty
        /// when it is passed to EditarRegistro.
        /// </summary>
        public override Retorno Editar(TurnoAtividade objeto)
        {
            var Ret = new Retorno();
            var Campos = new StringBuilder();
            switch (objeto.Status)
            {
                case EStatusComponente.Iniciado:
                    Campos.AppendLine("horario_inicial = '" + objeto.HoraInicio.ToString() + "' ");
                    break;
                case EStatusComponente.Concluido:
                    // The trailing comma joins this assignment to the status assignment appended
                    // on the next line.
                    Campos.AppendLine("horario_final = '" + objeto.HoraFinal.ToString() + "', ");
                    Campos.Append("status = " + ((int)objeto.Status).ToString());
                    break;
            }
         
            try
            {
                Ret = EditarRegistro(Campos.ToString(), objeto.Codigo);
                if(!Ret.Status)
                    Ret.Mensagem = "Não foi possível Alterar o registro! " + Ret.Mensagem;
                else
                {
                    Ret.Mensagem = "Movimento Alterado!";
                    // Editing leaves the machine or work-station link as it is; only the
                    // Apontamento is recorded again under the existing code.
                    objeto.Apontamento.CodigoVinculo = objeto.Codigo;
                    LancarApontamentoAtividade(objeto);
                }
                return Ret; 
            }
            catch(Exception e)
            {                
                Ret.Status = false;
                Ret.Mensagem = e.Message;
                return Ret;
            }
        }

        /// <summary>
        /// Expects a row from the joined queries below, which supply fk_maquina, nomemaquina,
        /// fk_estacaotrabalho and nomeestacao next to the activity columns. The times keep only the
        /// time-of-day part of the stored values.
        /// </summary>
        protected override TurnoAtividade PreencherDominioProblema(ICursor cursor)
        {
            var obj = new TurnoAtividade();
            obj.Codigo = cursor.ObtenhaLongo("pk_id");
            obj.CodigoVinculo = cursor.ObtenhaLongo("fk_turno_operador");
            obj.TipoAtividade = (ETipoComponente)cursor.ObtenhaInteiro("tipo_componente");
            obj.HoraInicio = cursor.ObtenhaData("horario_inicial").TimeOfDay;
            obj.HoraFinal = cursor.ObtenhaData("horario_final").TimeOfDay;
            
            obj.Status = (EStatusComponente)cursor.ObtenhaInteiro("status");

            switch (obj.TipoAtividade)
            {
                case ETipoComponente.Maquina:
                    obj.CodigoAtividade = cursor.ObtenhaLongo("fk_maquina");
                    obj.NomeAtividade = cursor.ObtenhaString("nomemaquina");
                    break;
                case ETipoComponente.CentroTrabalho:
                    obj.CodigoAtividade = cursor.ObtenhaLongo("fk_estacaotrabalho");
                    obj.NomeAtividade = cursor.ObtenhaString("nomeestacao");
                    break;
            }
            
            return obj;
        }

        /// <summary>
        /// Sets Status to whether a link row already pairs the activity with the component, using a
        /// row-value comparison. Only the two link table names map to a column. On an error, Status
        /// is false and the message is kept, which the callers treat as no link.
        /// </summary>
        private Retorno VerificarSeExisteVinculoComponente(string tabela, long codigoAtividade, long codigoComponente)
        {
            var Ret = new Retorno();

            string tipoCampo;

            switch (tabela)
            {
                case "tb_chf_turno_atividade_maquina":
                    tipoCampo = "fk_maquina";
                    break;
                case "tb_chf_turno_atividade_estacaotrabalho":
                    tipoCampo = "fk_estacaotrabalho";
                    break;
                default:
                    tipoCampo = "campo inexistente!";
                    break;
            }

            var Consulta = new StringBuilder();
            Consulta.AppendLine(" select fk_turno_atividade, " + tipoCampo + " ");
            Consulta.AppendLine(" from " + tabela + " ");
            // Example: activity 15 and machine 3 give where (fk_turno_atividade, fk_maquina) = (
            // 15, 3).
            Consulta.AppendLine(" where (fk_turno_atividade, " + tipoCampo + ") = ( " + codigoAtividade.ToString() + ", " + codigoComponente.ToString() + ")");

            try
            {
                var Cursor = ObtenhaComando(Consulta.ToString()).ObtenhaCursor();
                Ret.Status = Cursor.ExisteProximo();
                
            }
            catch(Exception e)
            {
                Ret.Status = false;
                Ret.Mensagem = e.Message;
            }

            return Ret;
        }

        /// <summary>
        /// Inserts the activity–machine link only when it is absent, so repeated calls add no
        /// duplicate. Status is true when the link already exists or when the insert affects a row.
        /// </summary>
        private Retorno ManterVinculoAtividadeMaquina(long codigoAtividade, long codigoM)
        {
            var Ret = new Retorno();
            var Scripit = new StringBuilder();

            if (!VerificarSeExisteVinculoComponente("tb_chf_turno_atividade_maquina", codigoAtividade, codigoM).Status)
            {
                Scripit.AppendLine("insert into tb_chf_turno_atividade_maquina (fk_turno_atividade, fk_maquina) ");
                Scripit.AppendLine(" values (" + codigoAtividade.ToString() + ", " + codigoM.ToString() + ") ");

                try
                {
                    var nrow = ObtenhaComando(Scripit.ToString()).Execute();
                    Ret.Status = nrow > 0;
                    Scripit.Clear();
                }
                catch (Exception e)
                {
                    Ret.Status = false;
                    Ret.Mensagem = e.Message;
                }
            }
            else
            {
                Ret.Status = true;
            }
            
            return Ret;
        }

        /// <summary>
        /// Same flow as the machine link, using the work-station link table and fk_estacaotrabalho.
        /// </summary>
        private Retorno ManterVinculoAtividadeCentroTrabalho(long codigoAtividade, long codigoCentro)
        {
            var Ret = new Retorno();
            var Scripit = new StringBuilder();

            if (!VerificarSeExisteVinculoComponente("tb_chf_turno_atividade_estacaotrabalho", codigoAtividade, codigoCentro).Status)
            {
                Scripit.AppendLine("insert into tb_chf_turno_atividade_estacaotrabalho (fk_turno_atividade, fk_estacaotrabalho) ");
                Scripit.AppendLine(" values (" + codigoAtividade.ToString() + ", " + codigoCentro.ToString() + ") ");

                try
                {
                    var nrow = ObtenhaComando(Scripit.ToString()).Execute();
                    Ret.Status = nrow > 0;
                    Scripit.Clear();
                }
                catch (Exception e)
                {
                    Ret.Status = false;
                    Ret.Mensagem = e.Message;
                }
            }
            else
            {
                Ret.Status = true;
            }
            
            return Ret;
        }
        

        #region <Gerar Apontamento>
        /// <summary>
        /// Callers must set Apontamento.CodigoVinculo first, as Criar and Editar do, so the record
        /// points at this activity.
        /// </summary>
        public void LancarApontamentoAtividade(TurnoAtividade turno)
        {
            var apontamento = turno.Apontamento;
            var Ret = new MapeadorApontamentoTurnoAtividade().Criar(apontamento);
        }
        #endregion

        #region <Consultas>
        /// <summary>
        /// Lists every activity for one value of fk_turno_operador. The left joins keep activities
        /// that have no link row; a failure midway returns the activities read so far.
        /// </summary>
        public List<TurnoAtividade> ObterAtividadePorOperador(long codigo)
        {
            var Script = new StringBuilder();
            var Lista = new List<TurnoAtividade>();

            // atv.* supplies the key, the link code, the type, the times and the status for
            // PreencherDominioProblema, and the extra columns feed its machine and work-station
            // cases.
            Script.AppendLine("SELECT atv.*, fk_maquina, mqn.nome as nomemaquina, fk_estacaotrabalho, est.nome as nomeestacao FROM tb_chf_turno_atividade atv ");
            Script.AppendLine("LEFT JOIN tb_chf_turno_atividade_maquina atm ON atv.pk_id = atm.fk_turno_atividade ");
            Script.AppendLine("LEFT JOIN tb_pcp_maquina mqn ON atm.fk_maquina = mqn.pk_id ");
            Script.AppendLine("LEFT JOIN tb_chf_turno_atividade_estacaotrabalho ate ON atv.pk_id = ate.fk_turno_atividade ");
            Script.AppendLine("LEFT JOIN tb_pcp_estacao_trabalho est ON ate.fk_estacaotrabalho = est.pk_id ");
            Script.AppendLine(" WHERE fk_turno_operador = " + codigo.ToString());

            try
            {
                var Cursor = ObtenhaComando(Script.ToString()).ObtenhaCursor();
                while (Cursor.Proximo())
                    Lista.Add(PreencherDominioProblema(Cursor));
            }
            catch
            {
                return Lista;
            }
            return Lista;
        }
        /// <summary>
        /// Returns the activity with the given key. If none matches or the query fails, a new empty
        /// TurnoAtividade is returned rather than null; if the joins yield several rows, the last
        /// one read is kept.
        /// </summary>
        public TurnoAtividade ObterAtividadePorCodigo(long codigo)
        {
            var Script = new StringBuilder();
            var Lista = new TurnoAtividade();

            Script.AppendLine("SELECT atv.*, fk_maquina, mqn.nome as nomemaquina, fk_estacaotrabalho, est.nome as nomeestacao FROM tb_chf_turno_atividade atv ");
            Script.AppendLine("LEFT JOIN tb_chf_turno_atividade_maquina atm ON atv.pk_id = atm.fk_turno_atividade ");
            Script.AppendLine("LEFT JOIN tb_pcp_maquina mqn ON atm.fk_maquina = mqn.pk_id ");
            Script.AppendLine("LEFT JOIN tb_chf_turno_atividade_estacaotrabalho ate ON atv.pk_id = ate.fk_turno_atividade ");
            Script.AppendLine("LEFT JOIN tb_pcp_estacao_trabalho est ON ate.fk_estacaotrabalho = est.pk_id ");
            Script.AppendLine(" WHERE atv.pk_id = " + codigo.ToString());
            try
            {
                var Cursor = ObtenhaComando(Script.ToString()).ObtenhaCursor();
                while (Cursor.Proximo())
                    Lista =PreencherDominioProblema(Cursor);
            }
            catch
            {
                return Lista;
            }
            return Lista;
        }
        #endregion
    }
}
