/*
 * Inserts a maintenance entry row holding only the link code and the status, with no follow-up
 * step. Criar builds a column list and a matching value list, hands them to CriarRegistro for
 * tb_chf_apontamento_manutencao, and turns the outcome into a message; an exception is caught and
 * returned as a failed Retorno rather than thrown.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using System;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApontamentoManutencao : MapeadorCRUD<ApontamentoManutencao>
    {
        public MapeadorApontamentoManutencao()
        {
            Tabela = "tb_chf_apontamento_manutencao";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ApontamentoManutencao objeto)
        {
            Retorno retorno = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();

            // Column order must match the values appended below: link code, then status.
            campos.Append("fk_apontamento, status_operacao ");
            valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            // The status is cast to int, so the column receives a number.
            valores.Append(((int)objeto.Status));

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                {
                    retorno.Mensagem = "Não foi possível salvar o registro! Motivo: " + retorno.Mensagem;
                }
                else
                {
                    retorno.Mensagem = "Registro salvo!";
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
