/*
 * Stores scrap entries of a production record in tb_chf_apontamento_refugo. It builds SQL column
 * and value lists from the domain object and hands them to the inherited CriarRegistro and
 * EditarRegistro. Both operations return the base Retorno with its message rewritten for success
 * or failure. Any exception becomes a failed Retorno carrying the exception message instead of
 * propagating.
 */
using GalraRex.FachadaPersistencia.Mapeadores;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using System;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApontamentoRefugo : MapeadorCRUD<ApontamentoRefugo>
    {
        public MapeadorApontamentoRefugo()
        {
            Tabela          = "tb_chf_apontamento_refugo";
            CampoIdentificador = "pk_id";
        }

        public override Retorno Criar(ApontamentoRefugo objeto)
        {
            Retorno       retorno     = new Retorno();
            StringBuilder campos      = new StringBuilder();
            StringBuilder valores     = new StringBuilder();
            // The column order here must match the order in which the four values are appended
            // below, because the two lists are paired by position in the insert.
            campos.Append("fk_apontamentoproduto, fk_refugo, tipo_tratamento, quantidade");
            valores.Append(objeto.CodigoVinculoApontamento.ToString() + ", ");
            valores.Append(objeto.CodigoVinculoRefugo.ToString() + ", ");
            // The enum is stored as its underlying integer, so renumbering or reordering its
            // members changes what rows already stored mean.
            valores.Append((int)objeto.TipoTratamento + ", ");
            // Replacing the comma keeps a period as the decimal separator in the SQL literal:
            // under a culture that prints 12,5 the value is written as 12.5.
            valores.Append(objeto.Quantidade.ToString().Replace(",", "."));
            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o apontamento! Motivo: " + retorno.Mensagem;
                else
                {
                    // Unlike the shift mappers, Criar does not copy the new key back into
                    // objeto.Codigo.
                    retorno.Mensagem = "Apontamento salvo!";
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

        public override Retorno Editar(ApontamentoRefugo objeto)
        {
            Retorno       retorno     = new Retorno();
            StringBuilder campos      = new StringBuilder();
            // Editar builds "column = value" pairs from the same four fields and converts them the
            // same way as Criar.
            campos.Append("fk_apontamentoproduto = " + objeto.CodigoVinculoApontamento.ToString() + ", ");
            campos.Append("fk_refugo = " + objeto.CodigoVinculoRefugo.ToString() + ", ");
            campos.Append("tipo_tratamento = " + (int)objeto.TipoTratamento + ", ");
            campos.Append("quantidade = " + objeto.Quantidade.ToString().Replace(",", "."));
            try
            {
                // objeto.Codigo selects the row to update, and all four columns are rewritten on
                // each call.
                retorno = EditarRegistro(campos.ToString(), objeto.Codigo);
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível alterar o apontamento! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Apontamento alterado!";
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
