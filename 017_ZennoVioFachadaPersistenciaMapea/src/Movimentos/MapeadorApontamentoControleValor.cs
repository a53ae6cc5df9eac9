/*
 * Inserts the numeric value recorded for a process control into tb_chf_apontamento_controle_valor,
 * linked to the control record by CodigoVinculo. Only creation is overridden, and errors come back
 * as a failed Retorno carrying the exception text.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApontamentoControleValor : MapeadorCRUD<ProcessoControleValor>
    {
        public MapeadorApontamentoControleValor()
        {
            Tabela = "tb_chf_apontamento_controle_valor";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ProcessoControleValor objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            campos.Append("fk_apontamento_controle, valor");
            valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            // When the current culture writes a decimal comma, it is turned into a point so the
            // database reads a number, e.g. 7,25 becomes 7.25.
            valores.Append(objeto.Valor.ToString().Replace(",", "."));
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
