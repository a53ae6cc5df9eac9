/*
 * Inserts the link row that marks a product line of an apontamento as raw material. It pairs the
 * line's key with a matéria-prima key in tb_chf_apontamento_materia_prima.
 */
using GalraRex.DominioProblema.Enumeradores;
using GalraRex.FachadaPersistencia.Mapeadores;
using GalraRex.FachadaPersistencia.Mapeadores.Estoque;
using SabreFramework.DominioProblema;
using SabreFramework.Persistencia.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using System;
using System.Linq;
using System.Text;

namespace ZennoVio.FachadaPersistencia.Mapeadores.Movimentos
{
    public class MapeadorApontamentoProdutoMateriaPrima : MapeadorCRUD<ApontamentoProdutoMateriaPrima>
    {
        public MapeadorApontamentoProdutoMateriaPrima()
        {
            Tabela = "tb_chf_apontamento_materia_prima";
            CampoIdentificador = "pk_id";
        }

        /// <summary>
        /// On failure, CriarRegistro's message is prefixed; any exception becomes Status false
        /// carrying its message.
        /// </summary>
        public override Retorno Criar(ApontamentoProdutoMateriaPrima objeto)
        {
            var retorno = new Retorno();

            var campos = new StringBuilder();
            var valores = new StringBuilder();
            campos.Append("fk_apontamentoproduto, fk_materia_prima");

            valores.Append(objeto.CodigoVinculoApontamento.ToString() + ", ");
            // Written as a bare number. When a line still Operando is cancelled, the product-line
            // mapper uses this key to set the OP matéria-prima back to Pendente.
            valores.Append(objeto.CodigoVinculoMP);

            try
            {
                retorno = CriarRegistro(campos.ToString(), valores.ToString());

                //VALIDAÇÕES
                if (!retorno.Status)
                    retorno.Mensagem = "Não foi possível salvar o cadastro! Motivo: " + retorno.Mensagem;
                else
                {
                    retorno.Mensagem = "Cadastro salvo!";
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
    }
}
