/*
 * Stores activity entries of a shift in tb_chf_apontamento_turno_atividade, reusing the
 * ApontamentoTurno domain type, and links each one to a machine or a work station. Criar inserts
 * the activity row and copies the new key into the object. It then uses TipoApontamento to choose
 * which link mapper writes the link row with that key: MapeadorApontamentoTurnoMaquina or
 * MapeadorApontamentoTurnoEstacaoTrabalho. ObterListaApontamentosPorComponente does the reverse
 * lookup by joining the matching link table, and PreencherDominioProblema rebuilds each row.
 */
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Movimentos;
using System;
using System.Collections.Generic;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApontamentoTurnoAtividade : GalraRex.FachadaPersistencia.Mapeadores.MapeadorCRUD<ApontamentoTurno>
    {
        public MapeadorApontamentoTurnoAtividade()
        {
            Tabela = "tb_chf_apontamento_turno_atividade";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ApontamentoTurno objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            // This is the same column set as in the shift mapper, and the values below are
            // appended in this order.
            campos.Append("fk_chf_turno, data_criacao, hora_apontamento, observacao, data_apontamento, numero");
            valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            valores.Append("'" + objeto.DataCriacao.ToString("yyyy-MM-dd") + "', ");
            // TimeSpan default text is used here, for example '08:30:00' for 8h30.
            valores.Append("'" + objeto.HoraApontamento.ToString() + "', ");
            // Doubled quotes stay inside the literal, and a null Observacao becomes the empty
            // literal ''.
            valores.Append("'" + objeto.Observacao?.Replace("'", "''") + "', ");
            valores.Append("'" + objeto.DataApontamento.ToString("yyyy-MM-dd") + "', ");
            valores.Append("'" + objeto.Numero?.Replace("'", "''") + "'");
            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o Lançamento! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Lançamento salvo!";
                    objeto.Codigo = retorno.CodigoRegistro;
                    // TipoApontamento 2 links a machine and 3 links a work station. Any other
                    // value inserts only the activity row and creates no link.
                    switch (objeto.TipoApontamento)
                    {
                        case 2:
                            // The link mapper writes CodigoVinculo as fk_apontamento, so it must
                            // hold the new key before the call.
                            objeto.Maquina.CodigoVinculo = objeto.Codigo;
                            ManterVinculoApontamentoMaquina(objeto);
                            break;
                        case 3:
                            objeto.Estacao.CodigoVinculo = objeto.Codigo;
                            ManterVinculoApontamentoEstacao(objeto);
                            break;
                    }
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

        protected override ApontamentoTurno PreencherDominioProblema(ICursor cursor)
        {
            ApontamentoTurno dominioProblema = new ApontamentoTurno();
            dominioProblema.Codigo = cursor.ObtenhaLongo("pk_id");
            dominioProblema.CodigoVinculo = cursor.ObtenhaLongo("fk_chf_turno");
            dominioProblema.DataCriacao = cursor.ObtenhaData("data_criacao");
            dominioProblema.DataApontamento = cursor.ObtenhaData("data_apontamento");
            dominioProblema.HoraApontamento = cursor.ObtenhaData("hora_apontamento").TimeOfDay;
            dominioProblema.Observacao = cursor.ObtenhaString("observacao");
            dominioProblema.Numero = cursor.ObtenhaString("numero");
            // The single status column, taken from whichever link table the query joined, is
            // copied into both Maquina and Estacao.
            dominioProblema.Maquina.Status = (EStatusComponente)cursor.ObtenhaInteiro("status");
            dominioProblema.Estacao.Status = (EStatusComponente)cursor.ObtenhaInteiro("status");
            return dominioProblema;
        }

        private void ManterVinculoApontamentoMaquina(ApontamentoTurno turno)
        {
            // The insert of the machine link row is handed to its own mapper, which writes to
            // tb_chf_apontamento_turno_maquina.
            ApontamentoTurnoMaquina dp = turno.Maquina;
            Retorno retorno = new MapeadorApontamentoTurnoMaquina().Criar(dp);
        }

        private void ManterVinculoApontamentoEstacao(ApontamentoTurno turno)
        {
            // The insert of the station link row is handed to its own mapper, which writes to
            // tb_chf_apontamento_turno_estacaotrabalho.
            ApontamentoTurnoEstacao dp = turno.Estacao;
            Retorno retorno = new MapeadorApontamentoTurnoEstacaoTrabalho().Criar(dp);
        }

        public List<ApontamentoTurno> ObterListaApontamentosPorComponente(long codigo, ETipoComponente componente)
        {
            StringBuilder sql = new StringBuilder();
            List<ApontamentoTurno> lista = new List<ApontamentoTurno>();
            // The unqualified status column comes from whichever link table is joined below.
            sql.AppendLine(" select ta.*, status from tb_chf_apontamento_turno_atividade ta ");
            // Maquina joins the machine link table; every other ETipoComponente value uses the
            // work station link table.
            if (componente == ETipoComponente.Maquina)
            {
                sql.AppendLine(" left join tb_chf_apontamento_turno_maquina tm on ta.pk_id = tm.fk_apontamento ");
                sql.AppendLine($" WHERE tm.fk_maquina = {codigo.ToString()}");
            }
            else
            {
                sql.AppendLine(" left join tb_chf_apontamento_turno_estacaotrabalho te on ta.pk_id = te.fk_apontamento ");
                sql.AppendLine($" WHERE te.fk_estacaotrabalho = {codigo.ToString()}");
            }
            try
            {
                ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
                while (cursor.Proximo()) lista.Add(PreencherDominioProblema(cursor));
            }
            catch
            {
                // Any error ends the read and returns the rows already collected, possibly none.
                return lista;
            }
            return lista;
        }
    }
}
