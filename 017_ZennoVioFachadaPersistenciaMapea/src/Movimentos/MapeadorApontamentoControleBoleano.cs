/*
 * Inserts the boolean result recorded for a process control into
 * tb_chf_apontamento_controle_boleano, linked to the control record by CodigoVinculo. Only
 * creation is overridden here, and errors come back as a failed Retorno carrying the exception
 * text.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApontamentoControleBoleano : MapeadorCRUD<ProcessoControleBoleano>
    {
        public MapeadorApontamentoControleBoleano()
        {
            Tabela = "tb_chf_apontamento_controle_boleano";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ProcessoControleBoleano objeto)
        {
            Retorno ret = new Retorno();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            campos.Append("fk_apontamento_controle, retorno");
            valores.Append(objeto.CodigoVinculo.ToString() + ", ");
            // Retorno is appended as it is, without quotes, so its text form must be a literal the
            // database accepts for the retorno column.
            valores.Append(objeto.Retorno);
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
