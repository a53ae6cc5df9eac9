/*
 * Inserts the start and end dates recorded for a process control into
 * tb_chf_apontamento_controle_periodo, linked to the control record by CodigoVinculo. Only
 * creation is overridden, and errors come back as a failed Retorno carrying the exception text.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApontamentoControlePeriodo : MapeadorCRUD<ProcessoControlePeriodo>
    {
        public MapeadorApontamentoControlePeriodo()
        {
            Tabela = "tb_chf_apontamento_controle_periodo";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ProcessoControlePeriodo objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            campos.Append("fk_apontamento_controle, periodo_inicial, periodo_final");
            valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            // Both dates are written as quoted yyyy-MM-dd literals, so any time-of-day part of
            // PeriodoInicial and PeriodoFinal is dropped, and the text follows a fixed pattern
            // rather than the culture's date pattern.
            valores.Append("'" + objeto.PeriodoInicial.ToString("yyyy-MM-dd") + "', ");
            valores.Append("'" + objeto.PeriodoFinal.ToString("yyyy-MM-dd") + "'");
            try
            {
                ret = CriarRegistro(campos.ToString(), valores.ToString());
                if (!ret.Status)
                    ret.Mensagem = "Não foi possível salvar o Registro! Motivo: " + ret.Mensagem;
                else
                {
                    ret.Mensagem = "Registro salvo!";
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
    }
}
