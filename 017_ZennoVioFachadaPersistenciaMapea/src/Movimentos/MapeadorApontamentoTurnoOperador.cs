/*
 * Inserts the row that links a shift entry to an operator in tb_chf_apontamento_turno_operador.
 * MapeadorApontamentoTurno calls Criar after setting CodigoVinculo to the new shift key, and it
 * turns a Status of false into an exception. Exceptions raised during the insert are caught here
 * and returned as a failed Retorno with the exception message.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Movimentos;
using System;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApontamentoTurnoOperador : MapeadorCRUD<ApontamentoTurnoOperador>
    {
        public MapeadorApontamentoTurnoOperador()
        {
            Tabela             = "tb_chf_apontamento_turno_operador";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ApontamentoTurnoOperador objeto)
        {
            Retorno       retorno     = new Retorno();
            StringBuilder campos      = new StringBuilder();
            StringBuilder valores     = new StringBuilder();

            // The three values below are appended in this column order.
            campos.Append("fk_apontamento, fk_operador, status");
            valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            valores.Append(objeto.CodigoOperador.ToString() + ", ");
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
