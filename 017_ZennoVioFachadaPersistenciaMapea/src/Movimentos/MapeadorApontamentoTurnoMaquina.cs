/*
 * Inserts the row that links an activity entry to a machine in tb_chf_apontamento_turno_maquina,
 * with CodigoVinculo written as fk_apontamento. MapeadorApontamentoTurnoAtividade sets
 * CodigoVinculo to the new activity key before calling. A failed insert gets a prefixed message,
 * and any exception is returned as a failed Retorno.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Movimentos;
using System;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApontamentoTurnoMaquina : MapeadorCRUD<ApontamentoTurnoMaquina>
    {
        public MapeadorApontamentoTurnoMaquina()
        {
            Tabela = "tb_chf_apontamento_turno_maquina";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ApontamentoTurnoMaquina objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // The three values below are appended in this column order.
            campos.Append("fk_apontamento, fk_maquina, status");
            valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            valores.Append(objeto.CodigoMaquina.ToString() + ", ");
            // Status is stored as the enum's integer value.
            valores.Append((int)objeto.Status);

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());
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
                retorno.Mensagem = ex.Message;
                retorno.Status = false;
                return retorno;
            }
        }
    }
}
