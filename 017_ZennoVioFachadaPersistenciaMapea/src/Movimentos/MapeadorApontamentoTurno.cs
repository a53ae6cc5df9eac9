/*
 * Records a shift entry in tb_chf_apontamento_turno and then, through
 * MapeadorApontamentoTurnoOperador, the row that ties it to an operator. Criar inserts the shift
 * row first. It then copies the new key into the object and its TurnoOperador, and creates the
 * link only after that, because the link needs the key as fk_apontamento. Reading goes the other
 * way: ObterListaApontamentosPorOperador joins the two tables, and PreencherDominioProblema
 * rebuilds each object, including the operator code and status taken from the link table.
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
    public class MapeadorApontamentoTurno : GalraRex.FachadaPersistencia.Mapeadores.MapeadorCRUD<ApontamentoTurno>
    {
        public MapeadorApontamentoTurno()
        {
            Tabela             = "tb_chf_apontamento_turno";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ApontamentoTurno objeto)
        {
            Retorno       retorno     = new Retorno();
            StringBuilder campos      = new StringBuilder();
            StringBuilder valores     = new StringBuilder();
            campos.Append("fk_chf_turno, data_criacao, hora_apontamento, observacao, data_apontamento, numero");
            valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            // Dates are written as yyyy-MM-dd literals, so the text does not depend on the current
            // culture.
            valores.Append("'" + objeto.DataCriacao.ToString("yyyy-MM-dd") + "', ");
            // HoraApontamento is a TimeSpan, since it is read back through TimeOfDay, so 8h30 is
            // written as '08:30:00'.
            valores.Append("'" + objeto.HoraApontamento.ToString() + "', ");
            // Doubling single quotes keeps the text inside the literal. A null Observacao becomes
            // the empty literal '' rather than SQL NULL.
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
                    // The link row must point at the shift row just inserted, so its key is copied
                    // into TurnoOperador before ManterVinculoApontamentoOperador runs.
                    objeto.Codigo = retorno.CodigoRegistro;
                    objeto.TurnoOperador.CodigoVinculo = objeto.Codigo;
                    ManterVinculoApontamentoOperador(objeto);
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
            ApontamentoTurno dominioProblema    = new ApontamentoTurno();
            dominioProblema.Codigo              = cursor.ObtenhaLongo("pk_id");
            dominioProblema.CodigoVinculo       = cursor.ObtenhaLongo("fk_chf_turno");
            dominioProblema.DataCriacao         = cursor.ObtenhaData("data_criacao");
            dominioProblema.DataApontamento     = cursor.ObtenhaData("data_apontamento");
            dominioProblema.HoraApontamento     = cursor.ObtenhaData("hora_apontamento").TimeOfDay;
            dominioProblema.Observacao          = cursor.ObtenhaString("observacao");
            dominioProblema.Numero              = cursor.ObtenhaString("numero");
            // fk_operador and status are not columns of the shift table; they come from the link
            // table joined in ObterListaApontamentosPorOperador.
            dominioProblema.TurnoOperador.CodigoOperador = cursor.ObtenhaLongo("fk_operador");
            dominioProblema.TurnoOperador.Status = (EStatusTurno)cursor.ObtenhaInteiro("status");
            return dominioProblema;
        }

        private void ManterVinculoApontamentoOperador(ApontamentoTurno turno)
        {
            ApontamentoTurnoOperador dp = turno.TurnoOperador;
            Retorno retorno = new MapeadorApontamentoTurnoOperador().Criar(dp);
            // This throw lands in Criar's catch. A failed link therefore makes Criar return Status
            // false with this message, even though CriarRegistro had already succeeded.
            if (retorno == null || !retorno.Status)
                throw new Exception("Não foi possível salvar o vínculo do operador! Motivo: " + retorno?.Mensagem);
        }

        public List<ApontamentoTurno> ObterListaApontamentosPorOperador(long codigo)
        {
            StringBuilder sql = new StringBuilder();
            List<ApontamentoTurno> lista = new List<ApontamentoTurno>();
            sql.AppendLine(" select t.*, fk_operador, status from tb_chf_apontamento_turno t ");
            sql.AppendLine(" left join tb_chf_apontamento_turno_operador o on t.pk_id = o.fk_apontamento ");
            // Filtering on the joined column keeps only shifts that have a link row for this
            // operator.
            sql.AppendLine($" WHERE o.fk_operador = {codigo.ToString()}");
            try
            {
                ICursor cursor = ObtenhaComando(sql.ToString()).ObtenhaCursor();
                while (cursor.Proximo()) lista.Add(PreencherDominioProblema(cursor));
            }
            catch
            {
                // Any error ends the read and returns the shifts gathered so far, possibly none.
                return lista;
            }
            return lista;
        }
    }
}
