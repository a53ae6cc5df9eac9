/*
 * Stores period rows, each a start and an end date tied to a control process through
 * fk_controleprocesso, in tb_chf_controle_periodo. Criar and Editar build SQL text from the object
 * and pass it to the inherited CRUD helpers, then replace the message they return.
 * VerificarSeExisteVinculo runs its own query through the inherited command, and Destruir wraps
 * the base delete. The only state kept between calls is the table and key names set in the
 * constructor.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using System;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorProcessoControlePeriodo : MapeadorCRUD<ProcessoControlePeriodo>
    {
        public MapeadorProcessoControlePeriodo() : base()
        {
            // Tabela and CampoIdentificador tell the inherited CriarRegistro, EditarRegistro and
            // DestruirRegistro which table and key column to use.
            this.Tabela = "tb_chf_controle_periodo";
            this.CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ProcessoControlePeriodo objeto)
        {
            var retorno = new Retorno();

            var campos = new StringBuilder();
            var valores = new StringBuilder();

            campos.Append("fk_controleprocesso, periodo_inicial, periodo_final");

            // The link key goes in unquoted, as a number, and the dates follow it in the same
            // order as the column list.
            valores.Append($"{objeto.CodigoVinculo}, ");
            // Dates are written as quoted year-month-day text, the same format Editar uses, and
            // the time of day is dropped.
            valores.Append($"'{objeto.PeriodoInicial.ToString("yyyy-MM-dd")}', ");
            valores.Append($"'{objeto.PeriodoFinal.ToString("yyyy-MM-dd")}'");

            try
            {
                // The column list and the value list are passed as two separate fragments, so
                // their order must match: link key, start, end.
                retorno = this.CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = $"Não foi possível salvar o Registro! Motivo: {retorno.Mensagem}";
                else
                {
                    retorno.Mensagem = "Registro salvo!";
                }

                return retorno;
            }
            catch (Exception e)
            {
                // An exception from the insert replaces any message with the exception text and
                // forces Status to false.
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }

        }

        public override Retorno Editar(ProcessoControlePeriodo objeto)
        {
            var retorno = new Retorno();

            var campos = new StringBuilder();
            var valores = new StringBuilder();

            // Only the two dates are changed, fk_controleprocesso stays as it is, and the row is
            // picked by objeto.Codigo.
            campos.Append($"periodo_inicial = '{objeto.PeriodoInicial.ToString("yyyy-MM-dd")}', ");
            campos.Append($"periodo_final = '{objeto.PeriodoFinal.ToString("yyyy-MM-dd")}'");


            try
            {
                retorno = this.EditarRegistro(campos.ToString(), objeto.Codigo);
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível Alterar o Registro! " +
                        retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Registro Alterado!";
                }

                return retorno;
            }
            catch (Exception e)
            {
                retorno.Mensagem = e.Message;
                retorno.Status = false;
                return retorno;
            }
        }
        public bool VerificarSeExisteVinculo(ProcessoControlePeriodo objeto)
        {
            var query = new StringBuilder();

            query.Append(" SELECT * FROM tb_chf_controle_periodo ");
            // Returns true when at least one period row points at this link key, whatever its
            // dates are.
            query.Append(" WHERE fk_controleprocesso = " + objeto.CodigoVinculo);

            var cursor = this.ObtenhaComando(query.ToString()).ObtenhaCursor();

            if (cursor.ExisteProximo())
                return true;
            else
                return false;
        }
        public Retorno Destruir(long Codigo)
        {
            // The base delete result is kept and only its message is rewritten, with the base
            // message appended directly after the failure text.
            var retorno = base.DestruirRegistro(Codigo);
            if (retorno.Status)
                retorno.Mensagem = "Cadastro excluido!";
            else
                retorno.Mensagem = "Não foi possível excluir o cadastro!" + retorno.Mensagem;
            return retorno;
        }
    }
}
